/*
 * Holds a category and a product for a main product list view and attaches a handler to that
 * view's Save event as soon as it is constructed. RemoveEvents detaches the handler; calling it
 * before the object is dropped lets the view release its reference to this instance.
 */
using Common.ProductCategoryClasses;
using Common.ProductsClasses;
using Common.SubCategoryClasses;
using DataModel.Epos_Data_Classes;
using IRepository.ProductRepisotoryClasses;
using System;

namespace DataModel.Product_Data_Classes
{
    public class MainProductListEvent
    {
        private IRepisotoryProductMainList _view;

        public ProductCategory _ProductCategory { get; set; }
        public Product _Products { get; set; }
        public SubCategoryClass _SubCategory { get; set; }
        public bool UpdateAll { get; set; }

        public MainProductListEvent(IRepisotoryProductMainList view, ProductCategory _ProductCategory, Product _Products)
        {
            _view = view;
            this._ProductCategory = _ProductCategory;
            this._Products = _Products;
            WireUpViewEvents();
        }

        private void WireUpViewEvents()
        {
            _view.Save += _view_SaveProduct;
        }

        /// <summary>
        /// Uses the same handler as the subscription, so -= removes it, and a second call finds
        /// nothing to remove.
        /// </summary>
        public void RemoveEvents()
        {
            _view.Save -= _view_SaveProduct;
        }
                
        private async void _view_SaveProduct(object sender, EventArgs e)
        {
            
        }


    }
}
