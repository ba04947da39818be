using System;
using Kernel;
using Kernel.Data;
namespace DataModel
{
    /// <summary>
    /// A contract of an organization: holds the product prices and the prices of additional charges.
    /// </summary>
    [RealisationOf("Contract")]
    public class Contract : DMObjectEx, IProductPriceSource, ICurrencySource
    {
        /// <summary>
        /// Currency the contract prices are given in.
        /// </summary>
        public Currency Currency
        {
            get { return GetLink("Contract_Currency").Object as Currency; }
            set { GetLink("Contract_Currency").Object = value; }
        }
        /// <summary>
        /// Date the contract prices are taken on; null means the latest prices.
        /// </summary>
        public DateTime? ActualityDate
        {
            get { return (DateTime?)GetValue("ActualityDate", true); }
            set { SetValue("ActualityDate", value, true); }
        }
        public DMObjectList ChargePrices { get { return Childs("Contract_ChargePrices"); } }

        /// <summary>
        /// True when a charge price of this contract already names the additional charge.
        /// </summary>
        public bool IsAdditionalChargeInChargePrices(AdditionalCharge aAdditionalCharge)
        {
            foreach (ChargePrice cp in ChargePrices)
                if (cp.AdditionalCharge == aAdditionalCharge)
                    return true;
            return false;
        }

        #region IProductPriceSource Members
        public DMObjectList ProductPrices { get { return Childs("Contract_ProductPrices"); } }

        public ProductPrice GetProductPrice(Product aProduct, ProductPackage aPackage)
        {
            return ProductPriceSource.GetProductPrice(this, aProduct, aPackage);
        }
        #endregion

        public Contract(DMObjectList aList) : base(aList) { }
    }
}
