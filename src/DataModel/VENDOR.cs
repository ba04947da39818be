/*
 * Entity holding only an active flag, a CNIC string and an IMAGE byte array; names, addresses and
 * contract data are on its VENDOR_BRANCH rows.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class VENDOR
    {
        public VENDOR()
        {
            this.VENDOR_BRANCH = new HashSet<VENDOR_BRANCH>();
        }
    
        public int VENDOR_ID { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public string CNIC { get; set; }
        /// <summary>
        /// IMAGE may be null; loading a VENDOR entity brings the whole array along unless the query
        /// projects it away.
        /// </summary>
        public byte[] IMAGE { get; set; }
    
        public virtual ICollection<VENDOR_BRANCH> VENDOR_BRANCH { get; set; }
    }
}
