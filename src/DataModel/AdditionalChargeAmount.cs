using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// Quantity of an additional charge; its price comes from the charge prices of the well's
    /// contract, and its cost is quantity times price.
    /// </summary>
    [RealisationOf("AdditionalChargeAmount")]
    public class AdditionalChargeAmount : DMObjectEx
    {
        #region properties
        public AdditionalCharge AdditionalCharge
        {
            get { return GetLink("AdditionalChargeAmount_AdditionalCharge").Object as AdditionalCharge; }
            set { GetLink("AdditionalChargeAmount_AdditionalCharge").Object = value; }
        }

        public double Quantity
        {
            get { return GetDouble("Quantity", true) ?? 0; }
            set { SetValue("Quantity", value, true); }
        }

        public double? Price
        {
            get { return GetDouble("Price", true); }
        }

        /// <summary>
        /// Null when the cost cannot be calculated; this["Cost"] then tells why.
        /// </summary>
        public double? Cost
        {
            get { return GetDouble("Cost", true); }
        }
        #endregion

        #region Calculation
        /// <summary>
        /// The price of the charge in the contract of the well; null when there is no contract or the
        /// contract does not price the charge.
        /// </summary>
        public object GetPrice()
        {
            Well well = GetParent("Well") as Well;
            if (well == null || well.Contract == null || AdditionalCharge == null)
                return null;
            foreach (ChargePrice cp in well.Contract.ChargePrices)
                if (cp.AdditionalCharge == AdditionalCharge)
                    return cp.Price;
            return null;
        }

        /// <summary>
        /// A zero quantity costs nothing; any other quantity needs a price.
        /// </summary>
        public object GetCost()
        {
            CheckAttributeBusinesRulles("Quantity", true);
            if (Quantity == 0)
                return 0.0;
            if (Price == null)
                throw new ApplicationException(string.Format("The price of {0} '{1}' is not defined", Descriptor.Name, this));
            CheckAttributeBusinesRulles("Price", true);
            return Quantity * Price.Value;
        }
        #endregion

        public override string ToString()
        {
            return AdditionalCharge != null ? AdditionalCharge.Name : Descriptor.Name;
        }

        #region static methods
        /// <summary>
        /// Adds the quantity to the list's amount of the charge, creating the amount when the list has none.
        /// </summary>
        public static AdditionalChargeAmount Add(DMObjectList aList, AdditionalCharge aCharge, double aQuantity)
        {
            AdditionalChargeAmount ACA = Find(aList, aCharge);
            if (ACA == null)
            {
                ACA = aList.New() as AdditionalChargeAmount;
                ACA.AdditionalCharge = aCharge;
            }
            ACA.Quantity += aQuantity;
            return ACA;
        }

        public static AdditionalChargeAmount Find(DMObjectList aList, AdditionalCharge aCharge)
        {
            foreach (AdditionalChargeAmount aca in aList)
                if (aca.AdditionalCharge == aCharge)
                    return aca;
            return null;
        }
        #endregion

        public AdditionalChargeAmount(DMObjectList aList) : base(aList) { }
    }
}
