/*
 * Flat per-branch ledger row holding weight, rate and amount totals as double and float; nothing
 * here computes Remaining_Amount, so it holds whatever the filler sets.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    public class VLedgerCM
    {
        public int VENDOR_ID { get; set; }
        public int V_BRANCH_ID { get; set; }
        public string V_NAME { get; set; }
        public int CONTRACT_TYPE { get; set; }
        public string ADDRESS { get; set; }
        public string RouteName { get; set; }
        public double Total_Weight { get; set; }
        /// <summary>
        /// Rate is float, about seven significant digits; values from double or decimal columns
        /// need an explicit cast into it.
        /// </summary>
        public float Rate { get; set; }
        public double Total_Amount { get; set; }
        public double Advance_Amount { get; set; }
        public double Select_Date_Advance_Amount { get; set; }
        public double Remaining_Amount { get; set; }
    }
}
