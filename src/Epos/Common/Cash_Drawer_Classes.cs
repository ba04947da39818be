namespace Common.Cash_Drawer_Classes
{
    /// <summary>
    /// One opening of the cash drawer. OpenTime is kept as text and is not parsed here.
    /// </summary>
    public class CashDrawerHistoryClass
    {
        public int UserID { get; set; }
        public string Reason { get; set; }
        public string OpenTime { get; set; }
        public string ZReport { get; set; }
    }
}
