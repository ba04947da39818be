/*
 * Entity recording a CANCEL_NO with a date, an ISSUE_ST_ID and a CANCLED_BY_ID, reachable as
 * ST_ISSUE_STOCK and USER objects through its navigations.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class CANCEL_SLIP
    {
        public int CANCEL_ID { get; set; }
        /// <summary>
        /// CANCEL_NO is long?, like the serial columns of ST_ISSUE_STOCK, so values above
        /// int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        public Nullable<long> CANCEL_NO { get; set; }
        public Nullable<int> ISSUE_ST_ID { get; set; }
        public Nullable<System.DateTime> DATE { get; set; }
        public Nullable<int> CANCLED_BY_ID { get; set; }
    
        public virtual ST_ISSUE_STOCK ST_ISSUE_STOCK { get; set; }
        public virtual USER USER { get; set; }
    }
}
