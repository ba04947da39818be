/*
 * Links a product to its product type. When the linked type changes, it throws if any of the
 * product's packages already has a quantity unit set.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    /// <summary>
    /// Класс описывает связь Тип продукта
    /// </summary>
    [RealisationOf("Product_ProductType")]
    public class Product_ProductType : DMLink
    {
        //==================================================
        public Product Product  { get { return Owner as Product; } }
        protected override void OnLinkChanged(DMObject aOldValue)
        {
            // A link whose owner is not a Product, or a product whose packages list is null, skips
            // the check.
            DMObjectList lList = Product == null ? null : Product.Packages;
            if (lList != null)
            {
                // The first package with a QuantityMU ends the loop with the exception; packages
                // without one are passed over.
                foreach (ProductPackage lPackage in lList)
                    if (lPackage.QuantityMU != null)
                        throw new ObjectCustomException(Owner as Product, "Can't to change type of product in case if product packages are found");
            }
        }
        //==================================================
        public Product_ProductType(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}
