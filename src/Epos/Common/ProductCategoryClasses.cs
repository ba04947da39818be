using System.ComponentModel.DataAnnotations;

namespace Common.ProductCategoryClasses
{
    public class ProductCategory : Common.ValidatorClass.ValidatorBase
    {
        public int CategoryID { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int FontSize { get; set; }
        public int AlphaOrder { get; set; }
        public int BtnPerPages { get; set; }
        public string CategoryCode { get; set; }
        public string Color { get; set; }
        public string ForeColor { get; set; }
        public bool Status { get; set; }
        public bool IsBarcode { get; set; }
        public bool UpdateAll { get; set; }
        public byte[] Image { get; set; }
        [Required(ErrorMessage = "Enter the category")]
        public string Category { get; set; }
    }

    public class ProductCategoryPosition : Common.ValidatorClass.ValidatorBase
    {
        public int BtnPosition { get; set; }
        [Range(1, int.MaxValue)]
        public int CategoryID { get; set; }
    }
}
