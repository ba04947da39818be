/*
 * Event handlers for the add-product dialog keep the shared _Products object and the preview
 * control button4 in step with what the user ticks, types, drags or picks. Checkboxes copy flags
 * onto _Products, text boxes open on-screen text or numeric keyboards when clicked, and trackbars
 * with their labels resize the button4 preview. A row of seven tab buttons moves the pnlMove
 * marker and switches tabControl1 pages. button6 works out retail, VAT and ex-VAT prices from
 * whatever Vat, cost and CaseQty _Products holds at that moment; button7 is the handler here that
 * copies txtVat into Vat. The supplier, department, VAT type and offer dialogs reload their lists
 * and put back the earlier selection, and most handlers swallow exceptions silently.
 */
using Common;
using Common.OfferClasses;
using Common.Products_Classes;
using DataModel.Product_Data_Classes;
using DataModel.SubCategory_Classes;
using DataModel.Usercontrols_Classes;
using DataModel.Visual_Data_Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace DataModel.DialogBoxes_Classes
{
    using DataModel.Department_Data_Classes;
    using DataModel.Keyboard_Data_Classes;
    using DataModel.Message_Boxes;
    using DataModel.Reports.CustomReport;
    using DataModel.Repository;
    using DataModel.Supplier_Data_Classes;
    using DataModel.VisualProductSizes_Data_Classes;
    using DevExpress.XtraEditors;
    using Newtonsoft.Json;
    using System.Drawing;
    using System.Linq.Expressions;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Timers;
    using Timer = System.Windows.Forms.Timer;

    public partial class Form_AddProduct : Form
    {
        /// <summary>
        /// Copies the tick onto _Products.AgeRes and enables txtAge only while ticked. Unticking
        /// disables txtAge but leaves its text in place.
        /// </summary>
        private void chkAge_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAge.Checked)
                {
                    _Products.AgeRes = true;
                    txtAge.Enabled = true;
                }
                else
                {
                    _Products.AgeRes = false;
                    txtAge.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps _Products.PrintLabel equal to the checkbox on every change, in both directions.
        /// </summary>
        private void chkLabel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkLabel.Checked)
                {
                    _Products.PrintLabel = true;
                }
                else
                {
                    _Products.PrintLabel = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the shared colour picker conColor on top of the other controls. ControlName tells
        /// the picker which colour is being edited, and pnlPrdNameCol uses the same picker with a
        /// different name, so the most recent double-click sets the target.
        /// </summary>
        private void pnlPrdPrCol_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                conColor.Visible = true;
                conColor.BringToFront();
                conColor.ControlName = "PrdPrFore";
            }
            catch (Exception ex) { ShowMessage.Message(ex.Message, this); }
        }

        /// <summary>
        /// Same picker as pnlPrdPrCol_DoubleClick, pointed at the product-name fore colour.
        /// </summary>
        private void pnlPrdNameCol_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                conColor.Visible = true;
                conColor.BringToFront();
                conColor.ControlName = "PrdNameFore";
            }
            catch (Exception ex) { ShowMessage.Message(ex.Message, this); }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works for any TextBox wired to it because it uses the sender. The ActiveKeyboard setting
        /// is read again on each click, so a changed setting applies without reopening the form.
        /// </summary>
        private void txtProductName_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a TextBox throws here, and the empty catch means the click
                // does nothing.
                TextBox txt = (TextBox)sender;
                _TextFiles = new Settings_Data_Model_Classes.Read_Write_Data_Classes.ReadWriteData();
                if (_TextFiles.ReadBol("ActiveKeyboard"))
                {
                    // The result is read inside the using block, before the keyboard form is
                    // disposed.
                    using (var key = new Form_Keyboard())
                    {
                        key.KeyText = txt.Text;
                        key.ShowDialog(this);

                        // The text is replaced only when the keyboard reports Send. Closing it any
                        // other way keeps the old text.
                        if (key.Send == true)
                        {
                            txt.Text = key.SendText;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared numeric-entry handler. It opens the numeric keyboard with the current text and
        /// writes back each entry keyed true; entries keyed false are ignored.
        /// </summary>
        private void txtToken_Click(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                Dictionary<bool, double> resultdic = KeyboardData.NumericKeyboard(txt.Text, this);
                if (resultdic.Count > 0)
                {
                    foreach (var item in resultdic)
                    {
                        if (item.Key == true)
                        {
                            // The settings object is created again for each entry, so the
                            // ActivePound value is current at the moment of writing.
                            _TextFiles = new Settings_Data_Model_Classes.Read_Write_Data_Classes.ReadWriteData();
                            // When ActivePound reads false, any field not in this name list treats
                            // the typed number as hundredths: typing 1250 shows 12.50. The listed
                            // VAT, stock, quantity and margin boxes keep the value as typed, so 12
                            // shows 12.00. When ActivePound is true, every field keeps the value
                            // as typed.
                            if (_TextFiles.ReadBool("ActivePound") == false && txt.Name != "txtVat" && txt.Name != "txtAddStock"
                                && txt.Name != "txtWarningStock" && txt.Name != "txtBar2Stock" && txt.Name != "txtBar3Stock"
                                && txt.Name != "txtBar4Stock" && txt.Name != "txtCaseQty"
                                && txt.Name != "txtMargin" && txt.Name != "txtStock" && txt.Name != "txtAddStock")
                            {
                                double dd = item.Value / 100;
                                txt.Text = dd.ToString("N2");
                            }
                            else
                            {
                                txt.Text = item.Value.ToString("N2");

                            }
                        }
                    }

                }
            }
            catch { }
        }

        private void chkEnableSubCategory_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void txtRetail_TextChanged(object sender, EventArgs e)
        {
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Last barcode fetched by button8_Click, kept on the form after the handler returns.
        /// </summary>
        public RandomBarcode _RanBar { get; set; }
        /// <summary>
        /// Fetches a barcode through a new ProductsData and writes it to both txtBarcode and
        /// _Products.Barcode. A null result leaves both as they were. Because this is async void,
        /// exceptions after the await end up in the empty catch here.
        /// </summary>
        private async void button8_Click(object sender, EventArgs e)
        {

            try
            {
                _RanBar = new RandomBarcode();
                _RepProducts = new ProductsData();
                _RanBar = await _RepProducts.GetAllRandomBarcodeNew();
                if (_RanBar != null)
                {
                    txtBarcode.Text = _RanBar.Barcode;
                    this._Products.Barcode = _RanBar.Barcode;
                }
            }
            catch { }
        }

        private void btnOrderList_Click(object sender, EventArgs e)
        {
        }
        private void txtCasePriceEx_Leave(object sender, EventArgs e)
        {

        }
        private void txtCasePriceInc_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by the width, height and font labels; the label's Tag, W, H or F, picks which
        /// trackbar follows. The entry becomes the label text first and is then parsed back with
        /// Convert.ToInt32. A fractional entry such as 120.5, or a value outside the trackbar's
        /// range, therefore throws after the label has already changed, and the trackbar stays
        /// where it was.
        /// </summary>
        private void lblWidth_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Label lbl = (Label)sender;
                Dictionary<bool, double> resultdic = KeyboardData.NumericKeyboard(lbl.Text, this);
                if (resultdic.Count > 0)
                {
                    foreach (var item in resultdic)
                    {
                        if (item.Key == true)
                        {
                            lbl.Text = item.Value.ToString();
                            if (lbl.Tag.ToString() == "W")
                            {
                                // Reads lblWidth rather than the sender, so this relies on the W
                                // tag being on lblWidth. The same holds for H with lblHeight and F
                                // with lblFont.
                                trackWidth.Value = Convert.ToInt32(lblWidth.Text);
                                // The trackbar moves either way, but the preview button follows
                                // only while chkActiveSize is ticked.
                                if (chkActiveSize.Checked == true)
                                {
                                    button4.Width = trackWidth.Value;
                                }
                            }
                            else if (lbl.Tag.ToString() == "H")
                            {
                                trackHeight.Value = Convert.ToInt32(lblHeight.Text);
                                if (chkActiveSize.Checked == true)
                                {
                                    button4.Height = trackHeight.Value;
                                }
                            }
                            else if (lbl.Tag.ToString() == "F")
                            {
                                trackFont.Value = Convert.ToInt32(lblFont.Text);
                                if (chkActiveSize.Checked == true)
                                {
                                    // Uses regular Segoe UI, while chkActiveSize_EditValueChanged
                                    // sets bold fonts.
                                    button4.Font = new Font("Segoe UI", trackFont.Value);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void chkAlphaOrder_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        private void txtProductName_Leave(object sender, EventArgs e)
        {
            try
            {
              
                // The preview name is updated when focus leaves the box, not on each keystroke.
                button4.Product_Name = txtProductName.Text;
            }
            catch { }
        }
        private void txtPerKg_Leave(object sender, EventArgs e)
        {
            try
            {
                // The choice reads the stored _Products.KgPrice, not the txtPerKg text just
                // edited. A positive KgPrice shows the per-kg text on the preview, and anything
                // else shows the retail text.
                if (_Products.KgPrice > 0)
                {
                    button4.Product_Price = txtPerKg.Text;
                }
                else
                {
                    button4.Product_Price = txtRetail.Text;
                }
            }
            catch { }
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            try
            {
                // Every tab button follows one pattern. The pressed button drops to height 43 and
                // the other six go to 48, pnlMove moves under it and takes its name as Tag, and
                // then the matching page is selected. Adding a tab button means adding its height
                // line to all seven handlers.
                btn9.Height = 43;
                button13.Height = 48;
                button14.Height = 48;
                button15.Height = 48;
                button17.Height = 48;
                button18.Height = 48;
                btnSizes.Height = 48;
                pnlMove.Width = btn9.Width;
                pnlMove.Left = btn9.Left;
                pnlMove.Tag = btn9.Name.ToString();
                tabControl1.SelectedTab = tabProductDetail;
            }
            catch { }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as btn9_Click, selecting tabOther.
                btn9.Height = 48;
                button13.Height = 43;
                button14.Height = 48;
                button15.Height = 48;
                button17.Height = 48;
                button18.Height = 48;
                btnSizes.Height = 48;
                pnlMove.Width = button13.Width;
                pnlMove.Left = button13.Left;
                pnlMove.Tag = button13.Name.ToString();
                tabControl1.SelectedTab = tabOther;
            }
            catch { }
        }

        private void button14_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, selecting tabBookDetail.
                btn9.Height = 48;
                button13.Height = 48;
                button14.Height = 43;
                button15.Height = 48;
                button17.Height = 48;
                button18.Height = 48;
                btnSizes.Height = 48;
                pnlMove.Width = button14.Width;
                pnlMove.Left = button14.Left;
                pnlMove.Tag = button14.Name.ToString();
                tabControl1.SelectedTab = tabBookDetail;
            }
            catch { }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, selecting tabSubCategory.
                btn9.Height = 48;
                button13.Height = 48;
                button14.Height = 48;
                button15.Height = 43;
                button17.Height = 48;
                button18.Height = 48;
                btnSizes.Height = 48;
                pnlMove.Width = button15.Width;
                pnlMove.Left = button15.Left;
                pnlMove.Tag = button15.Name.ToString();
                tabControl1.SelectedTab = tabSubCategory;
            }
            catch { }
        }

        private void button17_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, selecting tabBtnSettings.
                btn9.Height = 48;
                button13.Height = 48;
                button14.Height = 48;
                button15.Height = 48;
                button17.Height = 43;
                button18.Height = 48;
                btnSizes.Height = 48;
                pnlMove.Width = button17.Width;
                pnlMove.Left = button17.Left;
                pnlMove.Tag = button17.Name.ToString();
                tabControl1.SelectedTab = tabBtnSettings;
            }
            catch { }
        }

        private void button18_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, selecting tabPositions.
                btn9.Height = 48;
                button13.Height = 48;
                button14.Height = 48;
                button15.Height = 48;
                button17.Height = 48;
                button18.Height = 43;
                btnSizes.Height = 48;
                pnlMove.Width = button18.Width;
                pnlMove.Left = button18.Left;
                pnlMove.Tag = button18.Name.ToString();
                tabControl1.SelectedTab = tabPositions;
            }
            catch { }
        }

        private void dgvPosition_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event keeps DataGridView from showing its default error dialog for a
            // bad cell value. Cancel marks the failed operation as cancelled.
            e.Cancel = true;
        }

        private void chkViewText_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps _Products.ViewOnlyText equal to the checkbox.
                if (chkViewText.Checked)
                {
                    _Products.ViewOnlyText = true;
                }
                else
                {
                    _Products.ViewOnlyText = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// The reverse of lblWidth_DoubleClick: here the trackbar drives the label. This handler
        /// has no try block.
        /// </summary>
        private void teackWidth_Scroll(object sender, ScrollEventArgs e)
        {
            lblWidth.Text = trackWidth.Value.ToString();
            if (chkActiveSize.Checked == true)
            {
                button4.Width = trackWidth.Value;
            }
        }

        private void trackHeight_Scroll(object sender, ScrollEventArgs e)
        {
            lblHeight.Text = trackHeight.Value.ToString();
            if (chkActiveSize.Checked == true)
            {
                button4.Height = trackHeight.Value;
            }
        }

        private void trackFont_Scroll(object sender, ScrollEventArgs e)
        {
            lblFont.Text = trackFont.Value.ToString();
            if (chkActiveSize.Checked == true)
            {
                // Regular Segoe UI at the trackbar value in points.
                float nn = trackFont.Value;
                button4.Font = new Font("Segoe UI", nn);
            }
        }

        private void txtCostPrice_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtVat_Leave(object sender, EventArgs e)
        {

        }

        private void txtCostPriceExc_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRetail_TextChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates prices and writes them only to _Products, never to the text boxes. The
        /// ActiveInclusive setting picks the input cost: the VAT-inclusive txtCostPrice or the
        /// ex-VAT txtCostPriceExc. Vat and CaseQty come from _Products as they stand.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                _TextFiles = new Settings_Data_Model_Classes.Read_Write_Data_Classes.ReadWriteData();
                if (_TextFiles.ReadBoolSet("ActiveInclusive") == true)
                {
                    try
                    {
                        // A blank or "0" box keeps the Cost already on _Products, while text such
                        // as 0.00 is parsed and gives zero. A zero Cost then skips every update
                        // below.
                        if (txtCostPrice.Text != "" && txtCostPrice.Text != "0")
                        {
                            _Products.Cost = Convert.ToDouble(txtCostPrice.Text);
                             

                        }
                        // A blank or "0" margin means selling at cost; any other text is parsed as
                        // a percentage mark-up.
                        if (txtMargin.Text == "" || txtMargin.Text == "0")
                        {
                            if (_Products.Cost != 0)
                            {
                                if (_Products.Vat > 0)
                                {
                                    // _Vat is the multiplier, 1.20 for 20%, and dividing by it
                                    // takes the VAT out of the inclusive cost.
                                    double _Vat = (_Products.Vat / 100) + 1;
                                    double Exc_V = _Products.Cost / _Vat;
                                    double vatamt = _Products.Cost - Exc_V;
                                    // Retail is the VAT-inclusive cost itself. For cost 12.00 at
                                    // 20%, this gives Retail 12.00, RetailEx 10.00 and VatAmt
                                    // 2.00.
                                    double _Retail = _Products.Cost;


                                    _Products.Retail = Math.Round(_Retail, 2);
                                    _Products.RetailEx = Math.Round(Exc_V, 2);
                                    _Products.VatAmt = Math.Round(vatamt, 2);
                                    // Built from the rounded VatAmt: 12.00 − 2.00 gives 10.00.
                                    _Products.CostPriceExcl = Math.Round(_Products.Cost - _Products.VatAmt, 2);
                                    // CasePriceExc is not rounded. With CaseQty 6 it is 60.00
                                    // here, and a zero CaseQty gives zero.
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;


                                }
                                else
                                {
                                    // With no VAT, the retail, ex-VAT retail and ex-VAT cost all
                                    // equal the cost.
                                    _Products.Retail = Math.Round(_Products.Cost, 2);
                                    _Products.RetailEx = Math.Round(_Products.Cost, 2);
                                    _Products.Cost = Math.Round(_Products.Cost, 2);
                                    _Products.CostPriceExcl = Math.Round(_Products.Cost, 2);
                                    _Products.VatAmt = 0;
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;
                                }
                            }
                        }
                        else
                        {
                            if (_Products.Cost != 0)
                            {
                                if (_Products.Vat > 0)
                                {
                                    double _Vat = (_Products.Vat / 100) + 1;
                                    double Exc_V = _Products.Cost / _Vat;
                                    // The mark-up is applied to the ex-VAT cost and VAT is added
                                    // back on top. For cost 12.00, VAT 20 and margin 25: Exc_V
                                    // 10.00, _Retail 12.50, vatamt 2.50, newprice 15.00.
                                    double _Retail = ((Exc_V * Convert.ToDouble(txtMargin.Text)) / 100) + Exc_V;
                                    double vatamt = (_Retail * _Products.Vat) / 100;
                                    double newprice = vatamt + _Retail;


                                    _Products.Retail = Math.Round(newprice, 2);
                                    // RetailEx is 15.00 − 2.50 = 12.50 with the numbers above.
                                    _Products.RetailEx = Math.Round(newprice - vatamt, 2);
                                    _Products.VatAmt = Math.Round(vatamt, 2);
                                    // The ex-VAT cost is the inclusive cost with VAT divided
                                    // out, 10.00 with the numbers above.
                                    _Products.CostPriceExcl = Math.Round(Exc_V, 2);
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;
                                }
                                else
                                {
                                    // With no VAT the mark-up applies straight to the cost: 10.00
                                    // at 25% gives 12.50.
                                    double _Retail = ((_Products.Cost * Convert.ToDouble(txtMargin.Text)) / 100) + _Products.Cost;

                                    _Products.Retail = Math.Round(_Retail, 2);
                                    _Products.RetailEx = Math.Round(_Retail, 2);
                                    _Products.CostPriceExcl = Math.Round(_Retail, 2);
                                    _Products.CostPriceExcl = Math.Round(_Products.Cost, 2);
                                    _Products.VatAmt = 0;
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;

                                }
                              


                            }

                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        // Ex-VAT path. A blank or "0" box keeps the stored CostPriceExcl, and a
                        // zero value skips the updates below.
                        if (txtCostPriceExc.Text != "" && txtCostPriceExc.Text != "0")
                        {
                            _Products.CostPriceExcl = Convert.ToDouble(txtCostPriceExc.Text);

                        }

                        if (txtMargin.Text == "" || txtMargin.Text == "0")
                        {
                            if (_Products.CostPriceExcl != 0)
                            {
                                if (_Products.Vat > 0)
                                {
                                    double _VatN = _Products.Vat / 100;
                                    // For CostPriceExcl 10.00 at 20%: VatAmt 2.00, Retail 12.00,
                                    // RetailEx 10.00, and Cost 12.00.
                                    double _VatAmt = (_Products.CostPriceExcl * _Products.Vat) / 100;
                                    double _Retail = _VatAmt + _Products.CostPriceExcl;

                                    _Products.VatAmt = Math.Round(_VatAmt, 2);
                                    _Products.Retail = Math.Round(_Retail, 2);
                                    _Products.RetailEx = Math.Round(_Retail - _VatAmt, 2);
                                    _Products.Cost = Math.Round((((_Products.CostPriceExcl * _Products.Vat) / 100) + _Products.CostPriceExcl), 2);
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;

                                }
                                else
                                {
                                    // With no VAT, every price equals the ex-VAT cost.
                                    _Products.Retail = Math.Round(_Products.CostPriceExcl, 2);
                                    _Products.RetailEx = Math.Round(_Products.CostPriceExcl, 2);
                                    _Products.Cost = Math.Round(_Products.CostPriceExcl, 2);
                                    _Products.VatAmt = 0;
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;
                                }

                            }

                        }
                        else
                        {
                            if (_Products.CostPriceExcl != 0)
                            {
                                // The mark-up is applied before VAT: 10.00 at 25% gives 12.50.
                                double _Retail = ((_Products.CostPriceExcl * Convert.ToDouble(txtMargin.Text)) / 100) + _Products.CostPriceExcl;

                                if (_Products.Vat > 0)
                                {
                                    // At 20%: VatAmt 2.50, Retail 15.00 and RetailEx 12.50.
                                    double _VatAmt = (_Retail * _Products.Vat) / 100;
                                    double _Retail1 = _VatAmt + _Retail;

                                    _Products.Retail = Math.Round(_Retail1, 2);
                                    _Products.RetailEx = Math.Round(_Retail1 - _VatAmt, 2);
                                    _Products.VatAmt = Math.Round(_VatAmt, 2);
                                    // Cost is the ex-VAT cost plus VAT and does not depend on the
                                    // margin: 12.00 here.
                                    _Products.Cost = Math.Round((((_Products.CostPriceExcl * _Products.Vat) / 100) + _Products.CostPriceExcl), 2);
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;
                                }
                                else
                                {
                                    _Products.Retail = Math.Round(_Retail, 2);
                                    _Products.RetailEx = Math.Round(_Retail, 2);
                                    // At zero VAT with a margin, Cost equals the ex-VAT cost, not
                                    // the marked-up price.
                                    _Products.Cost = Math.Round(_Products.CostPriceExcl, 2);
                                    _Products.VatAmt = 0;
                                    _Products.CasePriceExc = _Products.CostPriceExcl * _Products.CaseQty;

                                }
                            }
                        }
                    }
                    catch { }
                }

            }
            catch { }

        }

        private async void button7_Click(object sender, EventArgs e)
        {
            try
            {
                // Both VatPer and Vat take the typed rate. Text that is not a number throws at the
                // first Convert, so neither is set and the display update is skipped.
                _Products.VatPer = Convert.ToDouble(txtVat.Text);
                _Products.Vat = Convert.ToDouble(txtVat.Text);


                // Sends the typed name and retail text, not values from _Products.
                await SendDisplay_Total(txtProductName.Text, txtRetail.Text);
            }
            catch { }
        }

        private async void button9_Click(object sender, EventArgs e)
        {
          
        try
            {
                // Starts over with a new, empty product object, then awaits GenericMethod and
                // returns to tabProduct.
                _Products = new Common.ProductsClasses.Product();
                var g = await this.GenericMethod();
                tabControl1.SelectedTab = tabProduct;
            }
            catch { }

            }

        private async void button10_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the current text box values. Nothing on _Products changes.
                await SendDisplay_Total(txtProductName.Text, txtRetail.Text);

            }
            catch { }
        }

        /// <summary>
        /// Applies the figure typed in txtRetailE. With VAT it is stored as ActRetExc; without VAT
        /// it becomes Retail. Profit is then worked out from Retail and Cost.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            try
            {
                if (_Products.Vat > 0)
                {
                    // For a new product (ProductID 0) a blank box returns early. For an existing
                    // product a blank box makes Convert throw and the catch ends the handler, so
                    // both cases stop before the profit step.
                    if (_Products.ProductID == 0)
                    {
                        if (txtRetailE.Text != string.Empty)
                        {

                            _Products.ActRetExc = Convert.ToDouble(txtRetailE.Text);
                        }
                        else
                        {
                            return;
                        }

                    }
                    else
                    {
                        _Products.ActRetExc = Convert.ToDouble(txtRetailE.Text);
                    }

                   
                    // VAT is taken out of the stored _Products.Retail and the rate in txtVat, not
                    // out of the typed figure. Retail 12.00 at 20% shows 2.00.
                    double _Vat = (Convert.ToDouble(txtVat.Text) / 100) + 1;
                    double Exc_V = _Products.Retail / _Vat;
                    double vatamt = _Products.Retail - Exc_V;
                    txtVatAmt.Text = vatamt.ToString("N2");
             

                }
                else
                {
                        // Without VAT, a blank box keeps the old Retail, and profit is still
                        // worked out from it.
                        if (txtRetailE.Text != string.Empty)
                        {

                            _Products.Retail = Convert.ToDouble(txtRetailE.Text);
                        }
                }
                if (_Products.Cost > 0)
                {
                    double _profit = _Products.Retail - _Products.Cost;

                    // Profit is floored to a whole unit before display: Retail 12.00 and Cost
                    // 10.50 give 1.50, floored to 1.00. A loss of 0.50 floors to −1.00.
                    _profit = Math.Floor(_profit);

                    txtProfit.Text = _profit.ToString("N2");
                    _Products.ProfitMargin = _profit;
                }
                else
                {
                    _Products.ProfitMargin = 0;
                    txtProfit.Text = "0";
                }
                try
                {
                    // The preview takes txtRetail, not txtRetailE.
                    button4.Product_Price = txtRetail.Text;
                }
                catch { }
            }
            catch { }
        }

        private void button11_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Picking offers replaces the product's offer list completely. Cancelling the
                // dialog leaves it as it was.
                using (frmSelectOffer offers = new frmSelectOffer())
                {
                    // The dialog gets the product's current ID, which is 0 for a product not yet
                    // saved in the ID check used by button11_Click.
                    offers.ProductID = _Products.ProductID;
                    offers.ShowDialog(this);
                    if (offers.DialogResult == DialogResult.OK)
                    {
                        _Products._offerDetail = new List<OfferDetails>();
                        foreach (var item in offers.OfferIDS)
                        {
                            var offer = new global::Common.OfferClasses.OfferDetails
                            {
                                // Each picked offer ID becomes a new detail with ID 0. The list
                                // holds one entry per ID in OfferIDS, in that order.
                                ID = 0,
                                OfferID = item
                            };
                            _Products._offerDetail.Add(offer);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only toggles txtAge. Unlike chkAge_CheckedChanged, it leaves _Products.AgeRes alone.
        /// </summary>
        private void chkAge_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAge.Checked)
                {
                    txtAge.Enabled = true;
                }
                else
                {
                    txtAge.Enabled = false;
                }
            }
            catch { }
        }

        private void chkEnableSubCategory_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The four sub-category controls are enabled or disabled together, and their
                // values are kept when disabled.
                if (chkEnableSubCategory.Checked)
                {
                    cmbProductSizes.Enabled = true;
                    chkSubUpdateAll.Enabled = true;
                    cmbSubCategory.Enabled = true;
                    chkChargeAble.Enabled = true;
                }
                else
                {
                    cmbProductSizes.Enabled = false;
                    chkSubUpdateAll.Enabled = false;
                    cmbSubCategory.Enabled = false;
                    chkChargeAble.Enabled = false;
                }
            }
            catch { }
        }

        private void chkActiveColor_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // When ticked, copies the panel colours onto the preview. pnlPrdCol sets the name
                // background and the control colour, pnlPrdNameCol sets the name text, and
                // pnlPrdPrCol sets both price colours.
                if (chkActiveColor.Checked)
                {
                    button4.ProductNameColor = pnlPrdCol.BackColor;
                    button4.ProductNameForeColor = pnlPrdNameCol.BackColor;
                    button4.ProductPriceColor = pnlPrdPrCol.BackColor;
                    button4.ProductPriceForeColor = pnlPrdPrCol.BackColor;
                    button4.ControlColor = pnlPrdCol.BackColor;
                }
                else
                {
                    // Unticking resets only ControlColor to White. The name and price colours keep
                    // what was copied.
                    button4.ControlColor = Color.FromName("White");
                }
            }
            catch { }
        }

        private void chkActiveSize_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkActiveSize.Checked)
                {
                    // The size comes from _Products.Width and Height, not from the trackbars, and
                    // both fonts become bold Segoe UI at _Products.FontSize.
                    this.button4.ControlSize = new Size(this._Products.Width, this._Products.Height);
                    float FontSize = this._Products.FontSize;
                    this.button4.ProductFont = new Font("Segoe UI", FontSize, FontStyle.Bold);
                    this.button4.ProductPriceFont = new Font("Segoe UI", FontSize, FontStyle.Bold);
                }
                else
                {
                    // Unticking restores the 188 by 136 size but leaves the fonts as they were.
                    button4.ControlSize = new Size(188, 136);
                }
            }
            catch { }
        }

        private void cmbVatTypes_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbVatTypes_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A selection that is not a VatTypeClass, or no selection, leaves txtVat
                // unchanged.
                var def = this.cmbVatTypes.SelectedItem as VatTypeClass;
                if (def != null)
                {
                    // Only the text box changes. _Products.Vat stays as it was until button7_Click
                    // copies txtVat into it.
                    this.txtVat.Text = def.VatPer.ToString("N2");
                }
            }
            catch { }
        }

        private void btnAddSupplier_Click(object sender, EventArgs e)
        {
            try
            {
                global::Common.SupplierClasses.SupplierClass sup = new global::Common.SupplierClasses.SupplierClass();
                using (var addSupplier = new Form_AddSupplier())
                {
                    // The supplier chosen before the dialog is saved so it can be put back after
                    // LoadSupplier reloads the list. Adding a supplier therefore does not change
                    // the product's supplier.
                    var sid = _Products.SupplierID;
                    addSupplier._Supplier = sup;
                    addSupplier.ShowDialog(this.ParentForm);
                    // Nothing is reloaded unless the dialog sets SendClose.
                    if (addSupplier.SendClose)
                    {
                        LoadSupplier();

                        _Products.SupplierID = sid;
                        cmbSupplier.EditValue = sid;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.ParentForm, ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAddDepartment_Click(object sender, EventArgs e)
        {
            try
            {
                // A new department starts with ShowInReport set to true.
                global::Common.DepartmentClasses.DepartmentClass dep = new global::Common.DepartmentClasses.DepartmentClass();
                dep.ShowInReport = true;
                using (var addDepartment = new Form_AddDepartment())
                {
                    // As with suppliers, the earlier department is saved and reselected after
                    // LoadDepartment reloads the list.
                    var sid = _Products.DID;
                    addDepartment._Department = dep;
                    addDepartment.ShowDialog(this.ParentForm);
                    if (addDepartment.SendClose)
                    {
                        LoadDepartment();

                        _Products.DID = sid;
                        cmbDep.EditValue = sid;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.ParentForm, ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnVatType_Click(object sender, EventArgs e)
        {
            try
            {
                using (Form_AddVatType addVatType = new Form_AddVatType())
                {
                    // The VAT type chosen before is saved and put back after LoadAllVatTypes. The
                    // list reloads only when the dialog closes with OK.
                    var vid = _Products.VatTypeID;
                    addVatType.vatTypes = new VatTypeClass();
                    // The dialog's bindings are loaded after its vatTypes object is assigned and
                    // before it is shown.
                    addVatType.LoadAllBindings();
                    addVatType.ShowDialog(this);
                    if (addVatType.DialogResult == DialogResult.OK)
                    {
                        LoadAllVatTypes();
                        _Products.VatTypeID = vid;
                        cmbVatTypes.SelectedValue = vid;
                    }
                }
            }
            catch { }
        }

        private void btnSizes_Click(object sender, EventArgs e)
        {
            try
            {
                // Same tab-button pattern as btn9_Click, selecting tabSizes.
                btn9.Height = 48;
                button13.Height = 48;
                button14.Height = 48;
                button15.Height = 48;
                button17.Height = 48;
                button18.Height = 48;
                btnSizes.Height = 43;
                pnlMove.Width = btnSizes.Width;
                pnlMove.Left = btnSizes.Left;
                pnlMove.Tag = btnSizes.Name.ToString();
                tabControl1.SelectedTab = tabSizes;
            }
            catch { }
        }
    }
}
