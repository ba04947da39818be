/*
 * Connects product views to the product repository through their events. Each of the three
 * constructors takes one kind of view, stores the product data, and subscribes handlers to that
 * view only. Each Remove method suits only an object built by its matching constructor, since the
 * other view fields stay null. The list view's handlers show the add/edit form or a delete
 * confirmation as modal dialogs over a background form. The form view's save inserts or updates
 * the product, the price view's save calls PriceChange, and handler errors are shown in a message
 * box instead of being passed on.
 */
using Common.ProductCategoryClasses;
using Common.ProductsClasses;
using Common.SubCategoryClasses;
using DataModel.DialogBoxes_Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IRepository.ProductRepisotoryClasses;
using DataModel.Background_Form_Classes;

namespace DataModel.Product_Data_Classes
{
    public class ProductEventData
    {
        private IRepisotoryProductListEvents _view;
        private IRepisotoryProductFormEvents _ViewForm;
        private IRepisotoryProduct _RepProduct;
        private IRepisotoryPriceChange _ViewPriceForm;

        public ProductCategory _ProductCategory { get; set; }
        public Product _Products { get; set; }
        public SubCategoryClass _SubCategory { get; set; }
        public List<ProductPosition> _ProductPos { get; set; }
        /// <summary>
        /// Set to true only after a save or price change finishes without an exception; this class
        /// never sets it back to false.
        /// </summary>
        public bool SendClose { get; set; }
        public ProductEventData(IRepisotoryProductListEvents view, ProductCategory _ProductCategory, Product _Products, List<ProductPosition> _ProductPos)
        {
            _view = view;
            this._ProductCategory = _ProductCategory;
            this._Products = _Products;
            this._ProductPos = _ProductPos;
            WireUpViewEvents();
        }


        /// <summary>
        /// Only this constructor stores a subcategory.
        /// </summary>
        public ProductEventData(IRepisotoryProductFormEvents _ViewForm, ProductCategory _ProductCategory, Product _Products, List<ProductPosition> _ProductPos, SubCategoryClass _SubCategory)
        {
            this._ViewForm = _ViewForm;
            this._ProductCategory = _ProductCategory;
            this._Products = _Products;
            this._ProductPos = _ProductPos;
            this._SubCategory = _SubCategory;
            WireUpViewFormEvents();
        }

        public ProductEventData(IRepisotoryPriceChange _ViewPriceForm, Product _Products)
        {
            this._ViewPriceForm = _ViewPriceForm;
            this._Products = _Products;
            WireUpViewPriceFormEvents();
        }

        private void WireUpViewEvents()
        {
            _view.AddProductEvent += _view_AddProduct;
            _view.EditProductEvent += _view_EditProduct;
            _view.DeleteProductEvent += _view_DeleteProduct;
        }

        private void WireUpViewFormEvents()
        {
            _ViewForm.SaveProductEvent += _view_SaveProduct;
        }

        private void WireUpViewPriceFormEvents()
        {
            _ViewPriceForm.SaveProductEvent += _view_SavePriceProduct;
        }

        public void RemovePriceFormEvents()
        {
            _ViewPriceForm.SaveProductEvent -= _view_SavePriceProduct;
        }

        public void RemoveEvents()
        {
            _view.AddProductEvent -= _view_AddProduct;
            _view.EditProductEvent -= _view_EditProduct;
            _view.DeleteProductEvent -= _view_DeleteProduct;
        }

        public void RemoveFormEvents()
        {
            _ViewForm.SaveProductEvent -= _view_SaveProduct;
        }

        /// <summary>
        /// _Background starts as a plain Form so that the finally block has a form to dispose even
        /// when building the dialog throws.
        /// </summary>
        private void _view_AddProduct(object sender, EventArgs e)
        {
            System.Windows.Forms.Form _Background = new System.Windows.Forms.Form();

            try
            {
                using (Form_AddProduct form = new Form_AddProduct())
                {
                    // Hands this instance's product and position list to the form before
                    // ShowDialog, which blocks until the form closes.
                    form._Products = _Products;
                    form._ProductPos = _ProductPos;
                    _Background = BackgroundFormData.Background(form);
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _Background.Dispose();
            }

        }

        /// <summary>
        /// Performs the same steps as _view_AddProduct, with the same form and the same data.
        /// </summary>
        private async void _view_EditProduct(object sender, EventArgs e)
        {
            System.Windows.Forms.Form _Background = new System.Windows.Forms.Form();

            try
            {
                using (Form_AddProduct form = new Form_AddProduct())
                {
                    form._Products = _Products;
                    form._ProductPos = _ProductPos;
                    _Background = BackgroundFormData.Background(form);
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _Background.Dispose();
            }

        }

        /// <summary>
        /// Deletes only when the user answers yes. ShowDialog blocks until the dialog closes, and
        /// YesNO is read after that.
        /// </summary>
        private async void _view_DeleteProduct(object sender, EventArgs e)
        {
            System.Windows.Forms.Form formBackground = new System.Windows.Forms.Form();

            try
            {
                using (Form_YesNo frm = new Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";

                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();

                    if (frm.YesNO)
                    {
                        _RepProduct = new ProductsData();

                        // In this async void handler, the await hands control back to the UI loop.
                        // An exception from Delete comes back into this method and is shown by the
                        // catch, and the finally runs only after Delete has finished.
                        await _RepProduct.Delete(_Products);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                formBackground.Dispose();
            }

        }


        /// <summary>
        /// A new ProductsData is created on each save. A ProductID above zero takes Update, and
        /// zero or a negative value takes Insert.
        /// </summary>
        private async void _view_SaveProduct(object sender, EventArgs e)
        {
            try
            {
                _RepProduct = new ProductsData();

                if (_Products.ProductID > 0)
                    await _RepProduct.Update(_Products);
                else
                    await _RepProduct.Insert(_Products);
                // Reached only when the awaited call finished without throwing; after a failure,
                // SendClose keeps its previous value.
                SendClose = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

         
        /// <summary>
        /// Sends the held product to PriceChange through a new ProductsData on each save.
        /// </summary>
        private async void _view_SavePriceProduct(object sender, EventArgs e)
        {
            try
            {
                _RepProduct = new ProductsData();

                // The task is awaited. SendClose becomes true only after PriceChange completes and a
                // failure in PriceChange reaches this catch.
                await _RepProduct.PriceChange(_Products);
                SendClose = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


    }
}
