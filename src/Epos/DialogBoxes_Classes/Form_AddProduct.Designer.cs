namespace DataModel.DialogBoxes_Classes
{
    partial class Form_AddProduct
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        private Panel panel1;
        private Panel panel2;
        private Button button1;
        private Label label1;
        private Panel pnlTabs;
        private Button btn9;
        private Button button13;
        private Button button14;
        private Button button15;
        private Button button17;
        private Button button18;
        private Button btnSizes;
        private Panel pnlMove;
        private TabControl tabControl1;
        private TabPage tabProduct;
        private TabPage tabProductDetail;
        private TabPage tabOther;
        private TabPage tabBookDetail;
        private TabPage tabSubCategory;
        private TabPage tabBtnSettings;
        private TabPage tabPositions;
        private TabPage tabSizes;
        private Label label2;
        private TextBox txtProductName;
        private Label label3;
        private TextBox txtBarcode;
        private Button button8;
        private Label label4;
        private DevExpress.XtraEditors.LookUpEdit cmbSupplier;
        private Button btnAddSupplier;
        private Label label5;
        private DevExpress.XtraEditors.LookUpEdit cmbDep;
        private Button btnAddDepartment;
        private Label label6;
        private ComboBox cmbVatTypes;
        private Button btnVatType;
        private Label label7;
        private TextBox txtVat;
        private Button button7;
        private Label label8;
        private TextBox txtCostPrice;
        private Label label9;
        private TextBox txtCostPriceExc;
        private Label label10;
        private TextBox txtMargin;
        private Button button6;
        private Label label11;
        private TextBox txtRetail;
        private Label label12;
        private TextBox txtRetailE;
        private Button button11;
        private Label label13;
        private TextBox txtVatAmt;
        private Label label14;
        private TextBox txtProfit;
        private Label label15;
        private TextBox txtPerKg;
        private Label label16;
        private TextBox txtCaseQty;
        private Label label17;
        private TextBox txtCasePriceEx;
        private Label label18;
        private TextBox txtCasePriceInc;
        private Button btncheck;
        private Button button10;
        private DevExpress.XtraEditors.CheckEdit chkAge;
        private TextBox txtAge;
        private CheckBox chkLabel;
        private CheckBox chkViewText;
        private Label label20;
        private TextBox txtStock;
        private Label label21;
        private TextBox txtAddStock;
        private Label label22;
        private TextBox txtWarningStock;
        private Label label23;
        private TextBox txtBar2Stock;
        private Label label24;
        private TextBox txtBar3Stock;
        private Label label25;
        private TextBox txtBar4Stock;
        private Button btnOffers;
        private Button btnOrderList;
        private DevExpress.XtraEditors.CheckEdit chkEnableSubCategory;
        private Label label26;
        private ComboBox cmbProductSizes;
        private Label label27;
        private ComboBox cmbSubCategory;
        private CheckBox chkSubUpdateAll;
        private CheckBox chkChargeAble;
        private DataModel.Usercontrols_Classes.ProductButton button4;
        private DevExpress.XtraEditors.CheckEdit chkActiveColor;
        private Label label28;
        private Panel pnlPrdCol;
        private Label label29;
        private Panel pnlPrdNameCol;
        private Label label30;
        private Panel pnlPrdPrCol;
        private DevExpress.XtraEditors.CheckEdit chkActiveSize;
        private CheckBox chkAlphaOrder;
        private DataGridView dgvPosition;
        private Panel panel3;
        private Label label31;
        private HScrollBar trackWidth;
        private Label lblWidth;
        private Label label32;
        private HScrollBar trackHeight;
        private Label lblHeight;
        private Label label33;
        private HScrollBar trackFont;
        private Label lblFont;
        private Button button9;
        private Button btnSave;
        private DataModel.Usercontrols_Classes.ColorPicker conColor;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AddProduct));
            panel1 = new Panel();
            panel2 = new Panel();
            button1 = new Button();
            label1 = new Label();
            pnlTabs = new Panel();
            btn9 = new Button();
            button13 = new Button();
            button14 = new Button();
            button15 = new Button();
            button17 = new Button();
            button18 = new Button();
            btnSizes = new Button();
            pnlMove = new Panel();
            tabControl1 = new TabControl();
            tabProduct = new TabPage();
            tabProductDetail = new TabPage();
            tabOther = new TabPage();
            tabBookDetail = new TabPage();
            tabSubCategory = new TabPage();
            tabBtnSettings = new TabPage();
            tabPositions = new TabPage();
            tabSizes = new TabPage();
            label2 = new Label();
            txtProductName = new TextBox();
            label3 = new Label();
            txtBarcode = new TextBox();
            button8 = new Button();
            label4 = new Label();
            cmbSupplier = new DevExpress.XtraEditors.LookUpEdit();
            btnAddSupplier = new Button();
            label5 = new Label();
            cmbDep = new DevExpress.XtraEditors.LookUpEdit();
            btnAddDepartment = new Button();
            label6 = new Label();
            cmbVatTypes = new ComboBox();
            btnVatType = new Button();
            label7 = new Label();
            txtVat = new TextBox();
            button7 = new Button();
            label8 = new Label();
            txtCostPrice = new TextBox();
            label9 = new Label();
            txtCostPriceExc = new TextBox();
            label10 = new Label();
            txtMargin = new TextBox();
            button6 = new Button();
            label11 = new Label();
            txtRetail = new TextBox();
            label12 = new Label();
            txtRetailE = new TextBox();
            button11 = new Button();
            label13 = new Label();
            txtVatAmt = new TextBox();
            label14 = new Label();
            txtProfit = new TextBox();
            label15 = new Label();
            txtPerKg = new TextBox();
            label16 = new Label();
            txtCaseQty = new TextBox();
            label17 = new Label();
            txtCasePriceEx = new TextBox();
            label18 = new Label();
            txtCasePriceInc = new TextBox();
            btncheck = new Button();
            button10 = new Button();
            chkAge = new DevExpress.XtraEditors.CheckEdit();
            txtAge = new TextBox();
            chkLabel = new CheckBox();
            chkViewText = new CheckBox();
            label20 = new Label();
            txtStock = new TextBox();
            label21 = new Label();
            txtAddStock = new TextBox();
            label22 = new Label();
            txtWarningStock = new TextBox();
            label23 = new Label();
            txtBar2Stock = new TextBox();
            label24 = new Label();
            txtBar3Stock = new TextBox();
            label25 = new Label();
            txtBar4Stock = new TextBox();
            btnOffers = new Button();
            btnOrderList = new Button();
            chkEnableSubCategory = new DevExpress.XtraEditors.CheckEdit();
            label26 = new Label();
            cmbProductSizes = new ComboBox();
            label27 = new Label();
            cmbSubCategory = new ComboBox();
            chkSubUpdateAll = new CheckBox();
            chkChargeAble = new CheckBox();
            button4 = new DataModel.Usercontrols_Classes.ProductButton();
            chkActiveColor = new DevExpress.XtraEditors.CheckEdit();
            label28 = new Label();
            pnlPrdCol = new Panel();
            label29 = new Label();
            pnlPrdNameCol = new Panel();
            label30 = new Label();
            pnlPrdPrCol = new Panel();
            chkActiveSize = new DevExpress.XtraEditors.CheckEdit();
            chkAlphaOrder = new CheckBox();
            dgvPosition = new DataGridView();
            panel3 = new Panel();
            label31 = new Label();
            trackWidth = new HScrollBar();
            lblWidth = new Label();
            label32 = new Label();
            trackHeight = new HScrollBar();
            lblHeight = new Label();
            label33 = new Label();
            trackFont = new HScrollBar();
            lblFont = new Label();
            button9 = new Button();
            btnSave = new Button();
            conColor = new DataModel.Usercontrols_Classes.ColorPicker();
            timer1 = new System.Windows.Forms.Timer(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            pnlTabs.SuspendLayout();
            tabControl1.SuspendLayout();
            tabProduct.SuspendLayout();
            tabProductDetail.SuspendLayout();
            tabOther.SuspendLayout();
            tabSubCategory.SuspendLayout();
            tabBtnSettings.SuspendLayout();
            tabPositions.SuspendLayout();
            tabSizes.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbSupplier.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbDep.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkAge.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkEnableSubCategory.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkActiveColor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkActiveSize.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvPosition).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(conColor);
            panel1.Controls.Add(tabControl1);
            panel1.Controls.Add(pnlTabs);
            panel1.Controls.Add(button9);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(panel2);
            panel1.Location = new Point(4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(892, 654);
            panel1.TabIndex = 4;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(24, 65, 95);
            panel2.Controls.Add(button1);
            panel2.Controls.Add(label1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(892, 50);
            panel2.TabIndex = 0;
            // 
            // button1
            // 
            button1.Dock = DockStyle.Right;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.Location = new Point(796, 0);
            button1.Name = "button1";
            button1.Size = new Size(96, 50);
            button1.TabIndex = 2000;
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 20.25F);
            label1.ForeColor = Color.White;
            label1.Location = new Point(2, 5);
            label1.Name = "label1";
            label1.Size = new Size(110, 37);
            label1.TabIndex = 0;
            label1.Text = "Product";
            // 
            // pnlTabs
            // 
            pnlTabs.Controls.Add(pnlMove);
            pnlTabs.Controls.Add(btn9);
            pnlTabs.Controls.Add(button13);
            pnlTabs.Controls.Add(button14);
            pnlTabs.Controls.Add(button15);
            pnlTabs.Controls.Add(button17);
            pnlTabs.Controls.Add(button18);
            pnlTabs.Controls.Add(btnSizes);
            pnlTabs.Location = new Point(0, 52);
            pnlTabs.Name = "pnlTabs";
            pnlTabs.Size = new Size(892, 54);
            pnlTabs.TabIndex = 1;
            // 
            // btn9
            // 
            btn9.BackColor = Color.FromArgb(1, 175, 166);
            btn9.FlatStyle = FlatStyle.Flat;
            btn9.ForeColor = Color.White;
            btn9.Location = new Point(4, 0);
            btn9.Name = "btn9";
            btn9.Size = new Size(124, 43);
            btn9.TabIndex = 0;
            btn9.Text = "Prices";
            btn9.UseVisualStyleBackColor = false;
            btn9.Click += btn9_Click;
            // 
            // button13
            // 
            button13.BackColor = Color.FromArgb(1, 175, 166);
            button13.FlatStyle = FlatStyle.Flat;
            button13.ForeColor = Color.White;
            button13.Location = new Point(130, 0);
            button13.Name = "button13";
            button13.Size = new Size(124, 48);
            button13.TabIndex = 1;
            button13.Text = "Other";
            button13.UseVisualStyleBackColor = false;
            button13.Click += button13_Click;
            // 
            // button14
            // 
            button14.BackColor = Color.FromArgb(1, 175, 166);
            button14.FlatStyle = FlatStyle.Flat;
            button14.ForeColor = Color.White;
            button14.Location = new Point(256, 0);
            button14.Name = "button14";
            button14.Size = new Size(124, 48);
            button14.TabIndex = 2;
            button14.Text = "Stock";
            button14.UseVisualStyleBackColor = false;
            button14.Click += button14_Click;
            // 
            // button15
            // 
            button15.BackColor = Color.FromArgb(1, 175, 166);
            button15.FlatStyle = FlatStyle.Flat;
            button15.ForeColor = Color.White;
            button15.Location = new Point(382, 0);
            button15.Name = "button15";
            button15.Size = new Size(124, 48);
            button15.TabIndex = 3;
            button15.Text = "Sub Category";
            button15.UseVisualStyleBackColor = false;
            button15.Click += button15_Click;
            // 
            // button17
            // 
            button17.BackColor = Color.FromArgb(1, 175, 166);
            button17.FlatStyle = FlatStyle.Flat;
            button17.ForeColor = Color.White;
            button17.Location = new Point(508, 0);
            button17.Name = "button17";
            button17.Size = new Size(124, 48);
            button17.TabIndex = 4;
            button17.Text = "Button";
            button17.UseVisualStyleBackColor = false;
            button17.Click += button17_Click;
            // 
            // button18
            // 
            button18.BackColor = Color.FromArgb(1, 175, 166);
            button18.FlatStyle = FlatStyle.Flat;
            button18.ForeColor = Color.White;
            button18.Location = new Point(634, 0);
            button18.Name = "button18";
            button18.Size = new Size(124, 48);
            button18.TabIndex = 5;
            button18.Text = "Positions";
            button18.UseVisualStyleBackColor = false;
            button18.Click += button18_Click;
            // 
            // btnSizes
            // 
            btnSizes.BackColor = Color.FromArgb(1, 175, 166);
            btnSizes.FlatStyle = FlatStyle.Flat;
            btnSizes.ForeColor = Color.White;
            btnSizes.Location = new Point(760, 0);
            btnSizes.Name = "btnSizes";
            btnSizes.Size = new Size(124, 48);
            btnSizes.TabIndex = 6;
            btnSizes.Text = "Sizes";
            btnSizes.UseVisualStyleBackColor = false;
            btnSizes.Click += btnSizes_Click;
            // 
            // pnlMove
            // 
            pnlMove.BackColor = Color.FromArgb(24, 65, 95);
            pnlMove.Location = new Point(4, 48);
            pnlMove.Name = "pnlMove";
            pnlMove.Size = new Size(124, 5);
            pnlMove.TabIndex = 7;
            pnlMove.Tag = "btn9";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabProduct);
            tabControl1.Controls.Add(tabProductDetail);
            tabControl1.Controls.Add(tabOther);
            tabControl1.Controls.Add(tabBookDetail);
            tabControl1.Controls.Add(tabSubCategory);
            tabControl1.Controls.Add(tabBtnSettings);
            tabControl1.Controls.Add(tabPositions);
            tabControl1.Controls.Add(tabSizes);
            tabControl1.Location = new Point(4, 108);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(884, 478);
            tabControl1.TabIndex = 2;
            // 
            // tabProduct
            // 
            tabProduct.Controls.Add(label2);
            tabProduct.Controls.Add(txtProductName);
            tabProduct.Controls.Add(label3);
            tabProduct.Controls.Add(txtBarcode);
            tabProduct.Controls.Add(button8);
            tabProduct.Controls.Add(label4);
            tabProduct.Controls.Add(cmbSupplier);
            tabProduct.Controls.Add(btnAddSupplier);
            tabProduct.Controls.Add(label5);
            tabProduct.Controls.Add(cmbDep);
            tabProduct.Controls.Add(btnAddDepartment);
            tabProduct.Controls.Add(label6);
            tabProduct.Controls.Add(cmbVatTypes);
            tabProduct.Controls.Add(btnVatType);
            tabProduct.Controls.Add(label7);
            tabProduct.Controls.Add(txtVat);
            tabProduct.Controls.Add(button7);
            tabProduct.Location = new Point(4, 30);
            tabProduct.Name = "tabProduct";
            tabProduct.Size = new Size(876, 444);
            tabProduct.TabIndex = 0;
            tabProduct.Text = "Product";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 23);
            label2.Name = "label2";
            label2.Size = new Size(115, 21);
            label2.TabIndex = 0;
            label2.Text = "Product Name:";
            // 
            // txtProductName
            // 
            txtProductName.Location = new Point(200, 20);
            txtProductName.Name = "txtProductName";
            txtProductName.Size = new Size(400, 29);
            txtProductName.TabIndex = 1;
            txtProductName.Click += txtProductName_Click;
            txtProductName.Leave += txtProductName_Leave;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(20, 63);
            label3.Name = "label3";
            label3.Size = new Size(72, 21);
            label3.TabIndex = 2;
            label3.Text = "Barcode:";
            // 
            // txtBarcode
            // 
            txtBarcode.Location = new Point(200, 60);
            txtBarcode.Name = "txtBarcode";
            txtBarcode.Size = new Size(300, 29);
            txtBarcode.TabIndex = 3;
            txtBarcode.Click += txtProductName_Click;
            // 
            // button8
            // 
            button8.Location = new Point(510, 58);
            button8.Name = "button8";
            button8.Size = new Size(90, 33);
            button8.TabIndex = 4;
            button8.Text = "Random";
            button8.UseVisualStyleBackColor = true;
            button8.Click += button8_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(20, 103);
            label4.Name = "label4";
            label4.Size = new Size(71, 21);
            label4.TabIndex = 5;
            label4.Text = "Supplier:";
            // 
            // cmbSupplier
            // 
            cmbSupplier.Location = new Point(200, 100);
            cmbSupplier.Name = "cmbSupplier";
            cmbSupplier.Properties.DisplayMember = "SupplierName";
            cmbSupplier.Properties.NullText = "";
            cmbSupplier.Properties.ValueMember = "SupplierID";
            cmbSupplier.Size = new Size(300, 29);
            cmbSupplier.TabIndex = 6;
            // 
            // btnAddSupplier
            // 
            btnAddSupplier.Location = new Point(510, 98);
            btnAddSupplier.Name = "btnAddSupplier";
            btnAddSupplier.Size = new Size(90, 33);
            btnAddSupplier.TabIndex = 7;
            btnAddSupplier.Text = "Add";
            btnAddSupplier.UseVisualStyleBackColor = true;
            btnAddSupplier.Click += btnAddSupplier_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(20, 143);
            label5.Name = "label5";
            label5.Size = new Size(96, 21);
            label5.TabIndex = 8;
            label5.Text = "Department:";
            // 
            // cmbDep
            // 
            cmbDep.Location = new Point(200, 140);
            cmbDep.Name = "cmbDep";
            cmbDep.Properties.DisplayMember = "Department";
            cmbDep.Properties.NullText = "";
            cmbDep.Properties.ValueMember = "ID";
            cmbDep.Size = new Size(300, 29);
            cmbDep.TabIndex = 9;
            // 
            // btnAddDepartment
            // 
            btnAddDepartment.Location = new Point(510, 138);
            btnAddDepartment.Name = "btnAddDepartment";
            btnAddDepartment.Size = new Size(90, 33);
            btnAddDepartment.TabIndex = 10;
            btnAddDepartment.Text = "Add";
            btnAddDepartment.UseVisualStyleBackColor = true;
            btnAddDepartment.Click += btnAddDepartment_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(20, 183);
            label6.Name = "label6";
            label6.Size = new Size(76, 21);
            label6.TabIndex = 11;
            label6.Text = "VAT Type:";
            // 
            // cmbVatTypes
            // 
            cmbVatTypes.DisplayMember = "Description";
            cmbVatTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVatTypes.Location = new Point(200, 180);
            cmbVatTypes.Name = "cmbVatTypes";
            cmbVatTypes.Size = new Size(300, 29);
            cmbVatTypes.TabIndex = 12;
            cmbVatTypes.ValueMember = "ID";
            cmbVatTypes.SelectedIndexChanged += cmbVatTypes_SelectedIndexChanged;
            cmbVatTypes.SelectedValueChanged += cmbVatTypes_EditValueChanged;
            // 
            // btnVatType
            // 
            btnVatType.Location = new Point(510, 178);
            btnVatType.Name = "btnVatType";
            btnVatType.Size = new Size(90, 33);
            btnVatType.TabIndex = 13;
            btnVatType.Text = "Add";
            btnVatType.UseVisualStyleBackColor = true;
            btnVatType.Click += btnVatType_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(20, 223);
            label7.Name = "label7";
            label7.Size = new Size(56, 21);
            label7.TabIndex = 14;
            label7.Text = "VAT %:";
            // 
            // txtVat
            // 
            txtVat.Location = new Point(200, 220);
            txtVat.Name = "txtVat";
            txtVat.Size = new Size(150, 29);
            txtVat.TabIndex = 15;
            txtVat.Click += txtToken_Click;
            txtVat.Leave += txtVat_Leave;
            // 
            // button7
            // 
            button7.Location = new Point(360, 218);
            button7.Name = "button7";
            button7.Size = new Size(140, 33);
            button7.TabIndex = 16;
            button7.Text = "Set VAT";
            button7.UseVisualStyleBackColor = true;
            button7.Click += button7_Click;
            // 
            // tabProductDetail
            // 
            tabProductDetail.Controls.Add(label8);
            tabProductDetail.Controls.Add(txtCostPrice);
            tabProductDetail.Controls.Add(label9);
            tabProductDetail.Controls.Add(txtCostPriceExc);
            tabProductDetail.Controls.Add(label10);
            tabProductDetail.Controls.Add(txtMargin);
            tabProductDetail.Controls.Add(button6);
            tabProductDetail.Controls.Add(label11);
            tabProductDetail.Controls.Add(txtRetail);
            tabProductDetail.Controls.Add(label12);
            tabProductDetail.Controls.Add(txtRetailE);
            tabProductDetail.Controls.Add(button11);
            tabProductDetail.Controls.Add(label13);
            tabProductDetail.Controls.Add(txtVatAmt);
            tabProductDetail.Controls.Add(label14);
            tabProductDetail.Controls.Add(txtProfit);
            tabProductDetail.Controls.Add(label15);
            tabProductDetail.Controls.Add(txtPerKg);
            tabProductDetail.Controls.Add(label16);
            tabProductDetail.Controls.Add(txtCaseQty);
            tabProductDetail.Controls.Add(label17);
            tabProductDetail.Controls.Add(txtCasePriceEx);
            tabProductDetail.Controls.Add(label18);
            tabProductDetail.Controls.Add(txtCasePriceInc);
            tabProductDetail.Controls.Add(btncheck);
            tabProductDetail.Controls.Add(button10);
            tabProductDetail.Location = new Point(4, 30);
            tabProductDetail.Name = "tabProductDetail";
            tabProductDetail.Size = new Size(876, 444);
            tabProductDetail.TabIndex = 1;
            tabProductDetail.Text = "Prices";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(20, 23);
            label8.Name = "label8";
            label8.Size = new Size(120, 21);
            label8.TabIndex = 0;
            label8.Text = "Cost (inc VAT):";
            // 
            // txtCostPrice
            // 
            txtCostPrice.Location = new Point(200, 20);
            txtCostPrice.Name = "txtCostPrice";
            txtCostPrice.Size = new Size(150, 29);
            txtCostPrice.TabIndex = 1;
            txtCostPrice.Click += txtToken_Click;
            txtCostPrice.TextChanged += txtCostPrice_TextChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(20, 63);
            label9.Name = "label9";
            label9.Size = new Size(116, 21);
            label9.TabIndex = 2;
            label9.Text = "Cost (ex VAT):";
            // 
            // txtCostPriceExc
            // 
            txtCostPriceExc.Location = new Point(200, 60);
            txtCostPriceExc.Name = "txtCostPriceExc";
            txtCostPriceExc.Size = new Size(150, 29);
            txtCostPriceExc.TabIndex = 3;
            txtCostPriceExc.Click += txtToken_Click;
            txtCostPriceExc.TextChanged += txtCostPriceExc_TextChanged;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(20, 103);
            label10.Name = "label10";
            label10.Size = new Size(79, 21);
            label10.TabIndex = 4;
            label10.Text = "Margin %:";
            // 
            // txtMargin
            // 
            txtMargin.Location = new Point(200, 100);
            txtMargin.Name = "txtMargin";
            txtMargin.Size = new Size(150, 29);
            txtMargin.TabIndex = 5;
            txtMargin.Click += txtToken_Click;
            // 
            // button6
            // 
            button6.Location = new Point(360, 98);
            button6.Name = "button6";
            button6.Size = new Size(140, 33);
            button6.TabIndex = 6;
            button6.Text = "Calculate";
            button6.UseVisualStyleBackColor = true;
            button6.Click += button6_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(20, 143);
            label11.Name = "label11";
            label11.Size = new Size(54, 21);
            label11.TabIndex = 7;
            label11.Text = "Retail:";
            // 
            // txtRetail
            // 
            txtRetail.Location = new Point(200, 140);
            txtRetail.Name = "txtRetail";
            txtRetail.Size = new Size(150, 29);
            txtRetail.TabIndex = 8;
            txtRetail.Click += txtToken_Click;
            txtRetail.TextChanged += txtRetail_TextChanged;
            txtRetail.Leave += txtRetail_Leave;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(20, 183);
            label12.Name = "label12";
            label12.Size = new Size(117, 21);
            label12.TabIndex = 9;
            label12.Text = "Retail (ex VAT):";
            // 
            // txtRetailE
            // 
            txtRetailE.Location = new Point(200, 180);
            txtRetailE.Name = "txtRetailE";
            txtRetailE.Size = new Size(150, 29);
            txtRetailE.TabIndex = 10;
            txtRetailE.Click += txtToken_Click;
            txtRetailE.Leave += txtRetailE_Leave;
            // 
            // button11
            // 
            button11.Location = new Point(360, 178);
            button11.Name = "button11";
            button11.Size = new Size(140, 33);
            button11.TabIndex = 11;
            button11.Text = "Profit";
            button11.UseVisualStyleBackColor = true;
            button11.Click += button11_Click;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(20, 223);
            label13.Name = "label13";
            label13.Size = new Size(96, 21);
            label13.TabIndex = 12;
            label13.Text = "VAT Amount:";
            // 
            // txtVatAmt
            // 
            txtVatAmt.Location = new Point(200, 220);
            txtVatAmt.Name = "txtVatAmt";
            txtVatAmt.ReadOnly = true;
            txtVatAmt.Size = new Size(150, 29);
            txtVatAmt.TabIndex = 13;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(20, 263);
            label14.Name = "label14";
            label14.Size = new Size(52, 21);
            label14.TabIndex = 14;
            label14.Text = "Profit:";
            // 
            // txtProfit
            // 
            txtProfit.Location = new Point(200, 260);
            txtProfit.Name = "txtProfit";
            txtProfit.ReadOnly = true;
            txtProfit.Size = new Size(150, 29);
            txtProfit.TabIndex = 15;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(20, 303);
            label15.Name = "label15";
            label15.Size = new Size(102, 21);
            label15.TabIndex = 16;
            label15.Text = "Price per Kg:";
            // 
            // txtPerKg
            // 
            txtPerKg.Location = new Point(200, 300);
            txtPerKg.Name = "txtPerKg";
            txtPerKg.Size = new Size(150, 29);
            txtPerKg.TabIndex = 17;
            txtPerKg.Click += txtToken_Click;
            txtPerKg.Leave += txtPerKg_Leave;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(520, 23);
            label16.Name = "label16";
            label16.Size = new Size(74, 21);
            label16.TabIndex = 18;
            label16.Text = "Case Qty:";
            // 
            // txtCaseQty
            // 
            txtCaseQty.Location = new Point(700, 20);
            txtCaseQty.Name = "txtCaseQty";
            txtCaseQty.Size = new Size(150, 29);
            txtCaseQty.TabIndex = 19;
            txtCaseQty.Click += txtToken_Click;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(520, 63);
            label17.Name = "label17";
            label17.Size = new Size(160, 21);
            label17.TabIndex = 20;
            label17.Text = "Case Price (ex VAT):";
            // 
            // txtCasePriceEx
            // 
            txtCasePriceEx.Location = new Point(700, 60);
            txtCasePriceEx.Name = "txtCasePriceEx";
            txtCasePriceEx.Size = new Size(150, 29);
            txtCasePriceEx.TabIndex = 21;
            txtCasePriceEx.Click += txtToken_Click;
            txtCasePriceEx.Leave += txtCasePriceEx_Leave;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(520, 103);
            label18.Name = "label18";
            label18.Size = new Size(164, 21);
            label18.TabIndex = 22;
            label18.Text = "Case Price (inc VAT):";
            // 
            // txtCasePriceInc
            // 
            txtCasePriceInc.Location = new Point(700, 100);
            txtCasePriceInc.Name = "txtCasePriceInc";
            txtCasePriceInc.Size = new Size(150, 29);
            txtCasePriceInc.TabIndex = 23;
            txtCasePriceInc.Click += txtToken_Click;
            txtCasePriceInc.Leave += txtCasePriceInc_Leave;
            // 
            // btncheck
            // 
            btncheck.Location = new Point(700, 138);
            btncheck.Name = "btncheck";
            btncheck.Size = new Size(150, 33);
            btncheck.TabIndex = 24;
            btncheck.Text = "Cost from Case";
            btncheck.UseVisualStyleBackColor = true;
            btncheck.Click += btncheck_Click;
            // 
            // button10
            // 
            button10.Location = new Point(700, 298);
            button10.Name = "button10";
            button10.Size = new Size(150, 33);
            button10.TabIndex = 25;
            button10.Text = "Show on Display";
            button10.UseVisualStyleBackColor = true;
            button10.Click += button10_Click;
            // 
            // tabOther
            // 
            tabOther.Controls.Add(chkAge);
            tabOther.Controls.Add(txtAge);
            tabOther.Controls.Add(chkLabel);
            tabOther.Controls.Add(chkViewText);
            tabOther.Controls.Add(btnOffers);
            tabOther.Controls.Add(btnOrderList);
            tabOther.Location = new Point(4, 30);
            tabOther.Name = "tabOther";
            tabOther.Size = new Size(876, 444);
            tabOther.TabIndex = 2;
            tabOther.Text = "Other";
            // 
            // chkAge
            // 
            chkAge.Location = new Point(20, 20);
            chkAge.Name = "chkAge";
            chkAge.Properties.Appearance.Font = new Font("Segoe UI", 12F);
            chkAge.Properties.Appearance.Options.UseFont = true;
            chkAge.Properties.Caption = "Age Restricted";
            chkAge.Size = new Size(170, 30);
            chkAge.TabIndex = 0;
            chkAge.CheckedChanged += chkAge_CheckedChanged;
            chkAge.EditValueChanged += chkAge_EditValueChanged;
            // 
            // txtAge
            // 
            txtAge.Enabled = false;
            txtAge.Location = new Point(200, 20);
            txtAge.Name = "txtAge";
            txtAge.Size = new Size(150, 29);
            txtAge.TabIndex = 1;
            txtAge.Click += txtToken_Click;
            // 
            // chkLabel
            // 
            chkLabel.AutoSize = true;
            chkLabel.Location = new Point(20, 60);
            chkLabel.Name = "chkLabel";
            chkLabel.Size = new Size(103, 25);
            chkLabel.TabIndex = 2;
            chkLabel.Text = "Print Label";
            chkLabel.UseVisualStyleBackColor = true;
            chkLabel.CheckedChanged += chkLabel_CheckedChanged;
            // 
            // chkViewText
            // 
            chkViewText.AutoSize = true;
            chkViewText.Location = new Point(20, 100);
            chkViewText.Name = "chkViewText";
            chkViewText.Size = new Size(175, 25);
            chkViewText.TabIndex = 3;
            chkViewText.Text = "Show Name Only";
            chkViewText.UseVisualStyleBackColor = true;
            chkViewText.CheckedChanged += chkViewText_CheckedChanged;
            // 
            // btnOffers
            // 
            btnOffers.Location = new Point(20, 150);
            btnOffers.Name = "btnOffers";
            btnOffers.Size = new Size(150, 40);
            btnOffers.TabIndex = 4;
            btnOffers.Text = "Offers";
            btnOffers.UseVisualStyleBackColor = true;
            btnOffers.Click += button11_Click_1;
            // 
            // btnOrderList
            // 
            btnOrderList.Location = new Point(180, 150);
            btnOrderList.Name = "btnOrderList";
            btnOrderList.Size = new Size(150, 40);
            btnOrderList.TabIndex = 5;
            btnOrderList.Text = "Order List";
            btnOrderList.UseVisualStyleBackColor = true;
            btnOrderList.Click += btnOrderList_Click;
            // 
            // tabBookDetail
            // 
            tabBookDetail.Controls.Add(label20);
            tabBookDetail.Controls.Add(txtStock);
            tabBookDetail.Controls.Add(label21);
            tabBookDetail.Controls.Add(txtAddStock);
            tabBookDetail.Controls.Add(label22);
            tabBookDetail.Controls.Add(txtWarningStock);
            tabBookDetail.Controls.Add(label23);
            tabBookDetail.Controls.Add(txtBar2Stock);
            tabBookDetail.Controls.Add(label24);
            tabBookDetail.Controls.Add(txtBar3Stock);
            tabBookDetail.Controls.Add(label25);
            tabBookDetail.Controls.Add(txtBar4Stock);
            tabBookDetail.Location = new Point(4, 30);
            tabBookDetail.Name = "tabBookDetail";
            tabBookDetail.Size = new Size(876, 444);
            tabBookDetail.TabIndex = 3;
            tabBookDetail.Text = "Stock";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(20, 23);
            label20.Name = "label20";
            label20.Size = new Size(50, 21);
            label20.TabIndex = 0;
            label20.Text = "Stock:";
            // 
            // txtStock
            // 
            txtStock.Location = new Point(200, 20);
            txtStock.Name = "txtStock";
            txtStock.ReadOnly = true;
            txtStock.Size = new Size(150, 29);
            txtStock.TabIndex = 1;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(20, 63);
            label21.Name = "label21";
            label21.Size = new Size(83, 21);
            label21.TabIndex = 2;
            label21.Text = "Add Stock:";
            // 
            // txtAddStock
            // 
            txtAddStock.Location = new Point(200, 60);
            txtAddStock.Name = "txtAddStock";
            txtAddStock.Size = new Size(150, 29);
            txtAddStock.TabIndex = 3;
            txtAddStock.Click += txtToken_Click;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(20, 103);
            label22.Name = "label22";
            label22.Size = new Size(115, 21);
            label22.TabIndex = 4;
            label22.Text = "Warning Stock:";
            // 
            // txtWarningStock
            // 
            txtWarningStock.Location = new Point(200, 100);
            txtWarningStock.Name = "txtWarningStock";
            txtWarningStock.Size = new Size(150, 29);
            txtWarningStock.TabIndex = 5;
            txtWarningStock.Click += txtToken_Click;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(20, 143);
            label23.Name = "label23";
            label23.Size = new Size(142, 21);
            label23.TabIndex = 6;
            label23.Text = "Barcode 2 Stock:";
            // 
            // txtBar2Stock
            // 
            txtBar2Stock.Location = new Point(200, 140);
            txtBar2Stock.Name = "txtBar2Stock";
            txtBar2Stock.Size = new Size(150, 29);
            txtBar2Stock.TabIndex = 7;
            txtBar2Stock.Click += txtToken_Click;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(20, 183);
            label24.Name = "label24";
            label24.Size = new Size(142, 21);
            label24.TabIndex = 8;
            label24.Text = "Barcode 3 Stock:";
            // 
            // txtBar3Stock
            // 
            txtBar3Stock.Location = new Point(200, 180);
            txtBar3Stock.Name = "txtBar3Stock";
            txtBar3Stock.Size = new Size(150, 29);
            txtBar3Stock.TabIndex = 9;
            txtBar3Stock.Click += txtToken_Click;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(20, 223);
            label25.Name = "label25";
            label25.Size = new Size(142, 21);
            label25.TabIndex = 10;
            label25.Text = "Barcode 4 Stock:";
            // 
            // txtBar4Stock
            // 
            txtBar4Stock.Location = new Point(200, 220);
            txtBar4Stock.Name = "txtBar4Stock";
            txtBar4Stock.Size = new Size(150, 29);
            txtBar4Stock.TabIndex = 11;
            txtBar4Stock.Click += txtToken_Click;
            // 
            // tabSubCategory
            // 
            tabSubCategory.Controls.Add(chkEnableSubCategory);
            tabSubCategory.Controls.Add(label26);
            tabSubCategory.Controls.Add(cmbProductSizes);
            tabSubCategory.Controls.Add(label27);
            tabSubCategory.Controls.Add(cmbSubCategory);
            tabSubCategory.Controls.Add(chkSubUpdateAll);
            tabSubCategory.Controls.Add(chkChargeAble);
            tabSubCategory.Location = new Point(4, 30);
            tabSubCategory.Name = "tabSubCategory";
            tabSubCategory.Size = new Size(876, 444);
            tabSubCategory.TabIndex = 4;
            tabSubCategory.Text = "Sub Category";
            // 
            // chkEnableSubCategory
            // 
            chkEnableSubCategory.Location = new Point(20, 20);
            chkEnableSubCategory.Name = "chkEnableSubCategory";
            chkEnableSubCategory.Properties.Appearance.Font = new Font("Segoe UI", 12F);
            chkEnableSubCategory.Properties.Appearance.Options.UseFont = true;
            chkEnableSubCategory.Properties.Caption = "Enable Sub Category";
            chkEnableSubCategory.Size = new Size(220, 30);
            chkEnableSubCategory.TabIndex = 0;
            chkEnableSubCategory.CheckedChanged += chkEnableSubCategory_CheckedChanged;
            chkEnableSubCategory.EditValueChanged += chkEnableSubCategory_EditValueChanged;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(20, 63);
            label26.Name = "label26";
            label26.Size = new Size(41, 21);
            label26.TabIndex = 1;
            label26.Text = "Size:";
            // 
            // cmbProductSizes
            // 
            cmbProductSizes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbProductSizes.Enabled = false;
            cmbProductSizes.Location = new Point(200, 60);
            cmbProductSizes.Name = "cmbProductSizes";
            cmbProductSizes.Size = new Size(300, 29);
            cmbProductSizes.TabIndex = 2;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new Point(20, 103);
            label27.Name = "label27";
            label27.Size = new Size(107, 21);
            label27.TabIndex = 3;
            label27.Text = "Sub Category:";
            // 
            // cmbSubCategory
            // 
            cmbSubCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSubCategory.Enabled = false;
            cmbSubCategory.Location = new Point(200, 100);
            cmbSubCategory.Name = "cmbSubCategory";
            cmbSubCategory.Size = new Size(300, 29);
            cmbSubCategory.TabIndex = 4;
            // 
            // chkSubUpdateAll
            // 
            chkSubUpdateAll.AutoSize = true;
            chkSubUpdateAll.Enabled = false;
            chkSubUpdateAll.Location = new Point(200, 140);
            chkSubUpdateAll.Name = "chkSubUpdateAll";
            chkSubUpdateAll.Size = new Size(103, 25);
            chkSubUpdateAll.TabIndex = 5;
            chkSubUpdateAll.Text = "Update All";
            chkSubUpdateAll.UseVisualStyleBackColor = true;
            // 
            // chkChargeAble
            // 
            chkChargeAble.AutoSize = true;
            chkChargeAble.Enabled = false;
            chkChargeAble.Location = new Point(200, 175);
            chkChargeAble.Name = "chkChargeAble";
            chkChargeAble.Size = new Size(107, 25);
            chkChargeAble.TabIndex = 6;
            chkChargeAble.Text = "Chargeable";
            chkChargeAble.UseVisualStyleBackColor = true;
            // 
            // tabBtnSettings
            // 
            tabBtnSettings.Controls.Add(button4);
            tabBtnSettings.Controls.Add(chkActiveColor);
            tabBtnSettings.Controls.Add(label28);
            tabBtnSettings.Controls.Add(pnlPrdCol);
            tabBtnSettings.Controls.Add(label29);
            tabBtnSettings.Controls.Add(pnlPrdNameCol);
            tabBtnSettings.Controls.Add(label30);
            tabBtnSettings.Controls.Add(pnlPrdPrCol);
            tabBtnSettings.Controls.Add(chkActiveSize);
            tabBtnSettings.Controls.Add(chkAlphaOrder);
            tabBtnSettings.Location = new Point(4, 30);
            tabBtnSettings.Name = "tabBtnSettings";
            tabBtnSettings.Size = new Size(876, 444);
            tabBtnSettings.TabIndex = 5;
            tabBtnSettings.Text = "Button";
            // 
            // button4
            // 
            button4.Location = new Point(500, 20);
            button4.Name = "button4";
            button4.Size = new Size(188, 136);
            button4.TabIndex = 0;
            // 
            // chkActiveColor
            // 
            chkActiveColor.Location = new Point(20, 20);
            chkActiveColor.Name = "chkActiveColor";
            chkActiveColor.Properties.Appearance.Font = new Font("Segoe UI", 12F);
            chkActiveColor.Properties.Appearance.Options.UseFont = true;
            chkActiveColor.Properties.Caption = "Active Colour";
            chkActiveColor.Size = new Size(200, 30);
            chkActiveColor.TabIndex = 1;
            chkActiveColor.EditValueChanged += chkActiveColor_EditValueChanged;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(20, 63);
            label28.Name = "label28";
            label28.Size = new Size(110, 21);
            label28.TabIndex = 2;
            label28.Text = "Button Colour:";
            // 
            // pnlPrdCol
            // 
            pnlPrdCol.BackColor = Color.White;
            pnlPrdCol.BorderStyle = BorderStyle.FixedSingle;
            pnlPrdCol.Location = new Point(200, 58);
            pnlPrdCol.Name = "pnlPrdCol";
            pnlPrdCol.Size = new Size(60, 30);
            pnlPrdCol.TabIndex = 3;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new Point(20, 103);
            label29.Name = "label29";
            label29.Size = new Size(105, 21);
            label29.TabIndex = 4;
            label29.Text = "Name Colour:";
            // 
            // pnlPrdNameCol
            // 
            pnlPrdNameCol.BackColor = Color.Black;
            pnlPrdNameCol.BorderStyle = BorderStyle.FixedSingle;
            pnlPrdNameCol.Location = new Point(200, 98);
            pnlPrdNameCol.Name = "pnlPrdNameCol";
            pnlPrdNameCol.Size = new Size(60, 30);
            pnlPrdNameCol.TabIndex = 5;
            pnlPrdNameCol.DoubleClick += pnlPrdNameCol_DoubleClick;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new Point(20, 143);
            label30.Name = "label30";
            label30.Size = new Size(98, 21);
            label30.TabIndex = 6;
            label30.Text = "Price Colour:";
            // 
            // pnlPrdPrCol
            // 
            pnlPrdPrCol.BackColor = Color.Black;
            pnlPrdPrCol.BorderStyle = BorderStyle.FixedSingle;
            pnlPrdPrCol.Location = new Point(200, 138);
            pnlPrdPrCol.Name = "pnlPrdPrCol";
            pnlPrdPrCol.Size = new Size(60, 30);
            pnlPrdPrCol.TabIndex = 7;
            pnlPrdPrCol.DoubleClick += pnlPrdPrCol_DoubleClick;
            // 
            // chkActiveSize
            // 
            chkActiveSize.Location = new Point(20, 190);
            chkActiveSize.Name = "chkActiveSize";
            chkActiveSize.Properties.Appearance.Font = new Font("Segoe UI", 12F);
            chkActiveSize.Properties.Appearance.Options.UseFont = true;
            chkActiveSize.Properties.Caption = "Active Size";
            chkActiveSize.Size = new Size(200, 30);
            chkActiveSize.TabIndex = 8;
            chkActiveSize.EditValueChanged += chkActiveSize_EditValueChanged;
            // 
            // chkAlphaOrder
            // 
            chkAlphaOrder.AutoSize = true;
            chkAlphaOrder.Location = new Point(20, 230);
            chkAlphaOrder.Name = "chkAlphaOrder";
            chkAlphaOrder.Size = new Size(163, 25);
            chkAlphaOrder.TabIndex = 9;
            chkAlphaOrder.Text = "Alphabetical Order";
            chkAlphaOrder.UseVisualStyleBackColor = true;
            chkAlphaOrder.CheckedChanged += chkAlphaOrder_CheckedChanged;
            // 
            // tabPositions
            // 
            tabPositions.Controls.Add(dgvPosition);
            tabPositions.Location = new Point(4, 30);
            tabPositions.Name = "tabPositions";
            tabPositions.Size = new Size(876, 444);
            tabPositions.TabIndex = 6;
            tabPositions.Text = "Positions";
            // 
            // dgvPosition
            // 
            dgvPosition.AllowUserToAddRows = false;
            dgvPosition.AllowUserToDeleteRows = false;
            dgvPosition.BackgroundColor = Color.White;
            dgvPosition.Dock = DockStyle.Fill;
            dgvPosition.Location = new Point(0, 0);
            dgvPosition.Name = "dgvPosition";
            dgvPosition.Size = new Size(876, 444);
            dgvPosition.TabIndex = 0;
            dgvPosition.DataError += dgvPosition_DataError;
            // 
            // tabSizes
            // 
            tabSizes.Controls.Add(panel3);
            tabSizes.Location = new Point(4, 30);
            tabSizes.Name = "tabSizes";
            tabSizes.Size = new Size(876, 444);
            tabSizes.TabIndex = 7;
            tabSizes.Text = "Sizes";
            // 
            // panel3
            // 
            panel3.Controls.Add(label31);
            panel3.Controls.Add(trackWidth);
            panel3.Controls.Add(lblWidth);
            panel3.Controls.Add(label32);
            panel3.Controls.Add(trackHeight);
            panel3.Controls.Add(lblHeight);
            panel3.Controls.Add(label33);
            panel3.Controls.Add(trackFont);
            panel3.Controls.Add(lblFont);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(876, 444);
            panel3.TabIndex = 0;
            panel3.Paint += panel3_Paint;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new Point(20, 25);
            label31.Name = "label31";
            label31.Size = new Size(55, 21);
            label31.TabIndex = 0;
            label31.Text = "Width:";
            // 
            // trackWidth
            // 
            trackWidth.LargeChange = 1;
            trackWidth.Location = new Point(120, 20);
            trackWidth.Maximum = 1000;
            trackWidth.Name = "trackWidth";
            trackWidth.Size = new Size(500, 30);
            trackWidth.TabIndex = 1;
            trackWidth.Scroll += teackWidth_Scroll;
            // 
            // lblWidth
            // 
            lblWidth.AutoSize = true;
            lblWidth.Location = new Point(640, 25);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new Size(19, 21);
            lblWidth.TabIndex = 2;
            lblWidth.Tag = "W";
            lblWidth.Text = "0";
            lblWidth.DoubleClick += lblWidth_DoubleClick;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new Point(20, 75);
            label32.Name = "label32";
            label32.Size = new Size(60, 21);
            label32.TabIndex = 3;
            label32.Text = "Height:";
            // 
            // trackHeight
            // 
            trackHeight.LargeChange = 1;
            trackHeight.Location = new Point(120, 70);
            trackHeight.Maximum = 1000;
            trackHeight.Name = "trackHeight";
            trackHeight.Size = new Size(500, 30);
            trackHeight.TabIndex = 4;
            trackHeight.Scroll += trackHeight_Scroll;
            // 
            // lblHeight
            // 
            lblHeight.AutoSize = true;
            lblHeight.Location = new Point(640, 75);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new Size(19, 21);
            lblHeight.TabIndex = 5;
            lblHeight.Tag = "H";
            lblHeight.Text = "0";
            lblHeight.DoubleClick += lblWidth_DoubleClick;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new Point(20, 125);
            label33.Name = "label33";
            label33.Size = new Size(45, 21);
            label33.TabIndex = 6;
            label33.Text = "Font:";
            // 
            // trackFont
            // 
            trackFont.LargeChange = 1;
            trackFont.Location = new Point(120, 120);
            trackFont.Maximum = 100;
            trackFont.Name = "trackFont";
            trackFont.Size = new Size(500, 30);
            trackFont.TabIndex = 7;
            trackFont.Scroll += trackFont_Scroll;
            // 
            // lblFont
            // 
            lblFont.AutoSize = true;
            lblFont.Location = new Point(640, 125);
            lblFont.Name = "lblFont";
            lblFont.Size = new Size(19, 21);
            lblFont.TabIndex = 8;
            lblFont.Tag = "F";
            lblFont.Text = "0";
            lblFont.DoubleClick += lblWidth_DoubleClick;
            // 
            // button9
            // 
            button9.BackColor = Color.FromArgb(1, 175, 166);
            button9.FlatAppearance.BorderColor = Color.Black;
            button9.FlatAppearance.BorderSize = 2;
            button9.FlatStyle = FlatStyle.Flat;
            button9.Font = new Font("Segoe UI", 14.25F);
            button9.ForeColor = Color.White;
            button9.Location = new Point(774, 592);
            button9.Name = "button9";
            button9.Size = new Size(110, 55);
            button9.TabIndex = 3;
            button9.Text = "New";
            button9.UseVisualStyleBackColor = false;
            button9.Click += button9_Click;
            // 
            // btnSave
            // 
            btnSave.BackColor = Color.FromArgb(24, 65, 95);
            btnSave.FlatAppearance.BorderColor = Color.Black;
            btnSave.FlatAppearance.BorderSize = 2;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Segoe UI", 14.25F);
            btnSave.ForeColor = Color.White;
            btnSave.Location = new Point(658, 592);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(110, 55);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // conColor
            // 
            conColor.ControlName = null;
            conColor.Location = new Point(286, 200);
            conColor.Name = "conColor";
            conColor.Size = new Size(320, 220);
            conColor.TabIndex = 5;
            conColor.Visible = false;
            conColor.ColorSelected += conColor_ColorSelected;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // Form_AddProduct
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Gray;
            ClientSize = new Size(900, 660);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_AddProduct";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form_AddProduct";
            TopMost = true;
            Load += Form_AddProduct_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            pnlTabs.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabProduct.ResumeLayout(false);
            tabProduct.PerformLayout();
            tabProductDetail.ResumeLayout(false);
            tabProductDetail.PerformLayout();
            tabOther.ResumeLayout(false);
            tabOther.PerformLayout();
            tabBookDetail.ResumeLayout(false);
            tabBookDetail.PerformLayout();
            tabSubCategory.ResumeLayout(false);
            tabSubCategory.PerformLayout();
            tabBtnSettings.ResumeLayout(false);
            tabBtnSettings.PerformLayout();
            tabPositions.ResumeLayout(false);
            tabSizes.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cmbSupplier.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbDep.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkAge.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkEnableSubCategory.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkActiveColor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkActiveSize.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvPosition).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
