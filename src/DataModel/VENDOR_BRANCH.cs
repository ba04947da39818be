/*
 * Entity that most other vendor data hangs from: a named branch of one VENDOR on one ROUTE,
 * carrying contract terms, rate, monthly waste and previous balance, with collections of
 * BANK_RECORDS, PYMENT, VENDOR_ROUTE_ENTRY and OLD_CONTRACT rows.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class VENDOR_BRANCH
    {
        /// <summary>
        /// All four sets start empty, so a new branch can take related rows at once.
        /// </summary>
        public VENDOR_BRANCH()
        {
            this.BANK_RECORDS = new HashSet<BANK_RECORDS>();
            this.PYMENTs = new HashSet<PYMENT>();
            this.VENDOR_ROUTE_ENTRY = new HashSet<VENDOR_ROUTE_ENTRY>();
            this.OLD_CONTRACT = new HashSet<OLD_CONTRACT>();
        }
    
        public int VENDOR_BRANCH_ID { get; set; }
        public string ADDRESS { get; set; }
        public Nullable<int> ROUTE_ID { get; set; }
        public Nullable<int> VENDOR_ID { get; set; }
        /// <summary>
        /// RATE_FEMAN and MONTHLY_WASTE are double?, while PREVIOUS_BALANCE is decimal?; mixing
        /// them in arithmetic needs an explicit cast, since C# has no implicit conversion between
        /// double and decimal.
        /// </summary>
        public Nullable<double> RATE_FEMAN { get; set; }
        public string PHONE_NO { get; set; }
        public Nullable<System.DateTime> START_DATE { get; set; }
        public Nullable<System.DateTime> END_DATE { get; set; }
        public Nullable<int> GOODS_ID { get; set; }
        public Nullable<double> MONTHLY_WASTE { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public Nullable<int> CONTRACT_TYPE { get; set; }
        public Nullable<int> PYMENT_TYPE { get; set; }
        public Nullable<System.DateTime> CONTRACT_DATE { get; set; }
        /// <summary>
        /// IS_FIRST_BRANCH is bool? here but bool on VENDORCM, so copying it needs ?? false or
        /// .Value.
        /// </summary>
        public Nullable<bool> IS_FIRST_BRANCH { get; set; }
        public string VBNAME { get; set; }
        /// <summary>
        /// CONTRACT_NO also appears as a plain int? on PYMENT, BANK_RECORDS, ROUTE_ENTREES,
        /// VENDOR_ROUTE_ENTRY and OLD_CONTRACT; nothing here keeps those values equal.
        /// </summary>
        public Nullable<int> CONTRACT_NO { get; set; }
        public Nullable<decimal> PREVIOUS_BALANCE { get; set; }
    
        public virtual ICollection<BANK_RECORDS> BANK_RECORDS { get; set; }
        public virtual ICollection<PYMENT> PYMENTs { get; set; }
        public virtual ROUTE ROUTE { get; set; }
        public virtual ICollection<VENDOR_ROUTE_ENTRY> VENDOR_ROUTE_ENTRY { get; set; }
        public virtual VENDOR VENDOR { get; set; }
        public virtual ICollection<OLD_CONTRACT> OLD_CONTRACT { get; set; }
    }
}
