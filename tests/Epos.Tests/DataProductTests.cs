using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.Container_Classes;
using Common.Product_Category_Classes;
using Common.ProductCategoryClasses;
using Common.Products_Classes;
using Common.ProductsClasses;
using Common.SupplierClasses;
using DataModel.Container_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Product_Data_Classes;
using DataModel.ProductCategory_Data_Classes;
using IRepository.ProductCategoryRepisotoryClasses;
using IRepository.ProductRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Products, their categories and pages, suppliers, the import, stock batches and containers,
    /// through their data classes, presenters and dialogs on the local MariaDB.
    /// </summary>
    public class DataProductTests
    {
        /// <summary>
        /// Eight GUID characters make names and barcodes that no earlier run used, so each test
        /// finds only its own rows.
        /// </summary>
        static readonly string Unique = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The dialogs' controls are private instance fields, reached by reflection.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// If a control is renamed, GetField returns null and the cast or later use throws.
        /// </summary>
        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Own).GetValue(form);

        /// <summary>
        /// Returns the new CategoryID.
        /// </summary>
        static int Category(string name, int position = 0) =>
            Db.Insert("INSERT INTO tblCategory (Category, BtnPosition) VALUES (@name, @position)", new { name, position });

        static T Column<T>(string sql, object values) => Db.Scalar<T>(sql, values);

        /// <summary>
        /// Save raises the event the category presenter subscribes to.
        /// </summary>
        class CategoryForm : IRepisotoryProductCategoryFormEvent
        {
            public event EventHandler SaveProductCatEvent;
            public event EventHandler PrintProductCatEvent;
            public void Save() => SaveProductCatEvent(this, EventArgs.Empty);
        }

        class CategoryList : IRepisotoryProductCategoryListEvents
        {
            public event EventHandler AddProductCatEvent;
            public event EventHandler EditProductCatEvent;
            public event EventHandler DeleteProductCatEvent;
            public void Delete() => DeleteProductCatEvent(this, EventArgs.Empty);
        }

        [Fact]
        public async Task Categories_AreSavedWithPositionsAppliedToAllAndDeleted()
        {
            int other = Category(Unique + "-other", 1);
            // Color is written as Color.ToString gives it. UpdateAll copies this button look onto
            // the other categories.
            var category = new ProductCategory { Category = Unique, Status = true, Color = "Color [A=255, R=1, G=2, B=3]", Width = 120, Height = 80, FontSize = 14, UpdateAll = true };
            var positions = new List<ProductCategoryPosition> { new ProductCategoryPosition { CategoryID = other, BtnPosition = 7 }, new ProductCategoryPosition { CategoryID = 0, BtnPosition = 9 } };

            var form = new CategoryForm();
            var presenter = new ProductCategoryEventData(form, category, positions);
            Screen.Run(() =>
            {
                using (Ui.DismissMessageBox())
                using (Ui.Answer<Form_OK>("btnOK"))
                {
                    form.Save();
                    Assert.True(Ui.WaitFor(() => presenter.SendClose));
                }
            });

            var data = new ProductCategoryData();
            var saved = (await data.GetAllCategories()).Single(c => c.Category == Unique);
            // The other category's position is set to 7 as given, not left at 1.
            Assert.Equal(7, (await data.GetAllCategoryPositions()).Single(p => p.CategoryID == other).BtnPosition);
            // Apply to all: the other category takes the new one's button look.
            var look = (await data.GetAllCategoryByID(other)).Single();
            Assert.Equal(new object[] { category.Color, 120, 80, 14 }, new object[] { look.Color, look.Width, look.Height, look.FontSize });
            Assert.Contains((await data.GetAllCategoriesDT()).Rows.Cast<System.Data.DataRow>(), r => (string)r["Category"] == Unique);

            var list = new CategoryList();
            // The presenter is kept alive only by the view's event subscription.
            new ProductCategoryEventData(list, saved, null);
            Screen.Run(() =>
            {
                using (Ui.DismissMessageBox())
                using (Ui.Answer<Form_YesNo>("btnYes"))
                {
                    list.Delete();
                    // The delete only sets Deleted. The row stays, so it can still be listed for
                    // web deletion below.
                    Assert.True(Ui.WaitFor(() => Column<bool>("SELECT Deleted FROM tblCategory WHERE CategoryID = @CategoryID", new { saved.CategoryID })));
                }
            });
            Assert.DoesNotContain(await data.GetAllCategories(), c => c.CategoryID == saved.CategoryID);
            Assert.Contains(await data.GetAllForWebDel(), c => c.CategoryID == saved.CategoryID);
        }

        [Fact]
        public async Task CategoryPages_AreAddedRenamedAndDeleted()
        {
            int categoryID = Category(Unique + "-pages");
            var data = new PagingData();
            await data.Insert(new PageClass { PageName = "Hot", PageIndex = 1, CategoryID = categoryID });
            await data.Insert(new PageClass { PageName = "Cold", PageIndex = 2, CategoryID = categoryID });
            var pages = await data.GetAllPagesLst(categoryID);
            // Pages come back in PageIndex order.
            Assert.Equal(new[] { "Hot", "Cold" }, pages.Select(p => p.PageName).ToArray());

            pages[1].PageName = "Iced";
            await data.Update(pages[1]);
            Assert.Equal("Iced", Assert.Single(await data.GetAllPagesbyID(pages[1].ID)).PageName);

            await data.Delete(pages[0].ID);
            Assert.Equal(new[] { "Iced" }, (await data.GetAllPages(categoryID)).Select(p => p.PageName).ToArray());
            // DeletebyCat removes every page still in the category.
            await data.DeletebyCat(categoryID);
            Assert.Empty(await data.GetAllPages(categoryID));
        }

        class ProductList : IRepisotoryProductListEvents
        {
            public event EventHandler AddProductEvent;
            public event EventHandler EditProductEvent;
            public event EventHandler DeleteProductEvent;
            public void Delete() => DeleteProductEvent(this, EventArgs.Empty);
        }

        class PriceForm : IRepisotoryPriceChange
        {
            public event EventHandler SaveProductEvent;
            public void Save() => SaveProductEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void Products_PriceChangedAndDeletedAfterYes()
        {
            int productID = Db.Product(0);
            var price = new PriceForm();
            // Retail is RetailEx plus VAT: 3.00 + 0.60 = 3.60.
            new ProductEventData(price, new Product { ProductID = productID, Retail = 3.6, RetailEx = 3, VatAmt = 0.6, KgPrice = 12 });
            var list = new ProductList();
            new ProductEventData(list, new ProductCategory(), new Product { ProductID = productID }, new List<ProductPosition>());
            using (Ui.DismissMessageBox())
            {
                price.Save();
                Assert.True(Ui.WaitFor(() => Column<double>("SELECT Retail FROM tblProducts WHERE ProductID = @productID", new { productID }) == 3.6));
                Assert.Equal(12, Column<double>("SELECT KgPrice FROM tblProducts WHERE ProductID = @productID", new { productID }));

                // Answering No must leave the product in place.
                using (Ui.Answer<Form_YesNo>("btnNo"))
                    list.Delete();
                Assert.Equal(1, Column<int>("SELECT COUNT(*) FROM tblProducts WHERE ProductID = @productID", new { productID }));
                using (Ui.Answer<Form_YesNo>("btnYes"))
                    list.Delete();
                Assert.True(Ui.WaitFor(() => Column<int>("SELECT COUNT(*) FROM tblProducts WHERE ProductID = @productID", new { productID }) == 0));
            }
        }

        /// <summary>
        /// Types into the dialog's boxes and presses Save; the dialog closes once it is stored.
        /// </summary>
        static void SaveInDialog(Product product, bool startNew, string barcode, string name) => Screen.Run(() =>
        {
            // The form is disposed even when an assert inside fails.
            using (var form = new Form_AddProduct())
            {
                form._Products = product;
                form.Show();
                // Lets the form's load handlers run before its boxes are filled.
                Application.DoEvents();
                // New is pressed before typing, so what it resets is written over afterwards.
                if (startNew)
                    Field<Button>(form, "button9").PerformClick();
                Field<TextBox>(form, "txtBarcode").Text = barcode;
                Field<TextBox>(form, "txtProductName").Text = name;
                // A save that fails says so in a message box: closed, so the test fails instead.
                using (Ui.DismissMessageBox())
                {
                    Field<Button>(form, "btnSave").PerformClick();
                    // The dialog closes itself only once the product is stored.
                    Assert.True(Ui.WaitFor(() => form.IsDisposed));
                }
            }
        });

        [Fact]
        public void AddProductDialog_SavesANewProductThenItsChanges()
        {
            string barcode = "new" + Unique;
            SaveInDialog(new Product { ProductName = "Shown before New", Retail = 1.8 }, true, barcode, "Flapjack");
            // The second save carries the stored ID, with a new retail price.
            var saved = new Product { ProductID = Column<int>("SELECT ProductID FROM tblProducts WHERE Barcode = @barcode", new { barcode }), Retail = 2.2 };
            SaveInDialog(saved, false, barcode, "Flapjack (large)");
            // A single entry shows the second save updated the row rather than adding one. The
            // typed name is stored as Description.
            Assert.Equal("Flapjack (large) 2.2", Column<string>("SELECT GROUP_CONCAT(CONCAT(Description, ' ', Retail)) FROM tblProducts WHERE Barcode = @barcode", new { barcode }));
        }

        [Fact]
        public void AddProductDialog_RandomBarcodeIsOneNoProductHas() => Screen.Run(() =>
        {
            using (var form = new Form_AddProduct())
            {
                form._Products = new Product();
                form.Show();
                Application.DoEvents();
                // button8 generates a random barcode into the product and its box.
                Field<Button>(form, "button8").PerformClick();
                Assert.True(Ui.WaitFor(() => !string.IsNullOrEmpty(form._Products.Barcode)));
                string barcode = form._Products.Barcode;
                Assert.Equal(barcode, Field<TextBox>(form, "txtBarcode").Text);
                Assert.Equal(13, barcode.Length);
                // The generated barcode belongs to no stored product.
                Assert.Equal(0, Column<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode = @barcode", new { barcode }));
                form.Close();
            }
        });

        [Fact]
        public async Task SupplierDialog_AddsASupplierAndRefusesOneWithoutAName()
        {
            string name = "Supplier " + Unique;
            // The first pass has no name and must not save, so exactly one supplier with the
            // suffix is expected.
            foreach (string typed in new[] { "", name })
            Screen.Run(() =>
            {
                using (var form = new Form_AddSupplier())
                {
                    form._Supplier = new SupplierClass { IsActive = true };
                    form.Show();
                    Application.DoEvents();
                    Field<TextBox>(form, "txtSupName").Text = typed;
                    Field<TextBox>(form, "txtPhoneNo").Text = "0123";
                    // Leaving the boxes for the button hands what was typed to the supplier.
                    form.ValidateChildren();
                    Field<Button>(form, "button2").PerformClick();
                    if (typed == "")
                        Assert.False(form.SendClose || form.IsDisposed);
                    else
                        Assert.True(Ui.WaitFor(() => form.SendClose));
                }
            });
            var saved = (await new DataModel.Supplier_Data_Classes.SupplierData().GetAll()).Where(s => s.SupplierName != null && s.SupplierName.EndsWith(Unique));
            Assert.Equal("0123", Assert.Single(saved).PhoneNo);
        }

        [Fact]
        public async Task Import_InsertsSkipsExistingAndDeletesAll()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[]
            {
                "Barcode,ProductName,Cost,Retail,Category,SKU,KgPrice",
                Unique + "1,Tea,0.50,1.20,Drinks " + Unique + ",T1,0",
                Unique + "2,Scones,0.30,0.95,,S1,4.5",
            });
            var import = new ImportProductData();
            var rows = await import.ImpProducts(file);
            // A VAT rate written with a decimal point is stored as that rate, not as 0.
            rows[1].Vat = "20.0";
            rows[1].VatType = "Standard";
            import.Insert(rows);
            string barcodes = Unique + "%";
            // Both imported rows share the Unique prefix.
            Assert.Equal(2, Column<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode LIKE @barcodes", new { barcodes }));
            Assert.Equal(1.2, Column<double>("SELECT Retail FROM tblProducts WHERE Barcode = @b", new { b = Unique + "1" }));
            Assert.Equal(20, Column<double>("SELECT Vat FROM tblProducts WHERE Barcode = @b", new { b = Unique + "2" }));
            // A category named in the file is created and linked.
            Assert.Equal("Drinks " + Unique, Column<string>("SELECT c.Category FROM tblProducts p JOIN tblCategory c ON c.CategoryID = p.CategoryID WHERE p.Barcode = @b", new { b = Unique + "1" }));

            import.InsertSkipExist(rows);
            Assert.Equal(2, Column<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode LIKE @barcodes", new { barcodes }));
            import.Insert(rows);
            Assert.Equal(4, Column<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode LIKE @barcodes", new { barcodes }));

            // Delete empties tblProducts entirely, not only the imported rows.
            await import.Delete();
            Assert.Equal(0, Column<int>("SELECT COUNT(*) FROM tblProducts", null));
        }

        [Fact]
        public async Task Stock_BatchesAreBookedInFoundAndSetAndShowInTheHistory()
        {
            int productID = Db.Product(0);
            var data = new StockData();
            string batchNo = (await data.GetStockNewBatch()).BatchNo;
            // Each booking adds to stock on hand: 10 + 5 = 15.
            int id = await data.Insert(new StockHistory { ProductID = productID, Stock = 10, UserID = 1, Type = "Add", BatchNo = batchNo, Cost = 0.4 });
            int second = await data.Insert(new StockHistory { ProductID = productID, Stock = 5, UserID = 4, Type = "Add", BatchNo = batchNo + "b", Cost = 0.5 });
            Assert.Equal(15, Column<double>("SELECT StockOnHand FROM tblProducts WHERE ProductID = @productID", new { productID }));
            // Once a batch number is used, a different one is offered.
            Assert.NotEqual(batchNo, (await data.GetStockNewBatch()).BatchNo);

            Assert.Equal(id, (await data.GetStockExistBatch(batchNo)).ID);
            Assert.Equal(new[] { id, second }, (await data.GetStockForBatch(productID)).Select(s => s.ID).ToArray());
            // GetStockBatch gives the latest batch.
            Assert.Equal(second, (await data.GetStockBatch(productID)).ID);

            await data.UpdateStock(id, 0);
            Assert.Equal(0, (await data.GetStockForCheckQty(id)).Stock);
            // Batches with stock left, oldest first: the emptied one is no longer offered.
            Assert.Equal(second, (await data.GetStockForLess(productID)).ID);
            Assert.Equal(new[] { second }, (await data.GetStockForLess1(productID)).Select(s => s.ID).ToArray());

            Assert.Contains(await data.GetStockHistory(), s => s.ID == second && s.BatchNo == batchNo + "b" && s.UserID == 4);
            Assert.Contains((await data.GetStockHistoryDt()).Rows.Cast<System.Data.DataRow>(), r => Convert.ToInt32(r["ID"]) == second);
            // GetStockDetail takes its date range as yyyy-MM-dd.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Contains(await data.GetStockDetail(today, today), r => r.ID == id);
        }

        [Fact]
        public async Task Containers_AreListedAndWeighed()
        {
            var data = new ContainerData();
            // Needs at least one container stored; First throws on none.
            var container = (await data.GetAll()).First();
            // A weight of 0.1 to 99.8 in tenths, so a stored change shows even on repeated runs.
            double weight = new Random().Next(1, 999) / 10.0;
            await data.Update(new Container { ID = container.ID, Weight = weight, Status = true });
            Assert.Equal(weight, (await data.GetAll()).Single(c => c.ID == container.ID).Weight);
        }
    }
}
