/*
 * Acts on customer records in response to view events, wiring to either a customer list view or a
 * customer form view, depending on which constructor is used. List add and edit open
 * Form_AddCustomer modally over a background form. List delete asks for Yes/No confirmation and
 * then deletes through CustomerData. The form's save inserts or updates the shared _Customer.
 * SendPara is raised after these actions so the caller can tell something happened, and each
 * removal method matches one constructor's wiring.
 */
using Common.CustomerClasses;
using DataModel.Background_Form_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Notifications_Classes;
using IRepository.CustomerRepisotoryClasses;
using ReportModel;

namespace DataModel.Customer_Data_Classes
{
    public class CustomerDataEvent
    {
        /// <summary>
        /// Only the list constructor sets this and only the form constructor sets _viewForm, so
        /// each instance holds just one of the two views.
        /// </summary>
        private readonly IRepisotoryCustomerList _view;
        private readonly IRepisotoryCustomerForm _viewForm;
        /// <summary>
        /// A new CustomerData is created for each delete or save rather than reused.
        /// </summary>
        private IRepisotoryCustomer _RepCustomer;
        /// <summary>
        /// The record that edit, delete and save act on; add replaces it with a fresh Customer.
        /// </summary>
        public Customer _Customer { get; set; }

        public CustomerDataEvent(IRepisotoryCustomerList view, Customer _Customer)
        {
            _view = view;
            this._Customer = _Customer;
            WireUpViewEvents();

        }
        public CustomerDataEvent(IRepisotoryCustomerForm _viewForm, Customer _Customer)
        {
            this._viewForm = _viewForm;
            this._Customer = _Customer;
            WireUpFormViewEvents();
        }
        private void WireUpViewEvents()
        {

            _view.AddCustomerEvent += _view_ListAddCustomer;
            _view.EditCustomerEvent += _view_ListEditCustomer;
            _view.DeleteCustomerEvent += _view_ListDeleteCustomer;
            _view.VoucherEvent += _view_ListVoucher;
            _view.PrintCustomerEvent += _view_ListPrint;
            _view.PayCustomerEvent += _view_ListCustomerPay;
        }
        private void WireUpFormViewEvents()
        {
            _viewForm.SaveCustomer += _view_SaveCustomer;
        }
        /// <summary>
        /// Detaches the handler attached by the form-view constructor.
        /// </summary>
        public void RemoveEventsAddCustomer()
        {
            _viewForm.SaveCustomer -= _view_SaveCustomer;
        }
        public void RemoveEvents()
        {

            _view.AddCustomerEvent -= _view_ListAddCustomer;
            _view.EditCustomerEvent -= _view_ListEditCustomer;
            _view.DeleteCustomerEvent -= _view_ListDeleteCustomer;
            _view.VoucherEvent -= _view_ListVoucher;
            _view.PrintCustomerEvent -= _view_ListPrint;
            _view.PayCustomerEvent -= _view_ListCustomerPay;
        }

        private async void _view_ListAddCustomer(object sender, EventArgs e)
        {
            // Starts as a plain form so the finally block has something to dispose even if LoadAll
            // throws before Background returns a real one.
            System.Windows.Forms.Form formBackground = new System.Windows.Forms.Form();

            try
            {
                using (Form_AddCustomer frm = new Form_AddCustomer())
                {
                    // The form receives this same new object, so whatever it fills in becomes the
                    // current _Customer.
                    _Customer = new Customer();
                    frm._Customer = _Customer;
                    // Awaited before ShowDialog so the form's data is loaded when it appears.
                    await frm.LoadAll();
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    // Set once the dialog closes, whether or not the user saved.
                    SendPara = true;
                }
            }
            catch { return; }
            finally
            {
                formBackground.Dispose();
            }
        }
        private async void _view_ListEditCustomer(object sender, EventArgs e)
        {
            System.Windows.Forms.Form formBackground = new System.Windows.Forms.Form();

            try
            {
                using (Form_AddCustomer frm = new Form_AddCustomer())
                {
                    // Hands over the current object itself, so changes made in the form apply
                    // directly to _Customer.
                    frm._Customer = _Customer;
                    await frm.LoadAll();
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    SendPara = true;
                }
            }
            catch { return; }
            finally
            {
                formBackground.Dispose();
            }
        }

        private async void _view_ListDeleteCustomer(object sender, EventArgs e)
        {
            System.Windows.Forms.Form formBackground = new System.Windows.Forms.Form();
            try
            {
                using (Form_YesNo frm = new Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    // The delete runs only when the user confirms.
                    if (frm.YesNO)
                    {

                        _RepCustomer = new CustomerData();
                        // Deletes by the ID of the current _Customer.
                        await _RepCustomer.Delete(_Customer.CustomerID);
                        SendPara = true;
                    }
                }
            }


            catch (Exception ex)
            {
                // Shows the error text, and the finally block still disposes the background form.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return;
            }
            finally
            {
                formBackground.Dispose();
            }

        }

        private async void _view_ListVoucher(object sender, EventArgs e)
        {

        }
        private async void _view_ListPrint(object sender, EventArgs e)
        {

        }
        private async void _view_ListCustomerPay(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Set true after add, edit, a confirmed delete or a completed save; this class never
        /// resets it.
        /// </summary>
        public bool SendPara { get; set; }

        private async void _view_SaveCustomer(object sender, EventArgs e)
        {
            try
            {
                _RepCustomer = new CustomerData();
                // For example, CustomerID 5 calls Update, while 0 calls Insert.
                if (_Customer.CustomerID > 0)
                {
                    await _RepCustomer.Update(_Customer);
                }
                else
                {
                    await _RepCustomer.Insert(_Customer);
                }
                // Reached only when the repository call does not throw.
                SendPara = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
