/*
 * Checks that a run casing's cementing start date lies within its owner's time interval, with both
 * ends inclusive. It also builds the out-of-bounds message for that attribute. A check passes when
 * the owner is not an ITimeInterval or when either bound is unset.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
	[RealisationOf("BR_RC_CementingDate")]
	public class BR_RC_CementingDate : CustomBusinessRule
	{
		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			RunCasing aRc = aDataSource as RunCasing;
			ITimeInterval o = aRc.Owner as ITimeInterval;
			return ObjectValueOutOfBoundsException.GetMessage(aRc, aRc.Descriptor.Attributes["CementingStartDate"],
				aRc.Owner.GetValue(o.Start, true), aRc.Owner.GetValue(o.End, true), BoundsRules.LessAndEqual, false);
		}
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			// Any source other than a RunCasing makes the rule report that it cannot be applied,
			// instead of passing or failing.
			if (!(aDataSource is RunCasing))
			{
				throw new Kernel.Data.BRCantBeApliedException(aBusinessRule, aDataSource);
			}
			RunCasing aRc = aDataSource as RunCasing;
			ITimeInterval o = aRc.Owner as ITimeInterval;
			if (o == null)
				return true;
			// Start and End name attributes on the owner, so the bounds are read from it and may
			// be null. A null CementingStartDate makes both lifted comparisons false, so it
			// passes. A date equal to End passes; one after End fails.
			object value1 = aRc.Owner.GetValue(o.Start, true);
			object value2 = aRc.Owner.GetValue(o.End, true);
			if (value1 != null && aRc.CementingStartDate < (System.DateTime)value1)
			{
				return false;
			}
			if (value2 != null && aRc.CementingStartDate > (System.DateTime)value2)
			{
				return false;
			}
			return true;
		}
	}
}
