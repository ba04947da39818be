using Common.ProductsClasses;
using Common.Products_Classes;
using DataModel.Department_Data_Classes;
using DataModel.Product_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using DataModel.Supplier_Data_Classes;
using DataModel.VatType_Data_Classes;
using IRepository.ProductRepisotoryClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DataModel.DialogBoxes_Classes
{
    public partial class Form_AddProduct : Form, IRepisotoryProductFormEvents
    {
        public Form_AddProduct()
        {
            InitializeComponent();
            timer1.Tick += timerSave_Tick;
        }

        public event EventHandler SaveProductEvent;
        ProductEventData mPresenter;

        /// <summary>
        /// The product being edited. The caller's own instance is handed in, so every change made
        /// here is seen by the caller after the dialog closes.
        /// </summary>
        public ProdClass _Products { get; set; }
        public List<ProductPosition> _ProductPos { get; set; }

        ReadWriteData _TextFiles = new ReadWriteData();
        IRepisotoryProduct _RepProducts;

        private async void Form_AddProduct_Load(object sender, EventArgs e)
        {
            try
            {
                await GenericMethod();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows _Products in the boxes, then fills the supplier, department and VAT lists. Boxes
        /// that the price handlers read themselves only show the product; the rest also write back
        /// into it as they change. Runs again for a new product, so old bindings are dropped first.
        /// </summary>
        public async Task<bool> GenericMethod()
        {
            ClearBindings(this);
            _ProductBindings = new List<Binding>();

            Bind(txtProductName, "Text", "ProductName", DataSourceUpdateMode.OnPropertyChanged);
            Bind(txtBarcode, "Text", "Barcode", DataSourceUpdateMode.OnPropertyChanged);
            Bind(txtPerKg, "Text", "KgPrice", DataSourceUpdateMode.OnPropertyChanged, "N2");
            Bind(txtCaseQty, "Text", "CaseQty", DataSourceUpdateMode.OnPropertyChanged);
            // The cost, case price and margin boxes keep the plain number, since the price handlers
            // take "" or "0" there as no value.
            Bind(txtCostPrice, "Text", "Cost", DataSourceUpdateMode.Never);
            Bind(txtCostPriceExc, "Text", "CostPriceExcl", DataSourceUpdateMode.Never);
            Bind(txtCasePriceEx, "Text", "CasePriceExc", DataSourceUpdateMode.Never);
            Bind(txtMargin, "Text", "Margin", DataSourceUpdateMode.Never);
            Bind(txtRetail, "Text", "Retail", DataSourceUpdateMode.Never, "N2");
            Bind(txtRetailE, "Text", "RetailEx", DataSourceUpdateMode.Never, "N2");
            Bind(txtVatAmt, "Text", "VatAmt", DataSourceUpdateMode.Never, "N2");
            Bind(txtProfit, "Text", "ProfitMargin", DataSourceUpdateMode.Never, "N2");
            Bind(txtStock, "Text", "Stock", DataSourceUpdateMode.Never);
            Bind(chkAge, "Checked", "AgeRes", DataSourceUpdateMode.Never);
            Bind(chkLabel, "Checked", "PrintLabel", DataSourceUpdateMode.Never);
            Bind(chkViewText, "Checked", "ViewOnlyText", DataSourceUpdateMode.Never);
            Bind(cmbSupplier, "EditValue", "SupplierID", DataSourceUpdateMode.OnPropertyChanged);
            Bind(cmbDep, "EditValue", "DID", DataSourceUpdateMode.OnPropertyChanged);
            Bind(cmbVatTypes, "SelectedValue", "VatTypeID", DataSourceUpdateMode.OnPropertyChanged);
            Bind(trackWidth, "Value", "Width", DataSourceUpdateMode.OnPropertyChanged);
            Bind(trackHeight, "Value", "Height", DataSourceUpdateMode.OnPropertyChanged);
            Bind(trackFont, "Value", "FontSize", DataSourceUpdateMode.OnPropertyChanged);
            Bind(lblWidth, "Text", "Width", DataSourceUpdateMode.Never);
            Bind(lblHeight, "Text", "Height", DataSourceUpdateMode.Never);
            Bind(lblFont, "Text", "FontSize", DataSourceUpdateMode.Never);

            // Simple bindings under Mono do not follow PropertyChanged, so the boxes that only show
            // a property are read again whenever the product reports a change to it.
            _Products.PropertyChanged -= _Products_PropertyChanged;
            _Products.PropertyChanged += _Products_PropertyChanged;

            // The rate box is copied into the product only by button7, so it is filled once here.
            txtVat.Text = _Products.Vat.ToString("N2");
            txtAge.Enabled = _Products.AgeRes;
            dgvPosition.DataSource = _ProductPos;

            button4.Product_Name = txtProductName.Text;
            button4.Product_Price = _Products.KgPrice > 0 ? txtPerKg.Text : txtRetail.Text;

            await LoadSupplier();
            await LoadDepartment();
            await LoadAllVatTypes();
            return true;
        }

        private List<Binding> _ProductBindings = new List<Binding>();

        private void Bind(Control control, string property, string member, DataSourceUpdateMode mode, string format = null)
        {
            _ProductBindings.Add(control.DataBindings.Add(property, _Products, member, true, mode, null, format));
        }

        private void _Products_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != _Products)
            {
                return;
            }
            foreach (Binding binding in _ProductBindings)
            {
                if (binding.DataSourceUpdateMode == DataSourceUpdateMode.Never && binding.BindingMemberInfo.BindingField == e.PropertyName)
                {
                    binding.ReadValue();
                }
            }
        }

        private static void ClearBindings(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                control.DataBindings.Clear();
                ClearBindings(control);
            }
        }

        /// <summary>
        /// Reloads the supplier list and selects the product's supplier again. Without a database
        /// the list stays as it was.
        /// </summary>
        public async Task LoadSupplier()
        {
            try
            {
                // Filling the list selects its first row, so the product's own choice is kept first.
                var sid = _Products.SupplierID;
                cmbSupplier.Properties.DataSource = (await new SupplierData().GetAll()).ToList();
                cmbSupplier.EditValue = sid;
            }
            catch
            {

            }
        }

        public async Task LoadDepartment()
        {
            try
            {
                var did = _Products.DID;
                cmbDep.Properties.DataSource = (await new DepartmentData().GetAllDepartment()).ToList();
                cmbDep.EditValue = did;
            }
            catch
            {

            }
        }

        public async Task LoadAllVatTypes()
        {
            try
            {
                var vid = _Products.VatTypeID;
                cmbVatTypes.DataSource = (await new VatTypeData().GetAllVatTypes()).ToList();
                cmbVatTypes.SelectedValue = vid;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows a name and a total on the customer pole display, a 20 by 2 character display on
        /// the serial port named by the "PolePort" setting. "NA" (the default) means the till has
        /// no display, so nothing is sent.
        /// </summary>
        public async Task SendDisplay_Total(string _Name, string _Total)
        {
            _TextFiles = new ReadWriteData();
            string port = _TextFiles.Read("PolePort", "Pole");
            if (port == "NA" || port == string.Empty)
            {
                return;
            }

            string top = _Name.Length > 20 ? _Name.Substring(0, 20) : _Name.PadRight(20);
            string bottom = _Total.Length > 20 ? _Total.Substring(0, 20) : _Total.PadLeft(20);
            // 0x0C clears the display and puts the cursor at the start of the top line.
            byte[] data = Encoding.ASCII.GetBytes("\x0C" + top + bottom);

            using (SerialPort pole = new SerialPort(port, 9600, Parity.None, 8, StopBits.One))
            {
                pole.Open();
                await pole.BaseStream.WriteAsync(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Puts the colour picked on conColor into the panel that opened it; chkActiveColor then
        /// carries the panels' colours to the preview button.
        /// </summary>
        private void conColor_ColorSelected(object sender, EventArgs e)
        {
            if (conColor.ControlName == "PrdNameFore")
            {
                pnlPrdNameCol.BackColor = conColor.SelectedColor;
            }
            else if (conColor.ControlName == "PrdPrFore")
            {
                pnlPrdPrCol.BackColor = conColor.SelectedColor;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Save hands the product shown to ProductEventData, which inserts it (ProductID 0) or
        /// updates it; the dialog closes once the presenter reports SendClose.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            mPresenter?.RemoveFormEvents();
            mPresenter = new ProductEventData(this, null, _Products as Product, _ProductPos, null);
            SaveProductEvent?.Invoke(this, EventArgs.Empty);
            timer1.Start();
        }

        private void timerSave_Tick(object sender, EventArgs e)
        {
            if (mPresenter != null && mPresenter.SendClose)
            {
                timer1.Stop();
                Close();
            }
        }
    }
}
