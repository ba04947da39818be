/*
 * Validates an additional charge amount's price: it passes when the price is unset or positive.
 * The failure message names the price attribute, the related additional charge and the amount.
 */
using Kernel;
using Kernel.Data;

namespace DataModel.BusinessRules
{
  [RealisationOf("BR_AdditionalChargeAmount_Price_GreaterThanZero")]
  public class BR_AdditionalChargeAmount_Price_GreaterThanZero: BR_AdditionalChargeAmount
  {
    #region AdditionalChargeAmount

    public override bool DoCheck(AdditionalChargeAmount ACA)
    {
      // A null price is accepted, so only a defined value of zero or less fails.
      return ACA.Price == null || ACA.Price.Value > 0;
    }

    public override string DoGetMessage(string brName, AdditionalChargeAmount ACA)
    {
      return string.Format("The {0} of {1} '{2}' should be greater than zero", 
        ACA.AttributeName("Price"), ACA.Descriptor.GetRS("AdditionalChargeAmount_AdditionalCharge").Name, ACA);
    }

    #endregion AdditionalChargeAmount
  }
}
