/*
 * Entity for a money row with advance, amount and total decimals, a date, and nullable vendor,
 * bank, branch, contract and head ids, with VENDOR_BRANCH and HEAD_NAME navigations.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class PYMENT
    {
        public int PYMENT_ID { get; set; }
        public Nullable<decimal> ADVANCE_AMOUNT { get; set; }
        public Nullable<decimal> AMOUNT { get; set; }
        /// <summary>
        /// TOTAL_AMOUNT is a stored column, not computed here from ADVANCE_AMOUNT and AMOUNT, so
        /// any writer must set it.
        /// </summary>
        public Nullable<decimal> TOTAL_AMOUNT { get; set; }
        public Nullable<int> VENDOR_ID { get; set; }
        public Nullable<System.DateTime> TRANS_DATE { get; set; }
        public Nullable<int> BANK_ID { get; set; }
        public Nullable<int> V_BRANCH_ID { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public Nullable<int> CONTRACT_NO { get; set; }
        public Nullable<int> HEAD_NAME_ID { get; set; }
    
        public virtual VENDOR_BRANCH VENDOR_BRANCH { get; set; }
        /// <summary>
        /// The HEAD_NAME object is exposed under this name, so Include calls and queries must use
        /// fk_payment_headcashName.
        /// </summary>
        public virtual HEAD_NAME fk_payment_headcashName { get; set; }
    }
}
