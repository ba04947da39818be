/*
 * Business rules that check a mud attribute range. The base class resolves the data source to a
 * MudAttributeRange, either directly or as the owner of a link, and passes it to the overridable
 * DoCheck and DoGetMessage hooks. The subclass uses those hooks to require that the upper bound is
 * not below the lower bound.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
  public class BR_MudAttributeRange : CustomBusinessRule
  {
    #region Methods

    public virtual bool DoCheck(MudAttributeRange MAR) { return true; }
    public virtual string DoGetMessage(string brName, MudAttributeRange MAR) { return ""; }

    public override bool Check(BusinessRule aBusinessRule, object aDataSource)
    {
      MudAttributeRange MAR = aDataSource as MudAttributeRange;
      // When the rule is fired from a link, the range is the link's owner; a link owned by
      // anything else leaves MAR null, and Check then raises BRCantBeApliedException.
      MAR = MAR == null && aDataSource is DMLink ? (aDataSource as DMLink).Owner as MudAttributeRange : MAR;
      if (MAR != null)
        return DoCheck(MAR);
      else
        throw new BRCantBeApliedException(aBusinessRule, aDataSource);
    }
    public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
    {
      MudAttributeRange MAR = aDataSource as MudAttributeRange;
      MAR = MAR == null && aDataSource is DMLink ? (aDataSource as DMLink).Owner as MudAttributeRange : MAR;
      // Unlike Check, this raises no exception for an unresolved source: MAR is passed on even
      // when null, and the base DoGetMessage ignores it.
      return DoGetMessage(aBusinessRule.Name, MAR);
    }
    #endregion
  }

  /// <summary>
  /// UpperBound not less than LowerBound
  /// </summary>
  [RealisationOf("BR_MudAttributeRange_UpperBound_NotLessThanLowerBound")]
  public class BR_MudAttributeRange_UpperBound_NotLessThanLowerBound : BR_MudAttributeRange
  {
    #region Methods

    public override bool DoCheck(MudAttributeRange MAR)
    {
      // A missing bound on either side passes, and equal bounds pass too: lower 5 with upper 5 is
      // accepted.
      return MAR.sLowerBound == null || MAR.sUpperBound == null || MAR.sUpperBound.Value >= MAR.sLowerBound.Value;
    }
    public override string DoGetMessage(string brName, MudAttributeRange MAR)
    {
      return string.Format("{0} of {1} should be not less than {2}", MAR.AttributeName("UpperBound"), MAR, MAR.AttributeName("LowerBound"));
    }
    #endregion
  }
}
