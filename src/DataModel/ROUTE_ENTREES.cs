/*
 * Entity for a dated entry on a route with nullable route, vehicle, driver and contract ids, two
 * weights, a verify flag, and a collection of VENDOR_ROUTE_ENTRY lines.
 */
namespace DATAMODEL
{
    using System;
    using System.Collections.Generic;
    
    public partial class ROUTE_ENTREES
    {
        public ROUTE_ENTREES()
        {
            this.VENDOR_ROUTE_ENTRY = new HashSet<VENDOR_ROUTE_ENTRY>();
        }
    
        public int ID { get; set; }
        public Nullable<int> ROUTE_ID { get; set; }
        public Nullable<System.DateTime> ENTRY_DATE { get; set; }
        public Nullable<int> VEHICLE_ID { get; set; }
        /// <summary>
        /// Machine_W and TOTAL_W are separate stored doubles; nothing here ties TOTAL_W to the
        /// V_WEIGHT values of its VENDOR_ROUTE_ENTRY lines.
        /// </summary>
        public Nullable<double> Machine_W { get; set; }
        public Nullable<double> TOTAL_W { get; set; }
        /// <summary>
        /// IS_VERIFY is bool?, so a filter written as IS_VERIFY == true skips null rows, while
        /// IS_VERIFY != true keeps them.
        /// </summary>
        public Nullable<bool> IS_VERIFY { get; set; }
        public Nullable<int> DRIVER_ID { get; set; }
        public Nullable<int> CONTRACT_NO { get; set; }
    
        public virtual ROUTE ROUTE { get; set; }
        public virtual DRIVER DRIVER { get; set; }
        public virtual VEHICLE VEHICLE { get; set; }
        public virtual ICollection<VENDOR_ROUTE_ENTRY> VENDOR_ROUTE_ENTRY { get; set; }
    }
}
