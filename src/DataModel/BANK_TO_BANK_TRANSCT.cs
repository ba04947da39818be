/*
 * Entity for a money movement with two bank ids, a date, a text, an amount, a type string and a
 * CREATED_BY id, with BANKS_NAME and USER navigations.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class BANK_TO_BANK_TRANSCT
    {
        public int BANK_TRANSCT_ID { get; set; }
        /// <summary>
        /// Two bank ids share a single BANKS_NAME navigation, so only one bank object can be
        /// reached through it; the other bank is loaded by its id.
        /// </summary>
        public Nullable<int> BANKID_TO { get; set; }
        public Nullable<int> BANKID_FROM { get; set; }
        public Nullable<System.DateTime> TRANSACT_DATE { get; set; }
        public string TRANSACT_TEXT { get; set; }
        public Nullable<decimal> AMOUNT { get; set; }
        public string TRANSCT_TYPE { get; set; }
        public Nullable<int> CREATED_BY { get; set; }
    
        public virtual BANKS_NAME BANKS_NAME { get; set; }
        public virtual USER USER { get; set; }
    }
}
