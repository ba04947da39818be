/*
 * Entity naming a kind of stationary, with the ST_MAIN_STOCK rows of that kind held in its
 * collection.
 */
namespace DATAMODEL
{
    using System.Collections.Generic;
    
    public partial class STATIONARY_TYPES
    {
        public STATIONARY_TYPES()
        {
            this.ST_MAIN_STOCK = new HashSet<ST_MAIN_STOCK>();
        }
    
        public int ID { get; set; }
        public string STATIONARY_NAME { get; set; }
    
        public virtual ICollection<ST_MAIN_STOCK> ST_MAIN_STOCK { get; set; }
    }
}
