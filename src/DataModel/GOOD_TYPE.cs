/*
 * Entity with a TYPE_NAME and a nullable SETTING_ID, and no navigations.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class GOOD_TYPE
    {
        public int ID { get; set; }
        public string TYPE_NAME { get; set; }
        public Nullable<int> SETTING_ID { get; set; }
    }
}
