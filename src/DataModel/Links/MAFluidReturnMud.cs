/*
 * Product link for the fluid of a fluid return. It offers only products whose group is oil-base or
 * water-base fluid types.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.Links
{
    [RealisationOf("MAFluidReturn_Mud")]
    public class MAFluidReturnMud : ProductLink
    {
        public MAFluidReturnMud(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor){}

        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            // The candidate is cast to Product without a check, so only Product objects are
            // expected here.
            return (aObject as Product).GroupID == DMConstants.pg_OilBaseFluidTypes ||
                   (aObject as Product).GroupID == DMConstants.pg_WaterBaseFluidTypes;
        }
    }
}
