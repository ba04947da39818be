/*
 * Offers only fluid-type products from the group that matches the interval's base: oil-base types
 * for an oil base and water-base types for a water base. Nothing is allowed when the base is unset
 * or is any other base.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.Links
{
	[RealisationOf("AI_FluidType")]
	public class AI_FluidType : CustomAILink
	{
		public AI_FluidType(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}
		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			if (Owner.FluidBase == null) return false;
			if (Owner.FluidBase.ID == DMConstants.fbt_Oil && (aObject as Product).GroupID == DMConstants.pg_OilBaseFluidTypes
			 || Owner.FluidBase.ID == DMConstants.fbt_Water && (aObject as Product).GroupID == DMConstants.pg_WaterBaseFluidTypes)
				return true;
			return false;
		}
	}
}
