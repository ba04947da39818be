/*
 * Entity with an int key and a VEHICLE_NO string, listing the ROUTE_ENTREES rows that refer to it.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class VEHICLE
    {
        public VEHICLE()
        {
            this.ROUTE_ENTREES = new HashSet<ROUTE_ENTREES>();
        }
    
        public int VEHICLE_ID { get; set; }
        public string VEHICLE_NO { get; set; }
    
        public virtual ICollection<ROUTE_ENTREES> ROUTE_ENTREES { get; set; }
    }
}
