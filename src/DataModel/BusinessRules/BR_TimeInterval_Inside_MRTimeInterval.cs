/*
 * Enforces that a time length must not exceed the time interval of the MudReport it belongs to.
 * The time length is the ActivityTime of an ActivitySCU or the Duration of a WorkDuration. Check
 * and GetMessage both take the span and the report from the source with the same two type tests.
 * GetMessage then uses the rule's name as a format string, filled with the attribute's display
 * name, the span, the source, the report interval and the report number.
 */
using System;

using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel;

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Класс описывает бизнес-правило - Временная длительность должна вкладываться во временной интервал отчета
    /// </summary>
    [RealisationOf("TimeInterval_Inside_MRTimeInterval")]
    public class BR_TimeInterval_Inside_MRTimeInterval : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            MudReport lMudReport = null;
            TimeSpan? lTimeSpan = null;
            if (aDataSource is ActivitySCU)
            {
                lMudReport = (aDataSource as ActivitySCU).MudReport;
                lTimeSpan = (aDataSource as ActivitySCU).ActivityTime;
            }

            if (aDataSource is WorkDuration)
            {
                lMudReport = (aDataSource as WorkDuration).MudReport;
                lTimeSpan = (aDataSource as WorkDuration).Duration;
            }

            // A null span falls through to the exception; this covers any other source type and an
            // unset value. Otherwise, for example, a span of 2 hours against a report interval of
            // 24 hours passes, and 25 hours fails.
            if (lTimeSpan != null)
                return lTimeSpan <= lMudReport.TimeInterval;

            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            MudReport lMudReport = null;
            TimeSpan? lTimeSpan = null;
            // This label is used only when the source is of neither type. For the two known types,
            // the name comes from the descriptor's attribute, so the message shows the configured
            // display name.
            string lAttrName = "Time length";
            if (aDataSource is ActivitySCU)
            {
                lMudReport = (aDataSource as ActivitySCU).MudReport;
                lTimeSpan = (aDataSource as ActivitySCU).ActivityTime;
                lAttrName = (aDataSource as ActivitySCU).Descriptor.Attributes["ActivityTime"].Name;
            }

            if (aDataSource is WorkDuration)
            {
                lMudReport = (aDataSource as WorkDuration).MudReport;
                lTimeSpan = (aDataSource as WorkDuration).Duration;
                lAttrName = (aDataSource as WorkDuration).Descriptor.Attributes["Duration"].Name;
            }
            // The five arguments fill placeholders 0 to 4 in the rule's name text, in this order.
            return String.Format(aBusinessRule.Name
                            , lAttrName
                            , lTimeSpan
                            , aDataSource
                            , lMudReport.TimeInterval
                            , lMudReport.Number
                            );
        }
    }
}
