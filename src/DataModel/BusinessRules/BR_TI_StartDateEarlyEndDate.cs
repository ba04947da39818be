/*
 * Business rule requiring a time interval's end to be strictly after its start. It is checked both
 * on a whole object and, through IAttributeChangingBR, before a single Start or End attribute
 * takes a new value. Values are read with GetValue(..., true) and cast to DateTime, and a null on
 * either side passes.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
  [RealisationOf("BR_TI_StartDateEarlyEndDate")]
  public class BR_TI_StartDateEarlyEndDate : CustomBusinessRule, IAttributeChangingBR
  {
    public override bool Check(BusinessRule aBusinessRule, object aDataSource)
    {
      // A source that is not an interval raises BRCantBeApliedException, with the rule looked up
      // by its code in the data model's rule list; the source is cast to DMObject to reach that
      // list.
      if (!(aDataSource is ITimeInterval))
        throw new BRCantBeApliedException((aDataSource as DMObject).DataManager.DataModel.BusinessRules["BR_TI_StartDateEarlyEndDate"], (object)aDataSource);
      ITimeInterval interval = aDataSource as ITimeInterval;
      // An empty end or start always passes; otherwise the end must be strictly after the start,
      // so equal dates fail.
      return (aDataSource as DMObject).GetValue(interval.End,true) == null || (aDataSource as DMObject).GetValue(interval.Start, true) == null || ((DateTime)(aDataSource as DMObject).GetValue(interval.End, true) > (DateTime)(aDataSource as DMObject).GetValue(interval.Start, true));
    }

    #region IAttributeChangingBR Members
    public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
    {
			if (!(aObject is ITimeInterval))
        throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_TI_StartDateEarlyEndDate"], (object)aObject);
			// The new value is compared with the stored value of the other bound, and the
			// comparison is strict: a new start of 10:00 against a stored end of 10:00 fails.
			if (aAttribute == (aObject as ITimeInterval).Start)
				return aNewValue == null || aObject.GetValue((aObject as ITimeInterval).End,true) == null || ((DateTime)aNewValue < (DateTime)aObject.GetValue((aObject as ITimeInterval).End, true));
      else if (aAttribute == (aObject as ITimeInterval).End)
        return aNewValue == null || aObject.GetValue((aObject as ITimeInterval).Start, true) == null || ((DateTime)aNewValue > (DateTime)aObject.GetValue((aObject as ITimeInterval).Start, true));
      // Changes to any attribute other than Start or End are not constrained by this rule.
      return true;
    }
    #endregion

    public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
    {
      // The rule's Name is used as the format string, with the Start and End attribute names
      // filling {0} and {1}.
      return string.Format(aBusinessRule.Name, (aDataSource as ITimeInterval).Start.Name, (aDataSource as ITimeInterval).End.Name);
    }
  }
}
