/*
 * Flags a well section when any design interval in its well draft that belongs to that section
 * holds a non-empty "P90" value, which is treated as the calculation error text.
 */
namespace DataModel.BusinessRules
{
    [Kernel.RealisationOf( "BR_DesignWellSection_P90_IsCorrectlyCalculated")]
    public class BR_DesignWellSection_P90_IsCorrectlyCalculated : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            foreach (DesignInterval DI in DWS.WellDraft.DesignIntervals)
            {
                if (DI.WellSection == DWS && DI["P90"] != string.Empty)
                {
                    return false;
                }
            }
            return true;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            foreach (DesignInterval di in DWS.WellDraft.DesignIntervals)
            {
                // Picks the first matching interval, the same one that made DoCheck fail, so the
                // message names that interval and its text.
                if (di.WellSection == DWS && di["P90"] != string.Empty)
                    return string.Format("Impossible to correctly calculate {0} for {1}.\n{2}", di.AttributeName("P90"), di, di["P90"]);
            }
            return string.Empty;
        }
    }
}
