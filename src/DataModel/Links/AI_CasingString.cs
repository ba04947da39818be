/*
 * Computed link from an actual interval to the rig activity that runs casing in the same well
 * section within the interval's dates.
 */
using System;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.Links
{
	[RealisationOf("AI_CasingString")]
	public class AI_CasingString : CustomAILink
	{
		public AI_CasingString(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
		/// <summary>
		/// Returns null without a section or without both dates. The loop stops at the first
		/// activity starting after the end date, so it expects RigActivities ordered by start date.
		/// Among the matches, the last one seen is kept.
		/// </summary>
		protected override DMObject GetObject()
		{
			if (Owner.WellSection == null) return null;
			object sd = Owner.GetStartDate();
			object ed = Owner.GetEndDate();
			if (sd == null || ed == null) return null;
			RigActivity res = null;
			foreach (RigActivity rap in Owner.Owner.RigActivities)
			{
				if (rap.StartDate > (DateTime)ed) break;
				if (rap.WellSection == Owner.WellSection && rap.RunCasing != null && rap.StartDate >= (DateTime)sd)
					res = rap;
			}
			return res;
		}
	}
}
