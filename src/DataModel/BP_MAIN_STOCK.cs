/*
 * Entity holding a START_SR to END_SR range of long serials with a date, an M_ST_ID and an
 * ST_MAIN_STOCK navigation.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class BP_MAIN_STOCK
    {
        public int BP_M_ST_ID { get; set; }
        public Nullable<int> M_ST_ID { get; set; }
        public Nullable<long> START_SR { get; set; }
        public Nullable<long> END_SR { get; set; }
        public Nullable<System.DateTime> BP_DATE { get; set; }
    
        public virtual ST_MAIN_STOCK ST_MAIN_STOCK { get; set; }
    }
}
