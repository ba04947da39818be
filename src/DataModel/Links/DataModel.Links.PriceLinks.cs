/*
 * Links a product and package pair to its price, found by walking up the owner chain to the
 * nearest IProductPriceSource. The same class serves several relationship codes. The owner must
 * implement IProductPackagePair, whose product and package links feed GetProductPrice.
 * GetErrorObjectSearching explains why no price was found, and GetAvailablePrices lists candidate
 * prices. PHP_MU reuses the class to resolve a measure unit from an RhParameter's domain.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using System;
using System.Collections.Generic;


namespace DataModel.Links
{
    [RealisationOf("ProductConcentration_ProductPrice")]
    [RealisationOf("ContingencyMaterial_ProductPrice")]
    [RealisationOf("FluidAmount_ProductPrice")]
    [RealisationOf("ProductAmount_ProductPrice")]
    [RealisationOf("ProductVolume_ProductPrice")]
    [RealisationOf("ProductSummary_ProductPrice")]
    [RealisationOf("TotalProductUsage_ProductPrice")]
    [RealisationOf("UsedProduct_ProductPrice")]
    public class PriceLink : DMLink
    {
        /// <summary>
        /// Returns null when there is no price source, product or package, or when the source
        /// throws.
        /// </summary>
        protected override DMObject GetObject()
        {
            IProductPriceSource pps = FindProductPriceSource();
            Product dmProduct = (Owner as IProductPackagePair).ProductLink.Object as Product;
            ProductPackage dmPackage = (Owner as IProductPackagePair).PackageLink.Object as ProductPackage;

            if (pps != null && dmProduct != null && dmPackage != null)
            {
                try
                {
                    return pps.GetProductPrice(dmProduct, dmPackage);
                }
                catch { }
            }
            return
                null;
        }

        #region helpers

        public ProductPackagePrice ProductPackagePrice
        {
            get { return Owner as ProductPackagePrice; }
        }

        /// <summary>
        /// Checks the same preconditions as GetObject, in order, and returns the first message.
        /// Only ApplicationException from the lookup becomes a message; other exceptions propagate.
        /// An empty string means the price was found.
        /// </summary>
        public override string GetErrorObjectSearching()
        {
            IProductPriceSource pps = FindProductPriceSource();

            if (pps == null) return @"Owners not support realisation of Products price source";
            if ((Owner as IProductPackagePair).ProductLink.Object == null)
                return string.Format("For {0} '{1}' not specified {2}", Owner.Descriptor.Name, Owner as IProductPackagePair, (Owner as IProductPackagePair).ProductLink.Descriptor.Name);
            if ((Owner as IProductPackagePair).PackageLink.Object == null)
                return string.Format("For {0} '{1}' not specified {2}", Owner.Descriptor.Name, Owner as IProductPackagePair, (Owner as IProductPackagePair).PackageLink.Descriptor.Name);

            try
            {
                pps.GetProductPrice(
                    (Owner as IProductPackagePair).ProductLink.Object as Product,
                    (Owner as IProductPackagePair).PackageLink.Object as ProductPackage);
            }
            catch (ApplicationException e)
            {
                return e.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// Starts at the link's own owner, so an owner that is itself a price source is returned;
        /// gives null when no ancestor qualifies.
        /// </summary>
        public IProductPriceSource FindProductPriceSource()
        {
            DMObject currOwner = Owner;
            while (currOwner != null && !(currOwner is IProductPriceSource))
                currOwner = currOwner.Owner;
            return
                currOwner as IProductPriceSource;
        }

        /// <summary>
        /// Collects a price for every package of every product variant, skipping combinations the
        /// source rejects. It then drops prices already used by any ProductPackagePrice in the
        /// owner's list, except includePp, which is always kept.
        /// </summary>
        public List<ProductPrice> GetAvailablePrices(ProductPrice includePp)
        {
            List<ProductPrice> availablePrices = new List<ProductPrice>();
            IProductPriceSource pps = FindProductPriceSource();

            if (pps != null)
            {
                foreach (Product product in (Owner as IProductPackagePair).ProductLink.GetVariants())
                {
                    foreach (ProductPackage package in product.Packages)
                    {
                        try
                        {
                            availablePrices.Add(pps.GetProductPrice(product, package));
                        }
                        catch { }
                    }
                }
            }

            // i advances only when nothing is removed, because Remove shifts the next item into
            // position i.
            for (int i = 0; i <= availablePrices.Count - 1; )
            {
                bool usedYet = false;
                ProductPrice ppcur = availablePrices[i];
                foreach (ProductPackagePrice dmPpp in ProductPackagePrice.List)
                {
                    usedYet = dmPpp.Product == ppcur.Product & dmPpp.Package == ppcur.ProductPackage;
                    if (usedYet) break;
                }
                if (usedYet & ppcur != includePp)
                    availablePrices.Remove(ppcur);
                else
                    i++;
            }
            return availablePrices;
        }

        #endregion

        public PriceLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor)
        {
        }
    }

    [RealisationOf("PHP_MU")]
    public class PHP_MU : PriceLink
    {
        public PHP_MU(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor)
        {}

        /// <summary>
        /// Resolves the measure unit of the owning parameter's domain through DataManager; a
        /// parameter with no domain gives null.
        /// </summary>
        protected override DMObject GetObject()
        {
            if (Owner.Domain != null)
                return Owner.DataManager.GetDomainMeasureUnit(Owner.Domain.ID);
            return null;
        }

        /// <summary>
        /// Exposes the owner as RhParameter; gives null if the owner is another type.
        /// </summary>
        public RhParameter Owner
        {
            get { return base.Owner as RhParameter; }
        }
    }
}
