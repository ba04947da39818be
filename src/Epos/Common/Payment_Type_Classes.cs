namespace Common.Payment_Type_Classes
{
    public class PaymentType
    {
        public int PayID { get; set; }
        public string PayMethod { get; set; }
        public bool OpenCashDrawer { get; set; }
        public bool ShowOnRefund { get; set; }
        public bool ShowOnCustomerPayment { get; set; }
        public bool ShowChangeScreen { get; set; }
        public bool ShowOnPayScreen { get; set; }
    }
}
