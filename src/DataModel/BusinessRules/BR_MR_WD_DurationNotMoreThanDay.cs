/*
 * Requires the summed Duration of every WorkDuration in a list to be no more than one day. The
 * message is the rule's Name, used without formatting.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    [RealisationOfAttribute("BR_MR_WD_DurationNotMoreThanDay")]
    public class BR_MR_WD_DurationNotMoreThanDay : CustomBusinessRule
    {
        // Сумма всех активностей должна быть не больше суток
        // Начало
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            DMObjectList lList = aDataSource as DMObjectList;
            // A data source that is not a DMObjectList passes unchecked.
            if (lList != null)
            {
                TimeSpan lSumm = TimeSpan.Zero;
                foreach (WorkDuration lWD in lList)
                {
                    lSumm += lWD.Duration;
                }
                // Exactly 86400 seconds (24 hours) still passes. An empty list sums to zero and
                // passes.
                return lSumm.TotalSeconds <= 60 * 60 * 24;
            }
            return true;
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            return (aBusinessRule as CustomDescription).Name;
        }
        // Конец
    }
}
