/*
 * Edits one SupplierClass through WinForms data bindings and saves it with SupplierData, updating
 * when SupplierID is above zero and inserting otherwise. The caller must set _Supplier before the
 * form loads, because Load binds every field to it. SendClose tells the caller whether a save
 * finished (true) or the header button closed the form (false). Clicking an editable box can open
 * the on-screen keyboard when the ActiveKeyboard setting is on.
 */
using Common.SupplierClasses;
using DevExpress.XtraEditors;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.SupplierRepisotoryClasses;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;

namespace DataModel.DialogBoxes_Classes
{
    public partial class Form_AddSupplier : Form
    {
        public Form_AddSupplier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before showing the form, since LoadAll and the save handler both read
        /// it.
        /// </summary>
        public SupplierClass _Supplier { get; set; }

        IReadWriteRepisotory _TextFiles = new ReadWriteData();
        public event EventHandler<EventArgs> SaveSupplierEvent=null;

        IRepisotorySupplier _RepSupplier;

        public Task LoadAll()
        {
            txtSupID.DataBindings.Add("Text", _Supplier, "SupplierID");
            txtSupCode.DataBindings.Add("Text", _Supplier, "SupplierCode");
            // Only this binding turns on formatting; the others use the default.
            txtSupName.DataBindings.Add("Text", _Supplier, "SupplierName",true);
            txtType.DataBindings.Add("Text", _Supplier, "Type");
            txtTerm.DataBindings.Add("Text", _Supplier, "Term");
            txtAddress.DataBindings.Add("Text", _Supplier, "Address");
            txtPhoneNo.DataBindings.Add("Text", _Supplier, "PhoneNo");
            txtMobileNo.DataBindings.Add("Text", _Supplier, "MobileNo");
            txtFax.DataBindings.Add("Text", _Supplier, "Fax");
            txtEmail.DataBindings.Add("Text", _Supplier, "Email");
            // The DevExpress check edit binds through EditValue instead of Text.
            chkActive.DataBindings.Add("EditValue", _Supplier, "IsActive");
            txtBalance.DataBindings.Add("Text", _Supplier, "CreditAmount");

            // Binding runs synchronously; the completed task only lets Load await it.
            return Task.FromResult(0);
        }
        public bool SendClose { get; set; }
        private async void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // An invalid supplier is neither saved nor reported, and the form stays open.
                if (_Supplier.IsValid)
                {
                _RepSupplier = new Supplier_Data_Classes.SupplierData();

                    // For example, a new supplier with SupplierID 0 goes to Insert.
                    if (_Supplier.SupplierID > 0)
                        await _RepSupplier.Update(_Supplier);
                    else
                        await _RepSupplier.Insert(_Supplier);

                    SendClose = true;
                    // SendClose is set before Dispose closes the form, so the caller can read it
                    // afterwards.
                    Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void Form_AddSupplier_Load(object sender, EventArgs e)
        {
            try
            {
                // Any binding exception is swallowed, leaving the fields unbound.
                await LoadAll();
            }
            catch
            {

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SendClose = false;
            Dispose();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        private void txtSupCode_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler is shared by the editable boxes; the cast assumes a TextBox sender.
                var uc = (TextBox)sender;
                _TextFiles = new ReadWriteData();

                // The setting is read on every click, so a change takes effect without reopening.
                if ((_TextFiles.ReadBol("ActiveKeyboard")))
                {
                    using (var f2 = new Form_Keyboard())
                    {
                        f2.KeyText = uc.Text;
                        f2.ShowDialog(this);

                        // The text changes only when the keyboard reports Send; cancelling leaves
                        // it as it was.
                        if (f2.Send)
                        {

                            uc.Text = f2.SendText;
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }
}
