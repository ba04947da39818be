/*
 * Runs business rules on ProductConcentration objects. The base class accepts either the
 * concentration itself or a DMLink whose owner is one. It then hands the object to the virtual
 * DoCheck and DoGetMessage, whose base versions always pass and return empty text. The subclass
 * requires a concentration of zero or more.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.BusinessRules
{
  public class BR_ProductConcentration : CustomBusinessRule
  {
    public virtual bool DoCheck(ProductConcentration PC)
    {
      return true;
    }
    public virtual string DoGetMessage(string brName, ProductConcentration PC)
    {
      return "";
    }

    public override bool Check( BusinessRule aBusinessRule , object aDataSource)
    {
      ProductConcentration aPC = aDataSource as ProductConcentration;
      aPC = aPC == null && aDataSource is DMLink ?
            (aDataSource as DMLink).Owner as ProductConcentration : aPC;
      // A source that gives no ProductConcentration either way makes the rule inapplicable, so
      // Check throws instead of passing.
      if (aPC != null)
        return DoCheck(aPC);
      else
        throw new BRCantBeApliedException(aBusinessRule,aDataSource);
    }

    public override string GetMessage( BusinessRule aBusinessRule , object aDataSource)
    {
      ProductConcentration aPC = aDataSource as ProductConcentration;
      aPC = aPC == null && aDataSource is DMLink ?
            (aDataSource as DMLink).Owner as ProductConcentration : aPC;
      // Unlike Check, this does not throw, so DoGetMessage can receive null when the source does
      // not resolve.
      return DoGetMessage(aBusinessRule.Name,aPC);
    }
  }

  [RealisationOf("BR_ProductConcentration_Concentration_NotLessThanZero")]
  public class BR_ProductConcentration_Concentration_NotLessThanZero : BR_ProductConcentration {
    public override bool DoCheck(ProductConcentration PC) {
      return PC.sConcentration >= 0;
    }

    public override string DoGetMessage(string brName, ProductConcentration PC) {
      return string.Format("The {0} of {1} '{2}' should be not less than zero", PC.AttributeName("Concentration"), PC, PC.Name);
    }
  }
}
