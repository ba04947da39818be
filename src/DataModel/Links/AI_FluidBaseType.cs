/*
 * Link to the fluid base type; any change clears the interval's fluid type, because AI_FluidType
 * accepts only types that fit the base.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.Links
{
	[RealisationOf("AI_FluidBaseType")]
	public class AI_FluidBaseType : CustomAILink
	{
		public AI_FluidBaseType(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}
		protected override void OnLinkChanged(DMObject aOldValue)
		{
			Owner.FluidType = null;
		}
	}
}
