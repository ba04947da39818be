using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Container_Classes;
using Common.DepartmentClasses;
using Common.ExpensesClasses;
using Common.Product_Category_Classes;
using Common.ProductCategoryClasses;
using Common.Products_Classes;
using Common.ProductsClasses;
using Common.SupplierClasses;
using DataModel;
using DataModel.Clear_Data_Classes;
using DataModel.Container_Data_Classes;
using DataModel.Department_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Expense_Data_Classes;
using DataModel.Product_Data_Classes;
using DataModel.ProductCategory_Data_Classes;
using DataModel.Supplier_Data_Classes;
using IRepository.DepartmentRepisotoryClasses;
using IRepository.ProductRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Products, their categories and stock, departments, expenses and the data reset, on the local MariaDB.
    /// </summary>
    public class DataProductTests
    {
        static readonly string Unique = Guid.NewGuid().ToString("N").Substring(0, 8);

        class DepartmentViews : IRepisotoryDepartmentList, IRepisotoryDepartmentForm
        {
            public event EventHandler AddDepartmentEvent;
            public event EventHandler EditDepartmentEvent;
            public event EventHandler DeleteDepartmentEvent;
            public event EventHandler SaveDepartmentEvent;
            public void Save() => SaveDepartmentEvent(this, EventArgs.Empty);
            public void Delete() => DeleteDepartmentEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void Departments_AreSavedChangedAndDeletedAfterYes()
        {
            var data = new DepartmentData();
            var views = new DepartmentViews();
            var department = new DepartmentClass { Department = Unique, AgeRes = true };
            new DepartmentDataEvents((IRepisotoryDepartmentForm)views, department);
            views.Save();
            Func<DepartmentClass> stored = () => Ui.Wait(() => data.GetAllDepartment()).SingleOrDefault(d => d.Department == department.Department);
            Assert.True(Ui.WaitFor(() => stored() != null));
            Assert.True(stored().AgeRes);

            department.ID = stored().ID;
            department.Department = Unique + " renamed";
            views.Save();
            Assert.True(Ui.WaitFor(() => stored() != null));

            new DepartmentDataEvents((IRepisotoryDepartmentList)views, department);
            using (Ui.Answer<Form_YesNo>("btnYes"))
                views.Delete();
            Assert.True(Ui.WaitFor(() => stored() == null));
        }

        [Fact]
        public async Task Expenses_CategoriesAndThePaymentsOutOfTheTill()
        {
            var data = new ExpenseData();
            var category = new SetupExpense { ExpenseName = Unique };
            category.ExpenseID = await data.Insert(category);
            Assert.Contains(await data.GetAll(), e => e.ExpenseID == category.ExpenseID && e.ExpenseName == Unique);

            await data.Insert(new ExpenseDetails { ExpenseID = category.ExpenseID, Amount = 12.5, UserID = 1, Reason = "Milk" });
            var paid = await data.GetAllD(category.ExpenseID);
            Assert.Equal(12.5, paid.Amount);
            paid.Amount = 10;
            await data.Update(paid);
            Assert.Equal(10, (await data.GetAllD(category.ExpenseID)).Amount);
            await data.Delete(paid);
            Assert.Null(await data.GetAllD(category.ExpenseID));

            await data.Delete(category);
            Assert.DoesNotContain(await data.GetAll(), e => e.ExpenseID == category.ExpenseID);
        }

        [Fact]
        public async Task Categories_KeepPositionsPagesAndTakeSettingsForAll()
        {
            var data = new ProductCategoryData();
            int first = await data.Insert(new ProductCategory { Category = Unique + "A", Status = true, Width = 100 });
            int second = await data.Insert(new ProductCategory { Category = Unique + "B", Status = true, Width = 100 });
            await data.UpdatePos(new List<ProductCategoryPosition> { new ProductCategoryPosition { CategoryID = first, BtnPosition = 900 }, new ProductCategoryPosition { CategoryID = second, BtnPosition = 899 } });
            var ours = (await data.GetAllCategoriesStatus(false)).Where(c => c.Category.StartsWith(Unique)).Select(c => c.CategoryID).ToArray();
            Assert.Equal(new[] { second, first }, ours);

            await data.UpdateAllSettings(new ProductCategory { CategoryID = second, Color = "Red", Width = 140, Height = 60, FontSize = 12 });
            Assert.Equal(140, Assert.Single(await data.GetAllCategoryByID(second)).Width);

            var pages = new PagingData();
            await pages.Insert(new PageClass { CategoryID = first, PageName = "Page 1", PageIndex = 1 });
            var page = Assert.Single(await pages.GetAllPagesLst(first));
            page.PageName = "Drinks";
            await pages.Update(page);
            Assert.Equal("Drinks", Assert.Single(await pages.GetAllPagesbyID(page.ID)).PageName);
            await pages.DeletebyCat(first);
            Assert.Empty(await pages.GetAllPagesLst(first));

            await data.Delete(first);
            Assert.DoesNotContain(await data.GetAllCategories(), c => c.CategoryID == first);
        }

        class PriceView : IRepisotoryPriceChange, IRepisotoryProductListEvents
        {
            public event EventHandler SaveProductEvent;
            public event EventHandler AddProductEvent;
            public event EventHandler EditProductEvent;
            public event EventHandler DeleteProductEvent;
            public void Save() => SaveProductEvent(this, EventArgs.Empty);
            public void Delete() => DeleteProductEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void Products_PriceChangeRandomBarcodeAndDeleteAfterYes()
        {
            int productID = Db.Product(0);
            Func<double> retail = () => Db.Scalar<double>("SELECT Retail FROM tblProducts WHERE ProductID = @productID", new { productID });
            var view = new PriceView();
            new ProductEventData((IRepisotoryPriceChange)view, new Product { ProductID = productID, Retail = 3.60, RetailEx = 3, VatAmt = 0.6 });
            view.Save();
            Assert.True(Ui.WaitFor(() => retail() == 3.60));

            string barcode = Ui.Wait(() => new ProductsData().GetAllRandomBarcodeNew()).Barcode;
            Assert.Equal(13, barcode.Length);
            Assert.Equal(0, Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode = @barcode", new { barcode }));

            new ProductEventData((IRepisotoryProductListEvents)view, null, new Product { ProductID = productID }, null);
            using (Ui.Answer<Form_YesNo>("btnYes"))
                view.Delete();
            Assert.True(Ui.WaitFor(() => Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts WHERE ProductID = @productID", new { productID }) == 0));
        }

        [Fact]
        public async Task Suppliers_AreAddedChangedAndListed()
        {
            var data = new SupplierData();
            var supplier = new SupplierClass { SupplierName = Unique, SupplierCode = "S1", IsActive = true };
            supplier.SupplierID = await data.Insert(supplier);
            supplier.PhoneNo = "0200";
            await data.Update(supplier);
            Assert.Equal("0200", (await data.GetAll()).Single(s => s.SupplierID == supplier.SupplierID).PhoneNo);
        }

        static ImportProducts Row(string barcode, string name) =>
            new ImportProducts { Barcode = barcode, ProductName = name, Cost = "1.10", Retail = "2.50", CategoryID = "Import " + Unique, SupplierID = "Supplier " + Unique, DepartmentID = "Dept " + Unique, Vat = "20", VatType = "Standard", Stock = "5", CaseQty = "12", KgPrice = "", SKU = "" };

        [Fact]
        public void CsvImport_InsertsSkipsExistingAndDeletesAll()
        {
            var import = new ImportProductData();
            string a = "I" + Unique, b = "J" + Unique;
            import.Insert(new List<ImportProducts> { Row(a, "Apple") });
            Assert.Equal(2.5, Db.Scalar<double>("SELECT Retail FROM tblProducts WHERE Barcode = @a", new { a }));
            Assert.Equal(Db.Scalar<int>("SELECT CategoryID FROM tblCategory WHERE Category = @c", new { c = "Import " + Unique }),
                Db.Scalar<int>("SELECT CategoryID FROM tblProducts WHERE Barcode = @a", new { a }));

            import.InsertSkipExist(new List<ImportProducts> { Row(a, "Apple again"), Row(b, "Banana") });
            Assert.Equal(1, Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode = @a", new { a }));
            Assert.Equal("Banana", Db.Scalar<string>("SELECT Description FROM tblProducts WHERE Barcode = @b", new { b }));

            Ui.Wait(() => import.Delete());
            Assert.Equal(0, Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts"));
        }

        [Fact]
        public async Task StockBatches_AreBookedInReadAndSet()
        {
            int productID = Db.Product(0);
            var stock = new StockData();
            string batchNo = (await stock.GetStockNewBatch()).BatchNo;
            int id = await stock.Insert(new StockHistory { ProductID = productID, Stock = 24, BatchNo = batchNo, Type = "In", Cost = 0.5 });
            Assert.Equal(24, Db.Scalar<double>("SELECT StockOnHand FROM tblProducts WHERE ProductID = @productID", new { productID }));
            Assert.Equal(id, Assert.Single(await stock.GetStockForBatch(productID)).ID);
            Assert.Equal(id, (await stock.GetStockExistBatch(batchNo)).ID);

            await stock.UpdateStock(id, 20);
            Assert.Equal(20, (await stock.GetStockForCheckQty(id)).Stock);
            Assert.Contains(await stock.GetStockHistory(), s => s.ID == id);
        }

        [Fact]
        public async Task Containers_AreWeighedThroughSaveData()
        {
            await GlobalModels.SaveData("sp_Container", new { Mode = 3, ID = 2, Weight = 0.35, Status = true });
            Assert.Equal(0.35, (await new ContainerData().GetAll()).Single(c => c.ID == 2).Weight);
            await new ContainerData().Update(new Container { ID = 2, Weight = 0.5, Status = true });
            Assert.Equal(0.5, (await new ContainerData().GetAll()).Single(c => c.ID == 2).Weight);
        }

        [Fact]
        public async Task DataReset_ClearsSalesAndDuplicatesGo()
        {
            string barcode = "D" + Unique;
            int kept = Db.Insert("INSERT INTO tblProducts (Barcode) VALUES (@barcode)", new { barcode });
            Db.Insert("INSERT INTO tblProducts (Barcode) VALUES (@barcode)", new { barcode });
            await new ClearData().RemoveDuplicate();
            Assert.Equal(kept, Db.Scalar<int>("SELECT ProductID FROM tblProducts WHERE Barcode = @barcode", new { barcode }));

            Db.Insert("INSERT INTO tblOrder (TotalAmt) VALUES (1)");
            Assert.True(await new ClearData().ClearDataa() > 0);
            Assert.Equal(0, Db.Scalar<int>("SELECT COUNT(*) FROM tblOrder"));
            Assert.Equal(1, Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts WHERE Barcode = @barcode", new { barcode }));

            await new ClearData().EmptyScript();
            Assert.Equal(0, Db.Scalar<int>("SELECT COUNT(*) FROM tblProducts"));
        }
    }
}
