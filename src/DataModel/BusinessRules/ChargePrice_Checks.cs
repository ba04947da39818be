/*
 * Base rule for charge prices that resolves the checked source to a ChargePrice, either directly
 * or as the owner of a link, and hands the test and the message to overridable hooks. The
 * greater-than-zero rule overrides both hooks.
 */
using System;
using Kernel.Data;
using Kernel.Description;
using Kernel;
using DataModel.Links;

namespace DataModel.BusinessRules
{
	public class BR_ChargePrice : CustomBusinessRule
	{
		public virtual bool DoCheck(ChargePrice CP)
		{
			return true;
		}

        public virtual string DoGetMessage(string brName, ChargePrice CP)
        {
            return "";
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            ChargePrice CP = aDataSource as ChargePrice;
            if (CP == null && aDataSource is DMLink)
                CP = (aDataSource as DMLink).Owner as ChargePrice;
            if (CP != null)
                return DoCheck(CP);
            // A source that is neither a ChargePrice nor a link owned by one cannot be checked, so
            // the rule reports that it does not apply.
            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            ChargePrice CP = aDataSource as ChargePrice;
            if (CP == null && aDataSource is DMLink)
                CP = (aDataSource as DMLink).Owner as ChargePrice;
            // Unlike Check, an unresolved source does not throw here; it passes null to
            // DoGetMessage.
            return DoGetMessage(aBusinessRule.Name, CP);
        }
	}

	[RealisationOf("BR_ChargePrice_Price_GreaterThanZero")]
	public class BR_ChargePrice_Price_GreaterThanZero : BR_ChargePrice
	{
		public override bool DoCheck(ChargePrice CP)
		{
			return CP.Price > 0.0;
		}
        public override string DoGetMessage(string brName, ChargePrice CP)
        {
            // The message joins the display name of the Price attribute, the descriptor's name and
            // the charge price's ToString text.
            return String.Format("The value {0} of {1} '{2}' should be greater than zero", CP.AttributeName("Price"), CP.Descriptor.Name, CP);
        }
	}
}
