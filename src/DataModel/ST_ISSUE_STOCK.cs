/*
 * Entity for a serial range linked to one ST_MAIN_STOCK and one ROUTE, with a date, status and
 * current start serial, and collections of CANCEL_SLIP and VENDOR_ROUTE_ENTRY rows.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class ST_ISSUE_STOCK
    {
        public ST_ISSUE_STOCK()
        {
            this.CANCEL_SLIP = new HashSet<CANCEL_SLIP>();
            this.VENDOR_ROUTE_ENTRY = new HashSet<VENDOR_ROUTE_ENTRY>();
        }
    
        public int ST_ISSUE_STK_ID { get; set; }
        public Nullable<int> ST_M_STK_ID { get; set; }
        /// <summary>
        /// Serials are long?, so ranges past int.MaxValue fit; START_ISSUE_SERIAL, END_ISSUE_SERIAL
        /// and CRNT_ISUE_STRT_SR are independent columns, so any ordering between them is kept by
        /// the writing code.
        /// </summary>
        public Nullable<long> START_ISSUE_SERIAL { get; set; }
        public Nullable<long> END_ISSUE_SERIAL { get; set; }
        public Nullable<System.DateTime> DATE { get; set; }
        /// <summary>
        /// STATUS is int? here but bool? on ST_MAIN_STOCK, so the two can't be compared or copied
        /// directly.
        /// </summary>
        public Nullable<int> STATUS { get; set; }
        public Nullable<int> ROUTE_ID { get; set; }
        public Nullable<long> CRNT_ISUE_STRT_SR { get; set; }
    
        public virtual ST_MAIN_STOCK ST_MAIN_STOCK { get; set; }
        public virtual ROUTE ROUTE { get; set; }
        public virtual ICollection<CANCEL_SLIP> CANCEL_SLIP { get; set; }
        public virtual ICollection<VENDOR_ROUTE_ENTRY> VENDOR_ROUTE_ENTRY { get; set; }
    }
}
