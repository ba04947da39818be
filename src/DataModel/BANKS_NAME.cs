/*
 * Entity with an int key and two name strings, linked to many BANK_RECORDS and
 * BANK_TO_BANK_TRANSCT rows through its two collections.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class BANKS_NAME
    {
        /// <summary>
        /// Both collections start as empty HashSets, so a new instance can take Add calls at once
        /// without a null check.
        /// </summary>
        public BANKS_NAME()
        {
            this.BANK_RECORDS = new HashSet<BANK_RECORDS>();
            this.BANK_TO_BANK_TRANSCT = new HashSet<BANK_TO_BANK_TRANSCT>();
        }
    
        public int BANKNAME_ID { get; set; }
        public string BANK_NAME { get; set; }
        public string BANK_FULL_NAME { get; set; }
    
        public virtual ICollection<BANK_RECORDS> BANK_RECORDS { get; set; }
        public virtual ICollection<BANK_TO_BANK_TRANSCT> BANK_TO_BANK_TRANSCT { get; set; }
    }
}
