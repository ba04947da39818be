/*
 * Entity for an account: Name and PWD strings, personal and contact fields, numeric type, city and
 * location codes, a creation time, and five nullable option flags, linked to CANCEL_SLIP and
 * BANK_TO_BANK_TRANSCT rows.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class USER
    {
        public USER()
        {
            this.CANCEL_SLIP = new HashSet<CANCEL_SLIP>();
            this.BANK_TO_BANK_TRANSCT = new HashSet<BANK_TO_BANK_TRANSCT>();
        }
    
        public int USER_ID { get; set; }
        public string Name { get; set; }
        public string PWD { get; set; }
        public string F_NAME { get; set; }
        public string L_NAME { get; set; }
        public string CONTACT_NO { get; set; }
        public string CNIC { get; set; }
        public string EMAIL { get; set; }
        /// <summary>
        /// STATUS is bool? here, unlike the int? STATUS fields of ST_ISSUE_STOCK and BANK_RECORDS.
        /// </summary>
        public Nullable<bool> STATUS { get; set; }
        public Nullable<int> TYPE { get; set; }
        public Nullable<int> CITY { get; set; }
        public Nullable<int> LOCATION { get; set; }
        public Nullable<System.DateTime> CREATED_AT { get; set; }
        /// <summary>
        /// Each flag is bool?, so null differs from false; user.ADD_OPTION == true treats null like
        /// false, while reading .Value on a null flag throws InvalidOperationException.
        /// </summary>
        public Nullable<bool> EDIT_OPTION { get; set; }
        public Nullable<bool> ADD_OPTION { get; set; }
        public Nullable<bool> DELETE_OPTION { get; set; }
        public Nullable<bool> SUPERVISION { get; set; }
        public Nullable<bool> ADD_VOUCHER { get; set; }
    
        public virtual ICollection<CANCEL_SLIP> CANCEL_SLIP { get; set; }
        public virtual ICollection<BANK_TO_BANK_TRANSCT> BANK_TO_BANK_TRANSCT { get; set; }
    }
}
