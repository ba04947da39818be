namespace Common.Jobs_Classes
{
    /// <summary>
    /// PromiseDate is kept as text. Deposit and InvoiceAmount are stored separately, and nothing
    /// here relates them.
    /// </summary>
    public class JobClass
    {
        public int ID { get; set; }
        public int CustomerID { get; set; }
        public int StatusID { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Fault { get; set; }
        public string PromiseDate { get; set; }
        public string Sign { get; set; }
        public string Color { get; set; }
        public string Barcode { get; set; }
        public double InvoiceAmount { get; set; }
        public double Deposit { get; set; }
    }
}
