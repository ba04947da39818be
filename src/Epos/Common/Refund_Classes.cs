namespace Common.Refund_Classes
{
    public class RefundPayments
    {
        public int ID { get; set; }
        public int RefundOrderID { get; set; }
        public int PaymentID { get; set; }
        public string PayMethod { get; set; }
        public double Amount { get; set; }
    }

    public class CancelOrderReason
    {
        public int OrderID { get; set; }
        public int UserID { get; set; }
        public string Reason { get; set; }
        public string CancelTime { get; set; }
        public string Till { get; set; }
        public string ZReport { get; set; }
    }
}
