/*
 * Computed link that picks, from the owner's program data, the first design interval matching the
 * actual interval's hole size, fluid type and design well section; it is null when the section or
 * its design data is missing or nothing matches.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.Links
{
	[RealisationOf("AI_DesignData")]
	public class AI_DesignData : CustomAILink
	{
		public AI_DesignData(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
		protected override DMObject GetObject()
		{
			if (Owner.WellSection == null) return null;
			DesignWellSection lProgram = Owner.WellSection.DesignData;
			if (lProgram == null) return null;
			foreach (DesignInterval i in Owner.Owner.ProgramData.DesignIntervals)
			{
				if (i.HoleSize == Owner.HoleSize &&
					 i.FluidType == Owner.FluidType &&
					 Owner.WellSection.DesignData == i.WellSection)
					return i;
			}
			return null;
		}
	}
}
