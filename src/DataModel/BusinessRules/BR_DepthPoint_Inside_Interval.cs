/*
 * Checks that a depth point lies inclusively between its parent interval's Top and Bottom, and
 * builds the violation message with depths converted to the data manager's unit system.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
namespace DataModel.BusinessRules
{
	[RealisationOf("DepthPoint_Inside_Interval")]
	public class BR_DepthPoint_Inside_Interval : CustomBusinessRule
	{
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			if (aDataSource is IDepthPoint)
			{
				if ((aDataSource as IDepthPoint).ParentDepthInterval != null)
				{
					IDepthPoint ip;
					if ((aDataSource as IDepthPoint).ParentDepthInterval.Bottom != null)
					{
						ip = aDataSource as IDepthPoint;
						// With Top 100 and Bottom 200, depths 100 and 200 pass and 200.5 fails.
						return ip.Depth >= ip.ParentDepthInterval.Top && ip.Depth <= (double)ip.ParentDepthInterval.Bottom;
					}
				}
				// A point with no parent interval, or whose interval has no Bottom, passes.
				return true;
			}
			// Any other source type makes the rule inapplicable rather than failed.
			throw new BRCantBeApliedException(aBusinessRule, aDataSource);
		}

		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			UnitSystem us = (aDataSource as DMObject).DataManager.UnitSystem;
			// The rule name is the format string: placeholders 0 to 3 take the interval, depth,
			// top and bottom.
			return String.Format(aBusinessRule.Name, new object[] {
				(aDataSource as IDepthPoint).ParentDepthInterval,
				UnitSystem.GetValueInUS(us, DataModel.DMConstants.domain_Depth_Length, (aDataSource as IDepthPoint).Depth),
				UnitSystem.GetValueInUS(us, DataModel.DMConstants.domain_Depth_Length, (aDataSource as IDepthPoint).ParentDepthInterval.Top),
				UnitSystem.GetValueInUS(us, DataModel.DMConstants.domain_Depth_Length, (aDataSource as IDepthPoint).ParentDepthInterval.Bottom)
			});
		}
	}
}
