namespace CalsaRa.Entities.Web_Classes.Category_Classes
{
    /// <summary>
    /// A category as the web shop receives it: the same columns as the till's category.
    /// </summary>
    public class CategoryW : Common.ProductCategoryClasses.ProductCategory
    {
    }
}

namespace CalsaRa.Entities.Web_Classes.Product_Classes
{
    /// <summary>
    /// A product as the web shop receives it.
    /// </summary>
    public class Product : Common.Products_Classes.ProdClass
    {
    }
}
