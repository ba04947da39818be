/*
 * Event handlers on a product-entry form keep the shared _Products record and its price text boxes
 * in step. Case price divided by case quantity gives the unit cost. Leaving txtRetailE works out
 * VAT in one of two directions, chosen by the "ActiveInclusive" setting. Leaving txtRetail turns
 * Retail and CostPriceExcl into a percentage margin. Each handler swallows every exception, so
 * unparsable input leaves the earlier values in place.
 */
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using System;
using System.Windows.Forms;

namespace DataModel.DialogBoxes_Classes
{
    public partial class Form_AddProduct : Form
    {
        private static string defaultNewLine = Environment.NewLine;

        private async void btncheck_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box or "0" keeps the previous CasePriceExc, but the unit cost below is
                // still recomputed from it.
                if (txtCasePriceEx.Text != "" && txtCasePriceEx.Text != "0")
                {
                    _Products.CasePriceExc = Convert.ToDouble(txtCasePriceEx.Text);
                }
                // With doubles, a CaseQty of zero gives infinity or NaN rather than an exception.
                _Products.CostPriceExcl = _Products.CasePriceExc / _Products.CaseQty;
                // Raises button6's Click only after CostPriceExcl is updated, so that handler sees
                // the new cost.
                button6.PerformClick();
            }
            catch
            {
            }
        }

        private async void txtRetailE_Leave(object sender, EventArgs e)
        {
            try
            {
                _TextFiles = new ReadWriteData();
                // When set, txtRetail is read as the VAT-inclusive price and the exclusive price
                // is derived from it. Otherwise txtRetailE is read as exclusive and the inclusive
                // price is derived.
                if (_TextFiles.ReadBoolSet("ActiveInclusive"))
                {
                    try
                    {
                        if (_Products.Vat > 0)
                        {
                            // A new product with an empty box exits without touching any values.
                            if (_Products.ProductID == 0 && txtRetail.Text == string.Empty)
                            {
                                return;
                            }
                            _Products.ActRetInc = Convert.ToDouble(txtRetail.Text);

                            double vatFactor = _Products.Vat / 100 + 1;
                            double priceExcl = _Products.ActRetInc / vatFactor;
                            double vatAmount = _Products.ActRetInc - priceExcl;
                            // Rounding to 6 places first absorbs float noise, so 14.9999999
                            // becomes 1500 before Floor. Floor then truncates to whole cents, for
                            // example 1.956 becomes 1.95. Example: 115 at 15% gives a factor of
                            // 1.15, an excl of 100 and VAT of 15.00.
                            vatAmount = Math.Floor(Math.Round(100 * vatAmount, 6)) / 100;

                            txtRetail.Text = _Products.ActRetInc.ToString("N2");
                            // The exclusive price is the formatted inclusive price minus the
                            // truncated VAT, so the two boxes always differ by exactly txtVatAmt.
                            txtRetailE.Text = (Convert.ToDouble(txtRetail.Text) - vatAmount).ToString("N2");
                            txtVatAmt.Text = vatAmount.ToString("N2");
                            _Products.Retail = _Products.ActRetInc;
                            _Products.RetailEx = Convert.ToDouble(txtRetailE.Text);
                            _Products.VatAmt = vatAmount;
                        }
                        else if (txtRetail.Text != string.Empty)
                        {
                            _Products.RetailEx = Convert.ToDouble(txtRetail.Text);
                        }

                        try
                        {
                            button4.Product_Price = txtRetail.Text;
                        }
                        catch
                        {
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
                        if (_Products.Vat > 0)
                        {
                            if (_Products.ProductID == 0 && txtRetailE.Text == string.Empty)
                            {
                                return;
                            }
                            _Products.ActRetExc = Convert.ToDouble(txtRetailE.Text);

                            double vatAmount = _Products.ActRetExc * _Products.Vat / 100;
                            // Example: 100 at 15% gives VAT of 15.00 and an inclusive price of
                            // 115.00. The same truncation to cents applies.
                            vatAmount = Math.Floor(Math.Round(100 * vatAmount, 6)) / 100;
                            double retailIncl = _Products.ActRetExc + vatAmount;

                            txtRetail.Text = retailIncl.ToString("N2");
                            txtVatAmt.Text = vatAmount.ToString("N2");
                            _Products.Retail = retailIncl;
                            _Products.RetailEx = Convert.ToDouble(txtRetailE.Text);
                            _Products.VatAmt = vatAmount;
                        }
                        else if (txtRetailE.Text != string.Empty)
                        {
                            _Products.Retail = Convert.ToDouble(txtRetailE.Text);
                        }

                        try
                        {
                            button4.Product_Price = txtRetail.Text;
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        private async void txtRetail_Leave(object sender, EventArgs e)
        {
            try
            {
                _TextFiles = new ReadWriteData();
                // When Retail is not positive, Margin keeps its old value.
                if (_Products.Retail > 0)
                {
                    if (_Products.Vat > 0)
                    {
                        if (_Products.CostPriceExcl > 0)
                        {
                            double vatFactor = _Products.Vat / 100 + 1;
                            // The VAT is taken out of Retail before comparing with cost. Example:
                            // Retail 115, Vat 15, cost 80 gives (100 − 80) / 80 × 100 = 25.
                            _Products.Margin = Math.Round((_Products.Retail / vatFactor - _Products.CostPriceExcl) / _Products.CostPriceExcl * 100, 2);
                        }
                        else
                        {
                            // A zero cost would mean dividing by zero, so the margin is set to 0
                            // instead.
                            _Products.Margin = 0;
                        }
                    }
                    else if (_Products.CostPriceExcl > 0)
                    {
                        _Products.Margin = Math.Round((_Products.Retail - _Products.CostPriceExcl) / _Products.CostPriceExcl * 100, 2);
                    }
                    else
                    {
                        _Products.Margin = 0;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
