/*
 * Entity with a short and a full name whose collections hold the CASH_HEAD and PYMENT rows that
 * point at it.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class HEAD_NAME
    {
        /// <summary>
        /// Both sets start empty, so a new instance can have related rows added at once.
        /// </summary>
        public HEAD_NAME()
        {
            this.CASH_HEAD = new HashSet<CASH_HEAD>();
            this.PYMENTs = new HashSet<PYMENT>();
        }
    
        public int HEAD_NAME_ID { get; set; }
        public string NAME { get; set; }
        public string FULL_NAME { get; set; }
    
        public virtual ICollection<CASH_HEAD> CASH_HEAD { get; set; }
        /// <summary>
        /// PYMENT exposes its HEAD_NAME object as fk_payment_headcashName, not under the type's own
        /// name.
        /// </summary>
        public virtual ICollection<PYMENT> PYMENTs { get; set; }
    }
}
