/*
 * Validates that an additional charge amount's quantity is zero or more. The failure message names
 * the quantity attribute, the related additional charge and the amount.
 */
using Kernel;
using Kernel.Data;

namespace DataModel.BusinessRules
{
  [RealisationOf("BR_AdditionalChargeAmount_Quantity_NotLessThanZero")]
  public class BR_AdditionalChargeAmount_Quantity_NotLessThanZero: BR_AdditionalChargeAmount
  {
    #region AdditionalChargeAmount

    public override bool DoCheck(AdditionalChargeAmount ACA)
    {
      // Zero is accepted, matching the "not less than zero" wording of the message.
      return ACA.Quantity >= 0;
    }

    public override string DoGetMessage(string brName, AdditionalChargeAmount ACA)
    {
      return string.Format("The {0} of {1} '{2}' should be not less than zero", 
        ACA.AttributeName("Quantity"), ACA.Descriptor.GetRS("AdditionalChargeAmount_AdditionalCharge").Name, ACA);
    }

    #endregion AdditionalChargeAmount
  }
}
