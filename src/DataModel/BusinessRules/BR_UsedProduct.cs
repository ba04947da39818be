/*
 * Base for business rules on used products. Check and GetMessage turn the data source into a
 * UsedProduct, either directly or through the owner of a link, and pass it to DoCheck and
 * DoGetMessage. Subclasses override those two methods; the defaults pass and return an empty
 * message.
 */
using Kernel;
using Kernel.Data;

namespace DataModel.BusinessRules
{
  public class BR_UsedProduct : CustomBusinessRule
  {
    public virtual bool DoCheck(UsedProduct UP)
    {
      return true;
    }

    public virtual string DoGetMessage(string brName, UsedProduct UP)
    {
      return "";
    }

    public override bool Check(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
    {
      UsedProduct UP = aDataSource as UsedProduct;
      // When the rule is evaluated on a link, the used product that owns the link is checked
      // instead.
      if (UP == null && aDataSource is DMLink)
        UP = (aDataSource as DMLink).Owner as UsedProduct;
      if (UP != null) return DoCheck(UP);
      // A source that resolves to no used product cannot be judged by this rule, so it throws
      // rather than passing.
      throw new BRCantBeApliedException(aBusinessRule, aDataSource);
    }

    public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
    {
      UsedProduct UP = aDataSource as UsedProduct;
      if (UP == null && aDataSource is DMLink)
        UP = (aDataSource as DMLink).Owner as UsedProduct;
      // Unlike Check, nothing is thrown here, and a null product is passed on to DoGetMessage.
      return DoGetMessage(aBusinessRule.Name, UP);
    }

  }
}
