using Common.Order_Classes;

namespace Common.OrderClasses
{
    /// <summary>
    /// An order with its payment and delivery fields. Days, times and dates are strings that are
    /// not parsed here, and amounts are double.
    /// </summary>
    public class Order
    {
        public int OrderID { get; set; }
        public int StatusID { get; set; }
        public int UserID { get; set; }
        public int CustomerID { get; set; }
        public int JobID { get; set; }
        public int OrderTypeID { get; set; }
        public int Persons { get; set; }
        public int RefundStatusID { get; set; }
        public int ScID { get; set; }
        public double TotalAmt { get; set; }
        public double TotalPaid { get; set; }
        public double Change { get; set; }
        public double VatAmount { get; set; }
        public double DiscountAmount { get; set; }
        public double CusDis { get; set; }
        public double Discount { get; set; }
        public double AssemblyAmt { get; set; }
        public double AccTot { get; set; }
        public string Dayy { get; set; }
        public string HourTime { get; set; }
        public string TableName { get; set; }
        public string AuthCode { get; set; }
        public string CardNo { get; set; }
        public string requestId { get; set; }
        public string transactionId { get; set; }
        public string dateOfExpiry { get; set; }
        public string transactionType { get; set; }
        public string PANSeq { get; set; }
        public string OrderGuid { get; set; }
        public string MemoName { get; set; }
        public string ReferenceName { get; set; }
        public string DeliveryNotes { get; set; }
        public string DeliveryMethod { get; set; }
        public string TypeOfDelivery { get; set; }
        public string FitterName { get; set; }
        public string FittingDate { get; set; }
        public string DeliveryDate { get; set; }
        public string Reason { get; set; }
        public string transactionInfo { get; set; }
        public bool Collected { get; set; }
        public bool DelAssembly { get; set; }
        public bool IsFitterCollect { get; set; }
        public bool IsDelivery { get; set; }
        public bool ResetOrderNo { get; set; }
        public bool _Whole { get; set; }
        /// <summary>
        /// voucherDetails and teyaDetail start null, so readers must check them before use.
        /// </summary>
        public VoucherDetails voucherDetails { get; set; }
        public TeyaDetailClass teyaDetail { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is never null unless set to null.
        /// </summary>
        public List<EvoPrintClass> evoPrintLst { get; set; } = new List<EvoPrintClass>();
    }

    /// <summary>
    /// One order line. Every numeric field starts at 0 and every string at null until filled, and
    /// nothing here computes Total, VatAmt or the ActualR values from the others.
    /// </summary>
    public class OrderDetail
    {
        public int OrderDetailID { get; set; }
        public int CategoryID { get; set; }
        public int ProductID { get; set; }
        public int Qty { get; set; }
        public int MainQty { get; set; }
        public int ActualQty { get; set; }
        public int SizeID { get; set; }
        public int StockID { get; set; }
        public int VatTypeID { get; set; }
        public int DisReasonID { get; set; }
        public int WarrantyMonths { get; set; }
        public int OfferQty { get; set; }
        public int OfferTime { get; set; }
        public int Token { get; set; }
        public int DiscountType { get; set; }
        public double Price { get; set; }
        public double Total { get; set; }
        public double Vat { get; set; }
        public double VatAmt { get; set; }
        public double Discount { get; set; }
        public double DiscountAmt { get; set; }
        public double OfferAmt { get; set; }
        public double OldDis { get; set; }
        public double Weight { get; set; }
        public double ActualTotal { get; set; }
        public double Cost { get; set; }
        public double OfferPer { get; set; }
        public double OfferPerDis { get; set; }
        public double CusDis { get; set; }
        public double UnitPrice { get; set; }
        public double ActualRTotal { get; set; }
        public double ActualRVatAmt { get; set; }
        public double ActualRDisAmt { get; set; }
        public double ActualROfferAmt { get; set; }
        public double ActualRCusDisAmt { get; set; }
        public string ProductName { get; set; }
        public string OfferName { get; set; }
        public string DisDes { get; set; }
        public string ProductCode { get; set; }
        public string SerialNo { get; set; }
        public string IMEI { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Network { get; set; }
        public bool NewProduct { get; set; }
        public bool Collected { get; set; }
        public bool PrintLabel { get; set; }
        public bool IsUsed { get; set; }
        public bool HasOptions { get; set; }
        public bool Damage { get; set; }
        public bool ActiveExpiry { get; set; }
        public bool OfferDone { get; set; }
    }

    /// <summary>
    /// One part of a split bill. Nothing here checks that the parts add up to Total.
    /// </summary>
    public class SplitPayment
    {
        public int SplitID { get; set; }
        public int OrderID { get; set; }
        public int BillNo { get; set; }
        public int PaymentID { get; set; }
        public int CustomerID { get; set; }
        public double Amount { get; set; }
        public double Total { get; set; }
    }

    /// <summary>
    /// A payment type as the order screens list it (sp_Order 11, sp_PaymentType 3).
    /// </summary>
    public class PaymentMethod
    {
        /// <summary>
        /// PayID and PayMethod as the stored procedures return them. Both are plain values with no
        /// rule attached.
        /// </summary>
        public int PayID { get; set; }
        public string PayMethod { get; set; }
    }
}
