/*
 * Entity with an int key and a UNIT_NAME, and no links to other entities.
 */
namespace DATAMODEL
{
    public partial class GOOD_UNIT
    {
        public int UNIT_ID { get; set; }
        public string UNIT_NAME { get; set; }
    }
}
