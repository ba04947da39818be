/*
 * Flat row of vendor and branch fields with a route name; nothing here is nullable, so a missing
 * RATE shows as 0 and a missing flag as false.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    public class VENDORCM
    {
        public int VENDOR_ID { get; set; }
        public int V_BRANCH_ID { get; set; }
        public string V_NAME { get; set; }
        public string ADDRESS { get; set; }
        public string ROUTE_NAME { get; set; }
        /// <summary>
        /// RATE is int; if it is filled from a double such as VENDOR_BRANCH.RATE_FEMAN, the
        /// explicit cast drops the fraction, so 12.75 becomes 12.
        /// </summary>
        public int RATE { get; set; }
        public string PHONE_NO { get; set; }
        public bool IS_FIRST_BRANCH { get; set; }
        public bool is_active { get; set; }
      
    }
}
