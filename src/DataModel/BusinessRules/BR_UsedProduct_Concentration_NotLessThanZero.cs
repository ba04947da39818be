/*
 * Rejects a used product whose stored concentration is negative. The message names the
 * concentration attribute and the product with its name.
 */
using Kernel;
using Kernel.Data;

namespace DataModel.BusinessRules
{
  [RealisationOf("BR_UsedProduct_Concentration_NotLessThanZero")]
  public class BR_UsedProduct_Concentration_NotLessThanZero : BR_UsedProduct
  {
    #region UsedProduct

    public override bool DoCheck(UsedProduct UP)
    {
      // A null concentration means none was entered, and it is not treated as a violation.
      return UP.sConcentration == null || UP.sConcentration.Value >= 0;
    }

    public override string DoGetMessage(string brName, UsedProduct UP)
    {
      return string.Format("The {0} of {1} '{2}' should be not less than zero",
        UP.AttributeName("Concentration"), UP, UP.Name);
    }

    #endregion UsedProduct
  }
}
