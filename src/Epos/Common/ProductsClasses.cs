using Common.Products_Classes;

namespace Common.ProductsClasses
{
    /// <summary>
    /// A product as the product lists hand it to the add/edit dialog.
    /// </summary>
    public class Product : ProdClass
    {
    }

    public class ProductPosition
    {
        public int ProductID { get; set; }
        public int BtnPosition { get; set; }
    }

    /// <summary>
    /// One line of the product import file; every field as read from the text.
    /// </summary>
    public class ImportProducts
    {
        public string Barcode { get; set; }
        public string ProductName { get; set; }
        public string Cost { get; set; }
        public string Retail { get; set; }
        public string CategoryID { get; set; }
        public string SKU { get; set; }
        public string KgPrice { get; set; }
        public string SupplierID { get; set; }
        public string DepartmentID { get; set; }
        public string Vat { get; set; }
        public string VatType { get; set; }
        public string Stock { get; set; }
        public string CaseQty { get; set; }
    }
}
