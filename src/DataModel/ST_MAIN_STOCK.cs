/*
 * Entity for a range of long serials of one STATIONARY_TYPES kind, with a current stock count, a
 * current start serial and a bool status, plus collections of ST_ISSUE_STOCK and BP_MAIN_STOCK
 * rows.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class ST_MAIN_STOCK
    {
        public ST_MAIN_STOCK()
        {
            this.ST_ISSUE_STOCK = new HashSet<ST_ISSUE_STOCK>();
            this.BP_MAIN_STOCK = new HashSet<BP_MAIN_STOCK>();
        }
    
        public int ST_MAIN_STOCK_ID { get; set; }
        public Nullable<int> ST_TYPE_ID { get; set; }
        public Nullable<System.DateTime> DATE { get; set; }
        public Nullable<long> START_M_SERIAL { get; set; }
        public Nullable<long> END_M_SERIAL { get; set; }
        /// <summary>
        /// CURRENT_STOCK and CURRENT_START_SR are stored, not derived; nothing here keeps them in
        /// step with START_M_SERIAL, END_M_SERIAL or the ST_ISSUE_STOCK rows.
        /// </summary>
        public Nullable<long> CURRENT_STOCK { get; set; }
        public Nullable<bool> STATUS { get; set; }
        public Nullable<long> CURRENT_START_SR { get; set; }
    
        public virtual ICollection<ST_ISSUE_STOCK> ST_ISSUE_STOCK { get; set; }
        public virtual STATIONARY_TYPES STATIONARY_TYPES { get; set; }
        public virtual ICollection<BP_MAIN_STOCK> BP_MAIN_STOCK { get; set; }
    }
}
