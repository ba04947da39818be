/*
 * Dialog that records an expense detail, with an amount and a reason, for one expense and user,
 * then may open the cash drawer. The caller sets _ExpenseID and UserID and awaits LoadAll, which
 * fetches any existing detail and binds txtReason to it. The keypad appends characters to
 * txtPrice. "Add" inserts a new detail and "Less" updates the existing one with a reduced amount.
 * Both then check the "CashDrawer" permission through LoadGroup, open the drawer when it is
 * granted, and dispose the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IRepository.ExpenseRepisotoryClasses;
using Common.ValidatorClass;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using Common.ExpensesClasses;
using Common.High_LowYerActions;
using System.Threading.Tasks;
using Common.UserClasses;
using Common.Cash_Drawer_Classes;
using DataModel.Cash_Drawer_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using DataModel.Acess_Data_Classes;
using IRepository.UserRepisotoryClasses;
using Data.User_Data_Classes;
using IRepository.Open_Cash_Drawer_Repisotory_Classes;
using DataModel.Expense_Data_Classes;

namespace DataModel.DialogBoxes_Classes
{
    public class Form_UseExpense : Form
    {
        #region  -- Varible --

        /// <summary>
        /// Result of the last LoadGroup scan of the user's access list; reset to false before each
        /// scan.
        /// </summary>
        public bool Acess { get; set; }
        public CashDrawerHistoryClass cashDrawerHistory { get; set; }
 
        private ExpenseDataEvent mPresenter;
        private IReadWriteRepisotory _TextFiles = new ReadWriteData();
        IRepisotoryExpenses _RepExpense;
        IUserRepisotory _UsersRep;
        IRepisotoryCashDrawerHistory _RepCashHis;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;
                // Composited painting draws the form and its many child buttons together, which
                // reduces flicker when repainting.
                cParams.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED                
                return cParams;
            }
        }

        #endregion

        #region  -- Events --  
        public event EventHandler<EventArgs> SaveExpenseDetail;

        #endregion

        #region -- Propaties --

        public ExpenseDetails _ExpenseDetail { get; set; }

        /// <summary>
        /// Keeps the amount as fetched, so button15_Click can subtract from it while
        /// _ExpenseDetail.Amount is overwritten.
        /// </summary>
        public ExpenseDetails _OldExpenseDetail { get; set; }

        public int _ExpenseID { get; set; }
        public int UserID { get; set; }

        #endregion

        public Form_UseExpense()
        {
            InitializeComponent();
        }

        public async Task LoadAll()
        {
            _ExpenseDetail = new ExpenseDetails();
            _OldExpenseDetail = new ExpenseDetails();
            _RepExpense = new ExpenseData();

            // Two separate fetches fill the two properties. If no record exists, _OldExpenseDetail
            // stays null, so button15_Click throws on its first check and its empty catch ignores
            // the click.
            _OldExpenseDetail = await _RepExpense.GetAllD(_ExpenseID);
            _ExpenseDetail = await _RepExpense.GetAllD(_ExpenseID);
            if (_ExpenseDetail == null)
            {
                _ExpenseDetail = new ExpenseDetails();
            }
            else
            {
                txtPrice.Text = _ExpenseDetail.Amount.ToString("N2");
            }

            // Lets the error provider show per-property messages if ExpenseDetails reports them
            // through IDataErrorInfo.
            errorProvider1.DataSource = _ExpenseDetail;

            // Edits in txtReason reach Reason when the control validates, so IsValid in
            // button10_Click sees the typed reason.
            txtReason.DataBindings.Add(new Binding("Text", _ExpenseDetail, "Reason", true));

            // Set after the null check so a freshly created detail also carries both keys when it
            // is inserted.
            _ExpenseDetail.ExpenseID = _ExpenseID;
            _ExpenseDetail.UserID = UserID;
        }

        #region  -- Currency --

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                Button numBtn = (Button)sender;
                txtPrice.Text += numBtn.Text;
            }
            catch { }
        }

        /// <summary>
        /// The "X" key clears both the display and the bound amount.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            try 
            {
                txtPrice.Text = string.Empty;
                _ExpenseDetail.Amount = 0;
            }
            catch { }
        }

        #endregion

        #region -- Security --

        /// <summary>
        /// Grants the operation if any access entry for UserID has a matching OperationValue with
        /// Acess true. Otherwise the decision passes to AcessData.Acess, which also receives this
        /// form. Returns true when either check succeeds.
        /// </summary>
        public async Task<bool> LoadGroup(string _Acess)
        {
            _UsersRep = new UserData();

            var repostiroy = _UsersRep.GetAllUserAcessbyUserID(UserID);

            Acess = false;
            // Stops at the first granting entry, so Acess stays true; non-matching entries before
            // it leave it false.
            foreach (var m in await repostiroy)
            {
                if ((m.OperationValue == _Acess) && (m.Acess == true))
                {
                    Acess = true;
                    break;
                }
                else
                {
                    Acess = false;
                }
            }
            if (Acess == false)
            {
                if (await AcessData.Acess(_Acess, this, UserID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; every failure is only logged. The time is stored
        /// as 24-hour "HH:mm", e.g. "14:05". The drawer is opened before the history row is
        /// inserted, so a failure in OpenDrawer leaves no row.
        /// </summary>
        public async void OpnCashDrawer()
        {
            try
            {
                _TextFiles = new ReadWriteData();
                _RepCashHis = new CashDrawerHistoryData();
                cashDrawerHistory = new CashDrawerHistoryClass();

                cashDrawerHistory.UserID = UserID;
                cashDrawerHistory.OpenTime = DateTime.Now.ToString("HH:mm");

                // Printer names come from the settings keys "DefaultPrinter" and
                // "CashDrawerPrinter", each defaulting to an empty string.
                CashDrawerData.OpenDrawer(_TextFiles.Read("DefaultPrinter", string.Empty), _TextFiles.Read("CashDrawerPrinter", string.Empty));
                await _RepCashHis.Insert(cashDrawerHistory);
            }
            catch (Exception ex)
            {
                LogGenerateFile.WriteLogs(ex, false);
            }
        }

        #endregion

        /// <summary>
        /// "Add" saves only when the detail is valid and the price is neither empty nor exactly
        /// "0"; "0.00" passes this check. Otherwise it returns and the form stays open.
        /// </summary>
        private async void button10_Click(object sender, EventArgs e)
        {
            try
            {
                if (_ExpenseDetail.IsValid) 
                {
                    if (string.IsNullOrEmpty(txtPrice.Text) || txtPrice.Text == "0") { return; }
                    _RepExpense = new ExpenseData();

                    _ExpenseDetail.Amount = Convert.ToDouble(txtPrice.Text);
                    await _RepExpense.Insert(_ExpenseDetail);
                    if (await LoadGroup("CashDrawer"))
                    {
                        OpnCashDrawer();
                    }
                    
                    Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// "Less" requires a stored detail (ExpenseDetailID &gt; 0) and saves old minus entered,
        /// e.g. 50.00 minus 20 stores 30. It relies on the _RepExpense created in LoadAll.
        /// </summary>
        private async void button15_Click(object sender, EventArgs e)
        {
            try
            {
                if (_OldExpenseDetail.ExpenseDetailID > 0)
                {
                    if (string.IsNullOrEmpty(txtPrice.Text) || txtPrice.Text == "0") { return; }
                    _ExpenseDetail.Amount = Convert.ToDouble(txtPrice.Text);
                    _ExpenseDetail.Amount = _OldExpenseDetail.Amount - _ExpenseDetail.Amount;

                    if (_ExpenseDetail.ExpenseDetailID>0)
                    {
                        await _RepExpense.Update(_ExpenseDetail);
                    }

                    if (await LoadGroup("CashDrawer"))
                    {
                        OpnCashDrawer();
                    }                    
                    Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// When the "ActiveKeyboard" setting is on, edits the reason in a modal on-screen keyboard.
        /// The text is written back only if that keyboard's Send is true.
        /// </summary>
        private void txtReason_Click(object sender, EventArgs e)
        {
            try
            {
                RichTextBox _Push = (RichTextBox)sender;
                _TextFiles = new ReadWriteData();
                if (_TextFiles.ReadBol("ActiveKeyboard"))
                {
                    using (Form_Keyboard _key = new Form_Keyboard())
                    {
                        _key.KeyText = _Push.Text;

                        _key.ShowDialog(this);
                        if (_key.Send)
                        {
                            _Push.Text = _key.SendText;
                        }
                    }
                }
            }
            catch { }
         
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Close button: disposes the form without saving anything.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void Form_UseExpense_Load(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Panel pnlAmt;
        private Button button16;
        private TextBox txtPrice;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button3;
        private Button button2;
        private Button button13;
        private Panel panel2;
        private Button button1;
        public Label label1;
        private Button button15;
        private ErrorProvider errorProvider1;
        private RichTextBox txtReason;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the shared keypad style and wires the click. The "button"+text name it assigns
        /// is overwritten by each caller with the field's own name.
        /// </summary>
        private void SetKeypadButton(Button button, Color backColor, Point location, Size size, int tabIndex, string text, EventHandler click)
        {
            button.BackColor = backColor;
            button.FlatAppearance.BorderColor = Color.Black;
            button.FlatAppearance.BorderSize = 2;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Segoe UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point);
            button.ForeColor = Color.White;
            button.Location = location;
            button.Name = "button" + text;
            button.Size = size;
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
        }

        /// <summary>
        /// Builds the layout. Every digit key and "." route to button2_Click, while "X", "Add" and
        /// "Less" have their own handlers. It runs in the constructor, before LoadAll touches
        /// txtPrice and txtReason.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_UseExpense));
            this.pnlAmt = new Panel();
            this.txtReason = new RichTextBox();
            this.button15 = new Button();
            this.button16 = new Button();
            this.txtPrice = new TextBox();
            this.button10 = new Button();
            this.button11 = new Button();
            this.button12 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button9 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button13 = new Button();
            this.panel2 = new Panel();
            this.button1 = new Button();
            this.label1 = new Label();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.pnlAmt.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAmt
            // 
            this.pnlAmt.BackColor = Color.White;
            this.pnlAmt.Controls.Add(this.txtReason);
            this.pnlAmt.Controls.Add(this.button15);
            this.pnlAmt.Controls.Add(this.button16);
            this.pnlAmt.Controls.Add(this.txtPrice);
            this.pnlAmt.Controls.Add(this.button10);
            this.pnlAmt.Controls.Add(this.button11);
            this.pnlAmt.Controls.Add(this.button12);
            this.pnlAmt.Controls.Add(this.button7);
            this.pnlAmt.Controls.Add(this.button8);
            this.pnlAmt.Controls.Add(this.button9);
            this.pnlAmt.Controls.Add(this.button4);
            this.pnlAmt.Controls.Add(this.button5);
            this.pnlAmt.Controls.Add(this.button6);
            this.pnlAmt.Controls.Add(this.button3);
            this.pnlAmt.Controls.Add(this.button2);
            this.pnlAmt.Controls.Add(this.button13);
            this.pnlAmt.Controls.Add(this.panel2);
            this.pnlAmt.Location = new Point(4, 3);
            this.pnlAmt.Name = "pnlAmt";
            this.pnlAmt.Size = new Size(308, 513);
            this.pnlAmt.TabIndex = 2;
            // 
            // txtReason
            // 
            this.txtReason.Location = new Point(25, 110);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(255, 114);
            this.txtReason.TabIndex = 45;
            this.txtReason.Text = "";
            this.txtReason.Click += new EventHandler(this.txtReason_Click);
            // 
            // keypad and action buttons
            // 
            Color keyColor = Color.FromArgb(24, 65, 95);
            Size keySize = new Size(85, 53);
            SetKeypadButton(this.button15, Color.Red, new Point(25, 442), new Size(126, 66), 44, "Less", new EventHandler(this.button15_Click));
            this.button15.Name = "button15";
            SetKeypadButton(this.button16, keyColor, new Point(110, 389), keySize, 43, ".", new EventHandler(this.button2_Click));
            this.button16.Name = "button16";
            // 
            // txtPrice
            // 
            this.txtPrice.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.txtPrice.Location = new Point(25, 61);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(255, 43);
            this.txtPrice.TabIndex = 40;
            SetKeypadButton(this.button10, Color.FromArgb(1, 175, 166), new Point(151, 442), new Size(129, 66), 39, "Add", new EventHandler(this.button10_Click));
            this.button10.Name = "button10";
            SetKeypadButton(this.button11, keyColor, new Point(25, 389), keySize, 38, "0", new EventHandler(this.button2_Click));
            this.button11.Name = "button11";
            SetKeypadButton(this.button12, Color.Red, new Point(195, 389), keySize, 37, "X", new EventHandler(this.button12_Click));
            this.button12.Name = "button12";
            SetKeypadButton(this.button7, keyColor, new Point(195, 336), keySize, 36, "9", new EventHandler(this.button2_Click));
            this.button7.Name = "button7";
            SetKeypadButton(this.button8, keyColor, new Point(110, 336), keySize, 35, "8", new EventHandler(this.button2_Click));
            this.button8.Name = "button8";
            SetKeypadButton(this.button9, keyColor, new Point(25, 336), keySize, 34, "7", new EventHandler(this.button2_Click));
            this.button9.Name = "button9";
            SetKeypadButton(this.button4, keyColor, new Point(195, 283), keySize, 33, "6", new EventHandler(this.button2_Click));
            this.button4.Name = "button4";
            SetKeypadButton(this.button5, keyColor, new Point(110, 283), keySize, 32, "5", new EventHandler(this.button2_Click));
            this.button5.Name = "button5";
            SetKeypadButton(this.button6, keyColor, new Point(25, 283), keySize, 31, "4", new EventHandler(this.button2_Click));
            this.button6.Name = "button6";
            SetKeypadButton(this.button3, keyColor, new Point(195, 230), keySize, 30, "3", new EventHandler(this.button2_Click));
            this.button3.Name = "button3";
            SetKeypadButton(this.button2, keyColor, new Point(110, 230), keySize, 29, "2", new EventHandler(this.button2_Click));
            this.button2.Name = "button2";
            SetKeypadButton(this.button13, keyColor, new Point(25, 230), keySize, 28, "1", new EventHandler(this.button2_Click));
            this.button13.Name = "button13";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(24, 65, 95);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(308, 51);
            this.panel2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Right;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new Point(218, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 51);
            this.button1.TabIndex = 2000;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(113, 37);
            this.label1.TabIndex = 0;
            this.label1.Text = "Expense";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // Form_UseExpense
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gray;
            this.ClientSize = new Size(316, 520);
            this.Controls.Add(this.pnlAmt);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_UseExpense";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form_UseExpense";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_UseExpense_Load);
            this.pnlAmt.ResumeLayout(false);
            this.pnlAmt.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
