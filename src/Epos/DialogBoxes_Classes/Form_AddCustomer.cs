using Common.CustomerClasses;
using DataModel.Customer_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.CustomerRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds or edits the customer in _Customer. Save raises SaveCustomer for CustomerDataEvent,
    /// which stores the customer; the form closes once the presenter reports SendPara.
    /// </summary>
    public partial class Form_AddCustomer : Form, IRepisotoryCustomerForm
    {
        CustomerDataEvent mPresenter;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddCustomer()
        {
            InitializeComponent();
        }

        public Customer _Customer { get; set; }

        public event EventHandler SaveCustomer;

        /// <summary>
        /// _Customer must be set first; run once, since a second binding to the same property throws.
        /// </summary>
        public Task LoadAll()
        {
            txtCustomerName.DataBindings.Add("Text", _Customer, "CustomerName", true, DataSourceUpdateMode.OnPropertyChanged);
            txtPhone.DataBindings.Add("Text", _Customer, "Phone", true, DataSourceUpdateMode.OnPropertyChanged);
            txtAddress.DataBindings.Add("Text", _Customer, "Address", true, DataSourceUpdateMode.OnPropertyChanged);
            txtPostCode.DataBindings.Add("Text", _Customer, "PostCode", true, DataSourceUpdateMode.OnPropertyChanged);
            txtEmail.DataBindings.Add("Text", _Customer, "Email", true, DataSourceUpdateMode.OnPropertyChanged);
            chkActivePoints.DataBindings.Add("Checked", _Customer, "ActivePoints", true, DataSourceUpdateMode.OnPropertyChanged);
            mPresenter = new CustomerDataEvent(this, _Customer);
            return Task.FromResult(0);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveCustomer?.Invoke(this, EventArgs.Empty);
            timer1.Start();
        }

        /// <summary>
        /// The presenter saves asynchronously, so its SendPara is watched until the row is stored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (mPresenter.SendPara)
            {
                timer1.Stop();
                Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer1.Stop();
            mPresenter?.RemoveEventsAddCustomer();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Shared by the text boxes: with the on-screen keyboard setting on, the text is typed there.
        /// </summary>
        private void txt_Click(object sender, EventArgs e)
        {
            try
            {
                var uc = (TextBox)sender;
                _TextFiles = new ReadWriteData();

                if (_TextFiles.ReadBol("ActiveKeyboard"))
                {
                    using (var f2 = new Form_Keyboard())
                    {
                        f2.KeyText = uc.Text;
                        f2.ShowDialog(this);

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
