/*
 * Entity for a decimal amount and entry date under a HEAD_NAME; ADDED_BY has no navigation here,
 * so the row it points to is loaded by id.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class CASH_HEAD
    {
        public int ID { get; set; }
        public Nullable<int> NAME_HEAD_ID { get; set; }
        public Nullable<decimal> TotalCashAmount { get; set; }
        public Nullable<System.DateTime> Entry_Date { get; set; }
        public Nullable<int> ADDED_BY { get; set; }
    
        public virtual HEAD_NAME HEAD_NAME { get; set; }
    }
}
