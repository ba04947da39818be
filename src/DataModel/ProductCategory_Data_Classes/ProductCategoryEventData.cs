/*
 * Connects product category views to the repository. The constructor used decides which events are
 * subscribed: either the list view's add, edit and delete events, or the setup form's save and
 * print events. The matching Remove method unsubscribes them. List add and edit open a category
 * dialog on the shared category object and position list, and delete removes the category by its
 * ID after a yes/no confirmation. Every handler shows a backdrop form behind its dialog, disposes
 * it in finally, and reports any exception in an error message box.
 */
using System.Windows.Forms;
using IRepository.ProductCategoryRepisotoryClasses;
using Common.ProductCategoryClasses;
using DataModel.ProductCategory_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Background_Form_Classes;

namespace DataModel.ProductCategory_Data_Classes
{
    public class ProductCategoryEventData
    {
        /// <summary>
        /// Assigned only by the list-view constructor, whose handlers RemoveEvents detaches.
        /// </summary>
        IRepisotoryProductCategoryListEvents _view;
        /// <summary>
        /// Assigned only by the setup-form constructor, whose handlers RemoveSetupEvents detaches.
        /// </summary>
        IRepisotoryProductCategoryFormEvent _viewSetup;
        /// <summary>
        /// Replaced with a new ProductCategoryData inside each handler that reads or writes data.
        /// </summary>
        IRepisotoryProductCategory? _RepCat;
        /// <summary>
        /// The same instance is handed to the category dialog and to the repository calls, so edits
        /// made in the dialog are what gets saved.
        /// </summary>
        public ProductCategory? _CatObj { get; set; }
        public List<ProductCategoryPosition>? _CatPosObj { get; set; }

        /// <summary>
        /// Becomes true only after a save or update has finished and its confirmation dialog has
        /// closed. A failed validation or an exception leaves it false.
        /// </summary>
        public bool SendClose { get; set; } = false;

        /// <summary>
        /// Used for the category list; only the add, edit and delete events are wired.
        /// </summary>
        public ProductCategoryEventData(IRepisotoryProductCategoryListEvents view, ProductCategory? _CatObj, List<ProductCategoryPosition>? _CatPosObj)
        {
            _view = view;
            this._CatObj = _CatObj;
            this._CatPosObj = _CatPosObj;
            WireUpViewEvents();
        }
        /// <summary>
        /// Used for the category setup form; only the save and print events are wired.
        /// </summary>
        public ProductCategoryEventData(IRepisotoryProductCategoryFormEvent _viewSetup, ProductCategory? _CatObj, List<ProductCategoryPosition>? _CatPosObj)
        {
            this._viewSetup = _viewSetup;
            this._CatObj = _CatObj;
            this._CatPosObj = _CatPosObj;
            WireUpSetupViewEvents();
        }
        

        private void WireUpViewEvents()
        {    
            _view.AddProductCatEvent += _view_ListAddCategory;
            _view.EditProductCatEvent += _view_ListEditCategory;
            _view.DeleteProductCatEvent += _view_ListDeleteCategory;
        }
        private void WireUpSetupViewEvents()
        {
            _viewSetup.SaveProductCatEvent += _view_SetupSaveCategory;
            _viewSetup.PrintProductCatEvent += _view_SetupPrintCategory;
        }

        public void RemoveSetupEvents()
        {
            _viewSetup.SaveProductCatEvent -= _view_SetupSaveCategory;
            _viewSetup.PrintProductCatEvent -= _view_SetupPrintCategory;
        }
        public void RemoveEvents()
        {         
            _view.AddProductCatEvent -= _view_ListAddCategory;
            _view.EditProductCatEvent -= _view_ListEditCategory;
            _view.DeleteProductCatEvent -= _view_ListDeleteCategory;
        }

        #region Product Category Setup
        /// <summary>
        /// The category row is written first, then the position list, then optionally all settings.
        /// Each step is awaited, so a failure stops the steps after it.
        /// </summary>
        private async void _view_SetupSaveCategory(object? sender, EventArgs e)
        {
            Form formBackground = new();

            try
            {
                // A positive ID means the category already exists. For example, ID 5 takes the
                // Update path, while 0 takes the Insert path below.
                if (_CatObj.CategoryID > 0)  //update
                {
                    // If the category is not valid, nothing is written, no message is shown and
                    // SendClose stays false.
                    if (_CatObj.IsValid)
                    {
                        _RepCat = new ProductCategoryData();
                        await _RepCat.Update(_CatObj);
                        await _RepCat.UpdatePos(_CatPosObj);

                        if(_CatObj.UpdateAll)
                        {
                            // Runs only when the category's UpdateAll flag is set, after its own
                            // row and positions are stored.
                            await _RepCat.UpdateAllSettings(_CatObj);
                        }
                        using (Form_OK frm = new Form_OK())
                        {
                            frm.lblMessage = "Updated Sucessfully";
                            // The backdrop returned here replaces the placeholder from the start
                            // of the method, so finally disposes the form actually shown.
                            formBackground = BackgroundFormData.Background(frm);
                            frm.ShowDialog();
                        }

                        SendClose = true;
                    }
                }
                else //save
                {
                    if (_CatObj.IsValid)
                    {
                        _RepCat = new ProductCategoryData();
                        await _RepCat.Insert(_CatObj);
                        await _RepCat.UpdatePos(_CatPosObj);

                        if (_CatObj.UpdateAll)
                        {
                            await _RepCat.UpdateAllSettings(_CatObj);
                        }

                        using (Form_OK frm = new Form_OK())
                        {
                            frm.lblMessage = "Saved Sucessfully";
                            formBackground = BackgroundFormData.Background(frm);
                            frm.ShowDialog();
                        }

                        SendClose = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the repository or the dialogs lands here, skipping the
                // success message and leaving SendClose unchanged.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Disposes the backdrop that was last assigned. If an exception came before
                // Background was called, this is the placeholder form.
                formBackground.Dispose();
            }            
        }

        private async void _view_SetupPrintCategory(object? sender, EventArgs e)
        {
        }
        #endregion

        #region Product Category List
        /// <summary>
        /// No new category is created here; the dialog receives the object and positions given to
        /// the constructor, just as edit does.
        /// </summary>
        private void _view_ListAddCategory(object? sender, EventArgs e)
        {
            Form formBackground = new();

            try
            {
                using (Form_Category frm = new Form_Category())
                {
                    frm._ProductCategory = _CatObj;
                    frm._ProductCategoryPos = _CatPosObj;

                    formBackground = BackgroundFormData.Background(frm);                  
                    frm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            } 
        }

        /// <summary>
        /// Identical to add: the same dialog and the same shared object and position list.
        /// </summary>
        private void _view_ListEditCategory(object? sender, EventArgs e)
        {
            Form formBackground = new();
            try
            {
                using (Form_Category frm = new Form_Category())
                {
                    frm._ProductCategory = _CatObj;
                    frm._ProductCategoryPos = _CatPosObj;
                    formBackground = BackgroundFormData.Background(frm);                    
                    frm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            } 
        }

        /// <summary>
        /// The delete only runs if the user confirms. It removes the category by the ID of the
        /// object given to the constructor.
        /// </summary>
        private async void _view_ListDeleteCategory(object? sender, EventArgs e)
        {
            Form formBackground = new();

            try
            {
                using (Form_YesNo frm = new Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";
                    formBackground = BackgroundFormData.Background(frm);                   
                    frm.ShowDialog();

                    // YesNO is read after ShowDialog returns, so it holds the user's answer.
                    // Declining leaves the data untouched.
                    if (frm.YesNO)
                    {
                        _RepCat = new ProductCategoryData();
                        await _RepCat.Delete(_CatObj.CategoryID);
                    }
                }
                    
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }          
        }
        #endregion
    }
}
