using Common.Products_Classes;
using DataModel.VatType_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds the VAT type in vatTypes (a description and its rate). The caller sets vatTypes, calls
    /// LoadAllBindings, and reloads its list when the dialog returns DialogResult.OK.
    /// </summary>
    public partial class Form_AddVatType : Form
    {
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddVatType()
        {
            InitializeComponent();
        }

        public VatTypeClass vatTypes { get; set; }

        public void LoadAllBindings()
        {
            txtDescription.DataBindings.Add("Text", vatTypes, "Description", true, DataSourceUpdateMode.OnPropertyChanged);
            txtVat.DataBindings.Add("Text", vatTypes, "VatPer", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private async void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // A VAT type needs a description; without one the dialog stays open.
                if (string.IsNullOrWhiteSpace(vatTypes.Description)) { return; }
                vatTypes.ID = await new VatTypeData().Insert(vatTypes);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
