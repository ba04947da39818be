namespace Common.Order_Classes
{
    public class OrderStatus
    {
        public int OrderStatusID { get; set; }
        public string Status { get; set; }
    }

    public class OrderStock
    {
        public int ID { get; set; }
        public int OrderDetailID { get; set; }
        public int OrderID { get; set; }
        public int ProductID { get; set; }
        public int Qty { get; set; }
        public int StockID { get; set; }
    }

    /// <summary>
    /// One receipt line kept in an order's evoPrintLst. LineNumber is an ordinary value that
    /// nothing here keeps unique.
    /// </summary>
    public class EvoPrintClass
    {
        public int LineNumber { get; set; }
        public string LineText { get; set; }
        public bool IsMerchent { get; set; }
    }

    /// <summary>
    /// A Verifone card receipt as the terminal returns it: the order, the amount and the receipt fields as text.
    /// </summary>
    public class VoucherDetails
    {
        /// <summary>
        /// OrderID and Amount are numbers, but every receipt field below stays a string as
        /// returned, Total included. Flags such as Duplicate or PinEntered need parsing before use.
        /// </summary>
        public int OrderID { get; set; }
        public double Amount { get; set; }
        public bool IsRefund { get; set; }
        public string TrainingMode { get; set; }
        public string ReceiptType { get; set; }
        public string Header { get; set; }
        public string PTID { get; set; }
        public string TID { get; set; }
        public string MID { get; set; }
        public string MkTransactionID { get; set; }
        public string TxnDateTime { get; set; }
        public string CardScheme { get; set; }
        public string PAN { get; set; }
        public string TxnType { get; set; }
        public string CaptureMethod { get; set; }
        public string CustomerPresent { get; set; }
        public string ECommerce { get; set; }
        public string ContAuth { get; set; }
        public string AccountOnFile { get; set; }
        public string PinEntered { get; set; }
        public string CreditDebitMessage { get; set; }
        public string CurrencySymbol { get; set; }
        public string CurrencyAbbreviation { get; set; }
        public string Cashback { get; set; }
        public string Total { get; set; }
        public string CVM { get; set; }
        public string KeepText1 { get; set; }
        public string KeepText2 { get; set; }
        public string EFTSN { get; set; }
        public string AuthCode { get; set; }
        public string Reference { get; set; }
        public string AID { get; set; }
        public string AC { get; set; }
        public string AppEff { get; set; }
        public string AppSeq { get; set; }
        public string AppExp { get; set; }
        public string CardHolder { get; set; }
        public string CardAVN { get; set; }
        public string Footer { get; set; }
        public string GratuityBoxRequired { get; set; }
        public string ExtendedReceipt { get; set; }
        public string DisableCurrencySymbol { get; set; }
        public string AuthOnly { get; set; }
        public string CardSchemePrintText { get; set; }
        public string PrintAttempts { get; set; }
        public string ContactlessMSD { get; set; }
        public string TokenID { get; set; }
        public string TokenRegistrationResult { get; set; }
        public string TokenRegistrationOnly { get; set; }
        public string ARC { get; set; }
        public string ExpiryDate { get; set; }
        public string Duplicate { get; set; }
        public string Gratuity { get; set; }
        public string OfflineSpendAmount { get; set; }
        public string CryptoTxnType { get; set; }
        public string CID { get; set; }
        public string CVMR { get; set; }
        public string TSI { get; set; }
        public string TVR { get; set; }
        public string IACDef { get; set; }
        public string IACDen { get; set; }
        public string IACOnl { get; set; }
        public string AIP { get; set; }
        public string TACDen { get; set; }
        public string TACDef { get; set; }
        public string TACOnl { get; set; }
        public string TDOL { get; set; }
        public string DDOL { get; set; }
        public string MCC { get; set; }
        public string CAPK { get; set; }
        public string IAD { get; set; }
        public string ATC { get; set; }
        public string UN { get; set; }
        public string TCtry { get; set; }
        public string AmtO { get; set; }
        public string TransactionCurrencyCode { get; set; }
        public string CharitableDonation { get; set; }
        public string CharitableDonationReceiptText { get; set; }
    }

    /// <summary>
    /// Transaction identifiers kept with an order as strings. All start null until set.
    /// </summary>
    public class TeyaDetailClass
    {
        public string PaymentReqID { get; set; }
        public string ApplicationID { get; set; }
        public string GatewayID { get; set; }
        public string TransactionID { get; set; }
    }

    /// <summary>
    /// The card details kept with an order (sp_CardDetails 5).
    /// </summary>
    public class CardDetailClass
    {
        /// <summary>
        /// The expiry date and transaction type are kept as text. IsRefund is the only flag.
        /// </summary>
        public int OrderID { get; set; }
        public string AuthCode { get; set; }
        public string PaymethodCardNumber { get; set; }
        public string dateOfExpiry { get; set; }
        public string transactionType { get; set; }
        public bool IsRefund { get; set; }
    }

    /// <summary>
    /// An order line as printed on a kitchen token (sp_Order token rows).
    /// </summary>
    public class OrderDetailToken
    {
        /// <summary>
        /// Token groups lines per kitchen token. Qty is a plain count with no range check here.
        /// </summary>
        public int OrderID { get; set; }
        public int Token { get; set; }
        public int Qty { get; set; }
        public string ProductName { get; set; }
    }
}
