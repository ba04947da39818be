/*
 * Entity with an int key and a name, listing the ROUTE_ENTREES rows that refer to it.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class DRIVER
    {
        /// <summary>
        /// ROUTE_ENTREES starts empty, not null, on a new instance.
        /// </summary>
        public DRIVER()
        {
            this.ROUTE_ENTREES = new HashSet<ROUTE_ENTREES>();
        }
    
        public int DRIVER_ID { get; set; }
        public string DR_NAME { get; set; }
    
        public virtual ICollection<ROUTE_ENTREES> ROUTE_ENTREES { get; set; }
    }
}
