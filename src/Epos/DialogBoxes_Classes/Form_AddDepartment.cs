using Common.DepartmentClasses;
using DataModel.Department_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.DepartmentRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds or edits the department in _Department. Save hands it to DepartmentDataEvents, which
    /// inserts it (ID 0 or below) or updates it; the form closes once the presenter reports
    /// SendClose, and the caller reads SendClose to know it was stored.
    /// </summary>
    public partial class Form_AddDepartment : Form, IRepisotoryDepartmentForm
    {
        DepartmentDataEvents mPresenter;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddDepartment()
        {
            InitializeComponent();
        }

        public DepartmentClass _Department { get; set; }
        public bool SendClose { get; set; }

        public event EventHandler SaveDepartmentEvent;

        private void Form_AddDepartment_Load(object sender, EventArgs e)
        {
            txtDepartment.DataBindings.Add("Text", _Department, "Department", true, DataSourceUpdateMode.OnPropertyChanged);
            chkShowInReport.DataBindings.Add("Checked", _Department, "ShowInReport", true, DataSourceUpdateMode.OnPropertyChanged);
            chkAgeRes.DataBindings.Add("Checked", _Department, "AgeRes", true, DataSourceUpdateMode.OnPropertyChanged);
            mPresenter = new DepartmentDataEvents(this, _Department);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SaveDepartmentEvent?.Invoke(this, EventArgs.Empty);
            timer1.Start();
        }

        /// <summary>
        /// The presenter saves asynchronously, so its SendClose is watched until the row is stored.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (mPresenter.SendClose)
            {
                timer1.Stop();
                SendClose = true;
                Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SendClose = false;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer1.Stop();
            mPresenter?.RemoveFormEvents();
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
