/*
 * Lets the manufacturer link choose only organizations whose IsManufacturer flag is set; every
 * candidate must be an Organization for the flag to be read.
 */
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    [Kernel.RealisationOf( "SCEUnit_Manufacturer" )]
    public class SCEUnit_Manufacturer : DMLink
    {
        #region Constructors

        public SCEUnit_Manufacturer(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner , aDescriptor)
        {
        }

        #endregion Constructors

        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            return ( aObject as Organization ).IsManufacturer;
        }
    }
}
