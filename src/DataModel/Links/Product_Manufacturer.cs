/*
 * Links a product to its manufacturer. InternalCanBeUsed admits only an Organization whose
 * organization type is set and has the ID DMConstants.id_ot_Manufacturer, so organizations of
 * other types, or with no type, are refused.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    /// <summary>
    /// Класс описывает связь Производитель
    /// </summary>
    [RealisationOf("Product_Manufacturer")]
    public class Product_Manufacturer : DMLink
    {
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
             return (aObject is Organization &&
                     (aObject as Organization).OrganizationType != null &&
                     (aObject as Organization).OrganizationType.ID == DMConstants.id_ot_Manufacturer
                    );
        }

        public Product_Manufacturer(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}
