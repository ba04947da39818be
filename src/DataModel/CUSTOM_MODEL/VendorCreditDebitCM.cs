/*
 * Pair of vendor and branch ids with two double totals and no net balance field, so a caller
 * subtracts them itself.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    public class VendorCreditDebitCM
    {
        public int VENDOR_ID { get; set; }
        public int V_BRANCH_ID { get; set; }
        public double Totalcredit { get; set; }
        public double TotalDebit { get; set; }
    }
}
