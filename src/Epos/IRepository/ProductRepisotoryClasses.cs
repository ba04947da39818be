using Common.ProductsClasses;
using Common.Products_Classes;

namespace IRepository.ProductRepisotoryClasses
{
    public interface IRepisotoryProduct
    {
        Task<int> Insert(Product _Product);
        Task<int> Update(Product _Product);
        Task<int> Delete(Product _Product);
        Task<int> PriceChange(Product _Product);
        /// <summary>
        /// ProductsData reads this with QueryFirstOrDefault, so with no row the result is the
        /// type's default.
        /// </summary>
        Task<RandomBarcode> GetAllRandomBarcodeNew();
    }

    public interface IRepisotoryImport
    {
    }

    public interface IRepisotoryProductListEvents
    {
        event EventHandler AddProductEvent;
        event EventHandler EditProductEvent;
        event EventHandler DeleteProductEvent;
    }

    public interface IRepisotoryProductFormEvents
    {
        event EventHandler SaveProductEvent;
    }

    public interface IRepisotoryProductMainList
    {
        event EventHandler Save;
    }

    /// <summary>
    /// Shares the SaveProductEvent name with IRepisotoryProductFormEvents, so one class can satisfy
    /// both with a single event.
    /// </summary>
    public interface IRepisotoryPriceChange
    {
        event EventHandler SaveProductEvent;
    }
}
