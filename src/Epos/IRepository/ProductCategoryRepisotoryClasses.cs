using Common.ProductCategoryClasses;

namespace IRepository.ProductCategoryRepisotoryClasses
{
    /// <summary>
    /// Delete takes only the id; UpdatePos takes every position in one list, not one at a time.
    /// </summary>
    public interface IRepisotoryProductCategory
    {
        Task<int> Insert(ProductCategory _Cat);
        Task<int> Update(ProductCategory _Cat);
        Task<int> Delete(int _id);
        Task<int> UpdatePos(List<ProductCategoryPosition> _CatPos);
        Task<int> UpdateAllSettings(ProductCategory _Cat);
    }

    public interface IRepisotoryProductCategoryListEvents
    {
        event EventHandler AddProductCatEvent;
        event EventHandler EditProductCatEvent;
        event EventHandler DeleteProductCatEvent;
    }

    public interface IRepisotoryProductCategoryFormEvent
    {
        event EventHandler SaveProductCatEvent;
        event EventHandler PrintProductCatEvent;
    }
}
