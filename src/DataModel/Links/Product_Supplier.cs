/*
 * Links a product to its supplier. InternalCanBeUsed admits only an Organization whose
 * organization type is set and has the ID DMConstants.id_ot_Supplier, so any other organization is
 * refused.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    /// <summary>
    /// Класс описывает связь поставщик
    /// </summary>
    [RealisationOf("Product_Supplier")]
    public class Product_Supplier : DMLink
    {
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
             return (aObject is Organization &&
                     (aObject as Organization).OrganizationType != null &&
                     (aObject as Organization).OrganizationType.ID == DMConstants.id_ot_Supplier
                    );
        }

        public Product_Supplier(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}
