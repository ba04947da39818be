using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Base of the rules on an additional charge amount; the data source is the amount or a link of it.
    /// </summary>
    public class BR_AdditionalChargeAmount : CustomBusinessRule
    {
        /// <summary>
        /// The default passes. Derived rules override DoCheck and DoGetMessage.
        /// </summary>
        public virtual bool DoCheck(AdditionalChargeAmount ACA)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, AdditionalChargeAmount ACA)
        {
            return "";
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            // The data source is either the amount itself or a link whose owner is the amount.
            AdditionalChargeAmount ACA = aDataSource as AdditionalChargeAmount;
            if (ACA == null && aDataSource is DMLink)
                ACA = (aDataSource as DMLink).Owner as AdditionalChargeAmount;
            if (ACA != null)
                return DoCheck(ACA);
            // Any other source throws rather than passing the rule.
            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            AdditionalChargeAmount ACA = aDataSource as AdditionalChargeAmount;
            if (ACA == null && aDataSource is DMLink)
                ACA = (aDataSource as DMLink).Owner as AdditionalChargeAmount;
            // Unlike Check, this never throws: ACA is null for any other source, so DoGetMessage
            // overrides must allow null.
            return DoGetMessage(aBusinessRule.Name, ACA);
        }
    }
}
