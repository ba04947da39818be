/*
 * Rule that keeps a mud report checkpoint's time inside the report's time span. The object-level
 * Check reuses the attribute check with the checkpoint's current Time, and any object that is not
 * a checkpoint passes.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
	[RealisationOf("TimePoint_Inside_MRTimeInterval")]
	public class BR_TimePoint_Inside_MRTimeInterval : CustomBusinessRule, IAttributeChangingBR
	{
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			return Check(aDataSource as DMObject, null, (aDataSource as Checkpoint).Time);
		}

		public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
		{
			// Only checkpoints in the MudReport_Checkpoints list are checked, and every other
			// checkpoint passes.
			if (aObject is Checkpoint && (aObject as Checkpoint).List.Descriptor.Code.Equals("MudReport_Checkpoints"))
			{
				Checkpoint chp = aObject as Checkpoint;
                MudReport mr = chp.Owner as MudReport;
                
                // If the report starts and ends on the same date, the lower bound is the start
                // time of day; otherwise it is zero, e.g. 22:00 to 06:00 the next day gives the
                // open range 00:00 to 06:00.
                TimeSpan t1 = mr.StartDate.Date == mr.EndDate.Date ? mr.StartDate.TimeOfDay : TimeSpan.Zero,
						 t2 = mr.EndDate.TimeOfDay;
				return ((TimeSpan)aNewValue > t1 && (TimeSpan)aNewValue < t2);
			}
			return true;
		}
	}
}
