/*
 * Entity for a cheque row with a number, amount, issue and cash dates and a status, plus nullable
 * ids beside its BANKS_NAME and VENDOR_BRANCH navigation properties.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class BANK_RECORDS
    {
        public int BANK_ID { get; set; }
        /// <summary>
        /// CHEQUE_NO is a string, so leading zeros and non-digit characters survive; compare it as
        /// text, not as a number.
        /// </summary>
        public string CHEQUE_NO { get; set; }
        public Nullable<int> BANK_NAME_ID { get; set; }
        /// <summary>
        /// Every scalar below the key is nullable; read .Value only after HasValue, or use ?? to
        /// choose a default.
        /// </summary>
        public Nullable<decimal> AMOUNT { get; set; }
        public Nullable<System.DateTime> ISSUE_DATE { get; set; }
        public Nullable<System.DateTime> CASH_DATE { get; set; }
        public Nullable<int> VANDOR_ID { get; set; }
        public Nullable<int> STATUS { get; set; }
        public Nullable<int> V_BRANCH_ID { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public Nullable<int> CONTRACT_NO { get; set; }
    
        public virtual BANKS_NAME BANKS_NAME { get; set; }
        public virtual VENDOR_BRANCH VENDOR_BRANCH { get; set; }
    }
}
