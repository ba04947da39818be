/*
 * Entity with a route name that ties together three collections: the ROUTE_ENTREES, VENDOR_BRANCH
 * and ST_ISSUE_STOCK rows whose ROUTE navigation points at it.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class ROUTE
    {
        /// <summary>
        /// All three sets start empty, so a new route can take Add calls before anything is loaded.
        /// </summary>
        public ROUTE()
        {
            this.ROUTE_ENTREES = new HashSet<ROUTE_ENTREES>();
            this.VENDOR_BRANCH = new HashSet<VENDOR_BRANCH>();
            this.ST_ISSUE_STOCK = new HashSet<ST_ISSUE_STOCK>();
        }
    
        public int ROUTE_ID { get; set; }
        public string NAME { get; set; }
    
        public virtual ICollection<ROUTE_ENTREES> ROUTE_ENTREES { get; set; }
        public virtual ICollection<VENDOR_BRANCH> VENDOR_BRANCH { get; set; }
        public virtual ICollection<ST_ISSUE_STOCK> ST_ISSUE_STOCK { get; set; }
    }
}
