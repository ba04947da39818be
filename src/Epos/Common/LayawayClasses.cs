namespace Common.LayawayClasses
{
    /// <summary>
    /// time is kept as text. Discount and DiscountAmt are stored side by side, and nothing here
    /// derives one from the other.
    /// </summary>
    public class Layaway
    {
        public int UserID { get; set; }
        public int Items { get; set; }
        public int CustomerID { get; set; }
        public int AppID { get; set; }
        public int OrderTypeID { get; set; }
        public int Persons { get; set; }
        public int TableID { get; set; }
        public double Value { get; set; }
        public double Discount { get; set; }
        public double DiscountAmt { get; set; }
        public double VatAmount { get; set; }
        public string time { get; set; }
        public string TableName { get; set; }
    }
}
