/*
 * Checks that a depth interval has a bottom set and a top strictly above it, and formats the
 * rule's message in the data manager's unit system.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
	[RealisationOf("Interval_Top_Bottom")]
	public class BR_Interval_Top_Bottom : CustomBusinessRule
	{
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			if (aDataSource is IDepthInterval) {
				double vTop = (aDataSource as IDepthInterval).Top;
				double? vBottom = (aDataSource as IDepthInterval).Bottom;

				// A null bottom fails, and equal top and bottom, say 100 and 100, also fail.
				return vTop < vBottom && vBottom != null;
			}
			// Sources that are not depth intervals cannot be checked by this rule.
			throw new BRCantBeApliedException(aBusinessRule,aDataSource);
		}

		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
			UnitSystem us = (aDataSource as DMObject).DataManager.UnitSystem;
			// The rule's name is the format string; {0} takes the converted top and {1} the
			// converted bottom.
			return String.Format(aBusinessRule.Name,
				UnitSystem.GetValueInUS(us,DMConstants.domain_Depth_Length,(aDataSource as IDepthInterval).Top),
				UnitSystem.GetValueInUS(us,DMConstants.domain_Depth_Length,(aDataSource as IDepthInterval).Bottom));
        }
	}
}
