using Common.ExpensesClasses;
using DataModel.Expense_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.ExpenseRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds or edits the expense category in _SetupExpense. Save hands it to ExpenseDataEvent, which
    /// inserts it (ExpenseID 0 or below) or updates it; the form closes once the presenter reports
    /// SendPara.
    /// </summary>
    public partial class Form_AddExpense : Form, IRepisotorySetupExpenseFormEvent
    {
        ExpenseDataEvent mPresenter;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddExpense()
        {
            InitializeComponent();
        }

        public SetupExpense _SetupExpense { get; set; }

        public event EventHandler SaveExpense;

        /// <summary>
        /// _SetupExpense must be set first; run once, since a second binding to the same property throws.
        /// </summary>
        public Task LoadAll()
        {
            txtExpenseName.DataBindings.Add("Text", _SetupExpense, "ExpenseName", true, DataSourceUpdateMode.OnPropertyChanged);
            mPresenter = new ExpenseDataEvent(this, _SetupExpense);
            return Task.FromResult(0);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveExpense?.Invoke(this, EventArgs.Empty);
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
            mPresenter?.RemoveViewAddEvents();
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
