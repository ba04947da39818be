/*
 * Entity with a name and nullable UNIT, TYPE and FULL_CODE ints; it has no navigation properties,
 * so any related row is looked up by value.
 */
namespace DATAMODEL
{
    using System;
    
    public partial class GOOD
    {
        public int GOODS_ID { get; set; }
        public string GOODS_NAME { get; set; }
        public Nullable<int> UNIT { get; set; }
        public Nullable<int> TYPE { get; set; }
        public Nullable<int> FULL_CODE { get; set; }
    }
}
