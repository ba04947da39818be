using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common.ProductCategoryClasses;
using Common.ProductsClasses;
using DataModel.DialogBoxes_Classes;
using DataModel.Product_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.ProductRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The add-product dialog's price, VAT and margin maths, run through its own handlers on the
    /// shown form. Expected values are worked out by hand in each comment.
    /// </summary>
    public class AddProductTests
    {
        /// <summary>
        /// The handlers and controls under test are private instance members, so they are reached
        /// by reflection.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        static void WithForm(Product product, bool inclusive, Action<Form_AddProduct> test)
        {
            // The mode under test is stored before the form is created. The finally always puts
            // the setting back to inclusive, even when the test fails.
            new ReadWriteData().Write(inclusive, "ActiveInclusive");
            try
            {
                using (Form_AddProduct form = new Form_AddProduct())
                {
                    // The product is set before Show, so the form's load handlers fill the boxes
                    // from it.
                    form._Products = product;
                    form.Show();
                    // Pumps the message queue so the handlers queued by Show have run before the
                    // test starts.
                    Application.DoEvents();
                    test(form);
                    form.Close();
                }
            }
            finally
            {
                // Back to the setting's default, inclusive prices.
                new ReadWriteData().Write(true, "ActiveInclusive");
            }
        }

        static T Field<T>(Form_AddProduct form, string name) => (T)typeof(Form_AddProduct).GetField(name, Own).GetValue(form);

        static string Box(Form_AddProduct form, string name) => Field<Control>(form, name).Text;

        static void Type(Form_AddProduct form, string name, string text) => Field<Control>(form, name).Text = text;

        /// <summary>
        /// Compares to 6 decimal places and only as many values as are expected. Any extra actual
        /// values are ignored.
        /// </summary>
        static void Near(double[] expected, params double[] actual)
        {
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], actual[i], 6);
            }
        }

        /// <summary>
        /// Handlers get a null sender and EventArgs.Empty, so the maths they run must not depend on
        /// the sender.
        /// </summary>
        static void Run(Form_AddProduct form, string handler) =>
            typeof(Form_AddProduct).GetMethod(handler, Own).Invoke(form, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Plays the role of the product list. Only Edit raises its event; the other two events are
        /// never fired.
        /// </summary>
        class ProductList : IRepisotoryProductListEvents
        {
            public event EventHandler AddProductEvent;
            public event EventHandler EditProductEvent;
            public event EventHandler DeleteProductEvent;

            public void Edit() => EditProductEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void ProductListOpensTheDialogWithItsResourcesOnItsProductAndCloses()
        {
            Product product = new Product { ProductName = "Tea", Retail = 2.5 };
            ProductList list = new ProductList();
            // The presenter subscribes to the list's events, so it stays reachable without a
            // local.
            new ProductEventData(list, new ProductCategory(), product, new List<ProductPosition>());
            Form_AddProduct shown = null;
            string[] boxes = null;
            // Edit shows the dialog and blocks. The timer ticks on the UI thread while the dialog
            // is up, so it can read the boxes and press save.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                shown = Application.OpenForms.OfType<Form_AddProduct>().FirstOrDefault();
                if (shown != null)
                {
                    timer.Stop();
                    boxes = new[] { Box(shown, "txtProductName"), Box(shown, "txtRetail") };
                    Run(shown, "button1_Click");
                }
            };
            timer.Start();
            // Closes any message box the save puts up, so Edit can return.
            using (Ui.DismissMessageBox())
                list.Edit();
            Assert.Same(product, shown._Products);
            Assert.NotNull(Field<Button>(shown, "button1").Image);
            // The retail price 2.5 is shown to two places as "2.50".
            Assert.Equal(new[] { "Tea", "2.50" }, boxes);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void CalculateFromInclusiveCostWithAndWithoutMargin()
        {
            WithForm(new Product { Vat = 20, CaseQty = 6 }, true, form =>
            {
                // No margin: 12.00 / 1.20 = 10.00 ex VAT, VAT 2.00, retail the cost itself, 12.00.
                Type(form, "txtCostPrice", "12.00");
                // An empty margin means no markup, so retail is the inclusive cost.
                Type(form, "txtMargin", "");
                Run(form, "button6_Click");
                // The case price is the ex-VAT cost times the case quantity: 10.00 × 6 = 60.00.
                Near(new[] { 12.0, 10.0, 2.0, 10.0, 60.0 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt, form._Products.CostPriceExcl, form._Products.CasePriceExc);
                Assert.Equal("12.00", Box(form, "txtRetail"));

                // Margin 50 on 10.00 gives 15.00, VAT 3.00, retail 18.00; ex-VAT cost 12.00 / 1.20.
                Type(form, "txtMargin", "50");
                Run(form, "button6_Click");
                Near(new[] { 18.0, 15.0, 3.0, 10.0 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt, form._Products.CostPriceExcl);
                Assert.Equal("18.00", Box(form, "txtRetail"));
            });
        }

        [Fact]
        public void CalculateFromExclusiveCostWithMarginAndWithoutVat()
        {
            WithForm(new Product { Vat = 20, CaseQty = 1 }, false, form =>
            {
                // 10.00 + 50% = 15.00, VAT 3.00, retail 18.00, cost with VAT 12.00.
                Type(form, "txtCostPriceExc", "10");
                Type(form, "txtMargin", "50");
                Run(form, "button6_Click");
                Near(new[] { 18.0, 15.0, 3.0, 12.0 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt, form._Products.Cost);

                // Zero VAT with a margin: retail 15.00 and the cost stays the ex-VAT cost, 10.00.
                form._Products.Vat = 0;
                Run(form, "button6_Click");
                Near(new[] { 15.0, 15.0, 0.0, 10.0 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt, form._Products.Cost);
            });
        }

        [Fact]
        public void RetailPairFloorsVatToPenceInBothModes()
        {
            WithForm(new Product { Vat = 20, ProductID = 1 }, true, form =>
            {
                // 1.00 inclusive at 20%: VAT 0.1666 floors to 0.16 (not 0.17), so ex VAT is 0.84.
                Type(form, "txtRetail", "1.00");
                // The same handler serves both modes. In inclusive mode it works from txtRetail.
                Run(form, "txtRetailE_Leave");
                Assert.Equal("0.84", Box(form, "txtRetailE"));
                Assert.Equal("0.16", Box(form, "txtVatAmt"));
                Near(new[] { 1.0, 0.84, 0.16 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt);

                // 2.40 inclusive: VAT exactly 0.40, which floors to itself.
                Type(form, "txtRetail", "2.40");
                Run(form, "txtRetailE_Leave");
                Assert.Equal(new[] { "2.00", "0.40" }, new[] { Box(form, "txtRetailE"), Box(form, "txtVatAmt") });
            });
            WithForm(new Product { Vat = 15, ProductID = 1 }, false, form =>
            {
                // 99.99 exclusive at 15%: VAT 14.9985 floors to 14.99, retail 114.98.
                Type(form, "txtRetailE", "99.99");
                // In exclusive mode the handler works from txtRetailE and fills txtRetail.
                Run(form, "txtRetailE_Leave");
                Assert.Equal("114.98", Box(form, "txtRetail"));
                Near(new[] { 114.98, 99.99, 14.99 },
                    form._Products.Retail, form._Products.RetailEx, form._Products.VatAmt);
            });
            WithForm(new Product { Vat = 20, ProductID = 1 }, false, form =>
            {
                // 1.45 exclusive at 20%: VAT exactly 0.29, retail 1.74.
                Type(form, "txtRetailE", "1.45");
                Run(form, "txtRetailE_Leave");
                Assert.Equal(new[] { "1.74", "0.29" }, new[] { Box(form, "txtRetail"), Box(form, "txtVatAmt") });
            });
        }

        [Fact]
        public void MarginIsMarkupOnExVatCostAndZeroWithoutCost()
        {
            // 115.00 at 15% is 100.00 ex VAT; on a cost of 80.00 that is (100 - 80) / 80 = 25%.
            WithForm(new Product { Vat = 15, Retail = 115, CostPriceExcl = 80 }, true, form =>
            {
                Run(form, "txtRetail_Leave");
                Assert.Equal(25.0, form._Products.Margin);
                Assert.Equal("25", Box(form, "txtMargin"));

                // With no cost the margin is 0 rather than a division by zero.
                form._Products.CostPriceExcl = 0;
                Run(form, "txtRetail_Leave");
                Assert.Equal(0.0, form._Products.Margin);
            });
        }

        [Fact]
        public void CasePriceGivesCostThenRecalculates()
        {
            WithForm(new Product { Vat = 20, CaseQty = 12 }, false, form =>
            {
                // 24.00 a case of 12 is 2.00 each ex VAT; Calculate then adds VAT: retail 2.40.
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabProductDetail");
                Application.DoEvents();
                Type(form, "txtCasePriceEx", "24");
                // No margin, so retail is just the ex-VAT cost plus VAT.
                Type(form, "txtMargin", "");
                Run(form, "btncheck_Click");
                // 24 / 12 = 2.00 ex VAT, and 2.00 × 1.20 = 2.40 for both retail and cost.
                Near(new[] { 2.0, 2.4, 2.4 },
                    form._Products.CostPriceExcl, form._Products.Retail, form._Products.Cost);
            });
        }

        [Fact]
        public void ProfitIsFlooredToWholeUnits()
        {
            WithForm(new Product { Vat = 20, Retail = 12, Cost = 7.01, ProductID = 1 }, true, form =>
            {
                // VAT inside 12.00 at the rate typed (20%) is 2.00; profit 4.99 floors to 4.00.
                Type(form, "txtRetailE", "10.00");
                // The VAT is worked out from the rate in the box, not from the product's Vat
                // field.
                Type(form, "txtVat", "20");
                Run(form, "button11_Click");
                Assert.Equal("2.00", Box(form, "txtVatAmt"));
                Assert.Equal(4.0, form._Products.ProfitMargin);
                Assert.Equal("4.00", Box(form, "txtProfit"));
            });
        }

        [Fact]
        public void NewProductReplacesTheEditedOneAndShowsIt()
        {
            Product edited = new Product { ProductName = "Tea", Retail = 2.5 };
            WithForm(edited, true, form =>
            {
                // Starts a new product. The edited one must keep its values, since 2.5 is checked
                // below.
                Run(form, "button9_Click");
                Application.DoEvents();
                Assert.NotSame(edited, form._Products);
                Assert.Equal("", Box(form, "txtProductName"));
                Assert.Equal("0.00", Box(form, "txtRetail"));
                Assert.Equal(2.5, edited.Retail);
            });
        }
    }
}
