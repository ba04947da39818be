/*
 * Entity for one line under a ROUTE_ENTREES row, holding a branch's slip number, weight, rate and
 * remarks, linked to its ROUTE_ENTREES, ST_ISSUE_STOCK and VENDOR_BRANCH objects.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class VENDOR_ROUTE_ENTRY
    {
        public int R_ENTRY_V_BRANCH_ID { get; set; }
        public Nullable<int> R_ENTRY_ID { get; set; }
        public Nullable<int> V_BRANCH_ID { get; set; }
        public Nullable<int> SLIP_NO { get; set; }
        public Nullable<double> V_WEIGHT { get; set; }
        public Nullable<bool> IS_VERIFY { get; set; }
        public Nullable<int> ISSUE_ST_ID { get; set; }
        /// <summary>
        /// RATE is stored per line, separate from VENDOR_BRANCH.RATE_FEMAN, so changing the branch
        /// rate later leaves existing lines unchanged.
        /// </summary>
        public Nullable<double> RATE { get; set; }
        public string REMARKS { get; set; }
        public Nullable<int> CONTRACT_NO { get; set; }
    
        public virtual ROUTE_ENTREES ROUTE_ENTREES { get; set; }
        public virtual ST_ISSUE_STOCK ST_ISSUE_STOCK { get; set; }
        public virtual VENDOR_BRANCH VENDOR_BRANCH { get; set; }
    }
}
