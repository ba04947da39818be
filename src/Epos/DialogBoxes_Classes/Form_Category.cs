using Common.ProductCategoryClasses;
using DataModel.Color_Picker_Data_Classes;
using DataModel.ProductCategory_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.ProductCategoryRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds or edits the product category in _ProductCategory with its button positions. Save hands
    /// both to ProductCategoryEventData, which stores them and confirms; the form closes once the
    /// presenter reports SendClose.
    /// </summary>
    public partial class Form_Category : Form, IRepisotoryProductCategoryFormEvent
    {
        ProductCategoryEventData mPresenter;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_Category()
        {
            InitializeComponent();
        }

        public ProductCategory _ProductCategory { get; set; }
        public List<ProductCategoryPosition> _ProductCategoryPos { get; set; }

        public event EventHandler SaveProductCatEvent;
        public event EventHandler PrintProductCatEvent;

        private void Form_Category_Load(object sender, EventArgs e)
        {
            // OnPropertyChanged writes each edit straight into _ProductCategory, so Save sees
            // current values without the control losing focus. _ProductCategory must be set before
            // the form is shown.
            txtCategoryCode.DataBindings.Add("Text", _ProductCategory, "CategoryCode", true, DataSourceUpdateMode.OnPropertyChanged);
            txtCategory.DataBindings.Add("Text", _ProductCategory, "Category", true, DataSourceUpdateMode.OnPropertyChanged);
            chkStatus.DataBindings.Add("Checked", _ProductCategory, "Status", true, DataSourceUpdateMode.OnPropertyChanged);
            chkIsBarcode.DataBindings.Add("Checked", _ProductCategory, "IsBarcode", true, DataSourceUpdateMode.OnPropertyChanged);
            chkAlphaOrder.DataBindings.Add("Checked", _ProductCategory, "AlphaOrder", true, DataSourceUpdateMode.OnPropertyChanged);
            numWidth.DataBindings.Add("Value", _ProductCategory, "Width", true, DataSourceUpdateMode.OnPropertyChanged);
            numHeight.DataBindings.Add("Value", _ProductCategory, "Height", true, DataSourceUpdateMode.OnPropertyChanged);
            numFontSize.DataBindings.Add("Value", _ProductCategory, "FontSize", true, DataSourceUpdateMode.OnPropertyChanged);
            numBtnPerPages.DataBindings.Add("Value", _ProductCategory, "BtnPerPages", true, DataSourceUpdateMode.OnPropertyChanged);
            chkUpdateAll.DataBindings.Add("Checked", _ProductCategory, "UpdateAll", true, DataSourceUpdateMode.OnPropertyChanged);
            pnlColor.BackColor = ReadColor(_ProductCategory.Color, pnlColor.BackColor);
            pnlForeColor.BackColor = ReadColor(_ProductCategory.ForeColor, pnlForeColor.BackColor);
            dgvPosition.DataSource = _ProductCategoryPos;
            // Created last, after the bindings and grid source, so the presenter starts from the
            // loaded values. It stays null until Load runs, which is why OnFormClosed uses ?. on
            // it.
            mPresenter = new ProductCategoryEventData(this, _ProductCategory, _ProductCategoryPos);
        }

        /// <summary>
        /// Colours are stored as Color.ToString() text; anything ColorClass cannot read keeps the default.
        /// </summary>
        private static Color ReadColor(string text, Color fallback)
        {
            try
            {
                // The array is read as A, R, G, B. A short array or a component outside 0–255
                // throws, and the catch then returns the fallback.
                int[] argb = ColorClass.ConvertColo(text);
                return Color.FromArgb(argb[0], argb[1], argb[2], argb[3]);
            }
            catch
            {
                return fallback;
            }
        }

        private void pnlColor_Click(object sender, EventArgs e)
        {
            Panel pnl = (Panel)sender;
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = pnl.BackColor;
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // FromArgb drops the colour's name, so ToString gives the "Color [A=.., R=.., G=.., B=..]" form.
                    pnl.BackColor = Color.FromArgb(colorDialog.Color.ToArgb());
                    // Both swatches share this handler, so the sender decides which property is
                    // written.
                    if (pnl == pnlColor)
                    {
                        _ProductCategory.Color = pnl.BackColor.ToString();
                    }
                    else
                    {
                        _ProductCategory.ForeColor = pnl.BackColor.ToString();
                    }
                }
            }
        }

        private void dgvPosition_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event stops the grid showing its default error dialog for a bad cell
            // value.
            e.Cancel = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The timer is started after raising the event and polls SendClose every 200 ms. If
            // SendClose never becomes true, the form stays open until X is pressed.
            SaveProductCatEvent?.Invoke(this, EventArgs.Empty);
            timer1.Start();
        }

        /// <summary>
        /// The presenter saves asynchronously, so its SendClose is watched until everything is stored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (mPresenter.SendClose)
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
            // Stops any further Tick from calling Close, and detaches the presenter's event
            // handlers.
            timer1.Stop();
            mPresenter?.RemoveSetupEvents();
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

                        // The text is taken only when the keyboard reports Send. Setting Text
                        // updates the bound property through the binding.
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
