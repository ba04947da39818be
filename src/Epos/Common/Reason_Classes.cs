namespace Common.Reason_Classes
{
    public class ReasonClass
    {
        public int ID { get; set; }
        public int TypeID { get; set; }
        public int DisType { get; set; }
        public string Reason { get; set; }
        public double Discount { get; set; }
    }

    public class ReasonTypeClass
    {
        public int TypeID { get; set; }
        public string ReasonType { get; set; }
    }
}
