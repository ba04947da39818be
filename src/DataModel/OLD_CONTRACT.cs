/*
 * Entity storing a set of contract terms for one VENDOR_BRANCH: dates, contract number, payment
 * and contract types, previous balance, monthly waste and rate, with nullable branch and vendor
 * ids.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class OLD_CONTRACT
    {
        public int OLD_CONTRACT_ID { get; set; }
        public Nullable<int> VB_ID { get; set; }
        public Nullable<int> V_ID { get; set; }
        public Nullable<int> PYMENT_TYPE { get; set; }
        /// <summary>
        /// Two fields are named differently from their VENDOR_BRANCH counterparts: CONTRACT_TYPL
        /// there is CONTRACT_TYPE, and RATE_FE_MAN there is RATE_FEMAN, so copying code must pair
        /// them by hand.
        /// </summary>
        public Nullable<int> CONTRACT_TYPL { get; set; }
        public Nullable<decimal> PREVIOUS_BALANCE { get; set; }
        public Nullable<System.DateTime> START_DATE { get; set; }
        public Nullable<System.DateTime> END_DATE { get; set; }
        public Nullable<System.DateTime> CONTRACT_DATE { get; set; }
        public Nullable<int> CONTRACT_NO { get; set; }
        public Nullable<double> MONTHLY_WASTE { get; set; }
        public Nullable<double> RATE_FE_MAN { get; set; }
    
        public virtual VENDOR_BRANCH VENDOR_BRANCH { get; set; }
    }
}
