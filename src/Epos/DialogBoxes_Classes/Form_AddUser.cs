using Common.UserClasses;
using Data.User_Data_Classes;
using DataModel.User_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.UserRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds (Insert true) or edits the user in _usr and picks the group whose rights the user gets.
    /// Save raises InsertUser or UpdateUser for UserListEventData, which stores the user and shows
    /// any error itself.
    /// </summary>
    public partial class Form_AddUser : Form, IRepisotoryUserAddBtns
    {
        UserListEventData mPresenter;
        IUserRepisotory _UsersRep;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddUser()
        {
            InitializeComponent();
        }

        public bool Insert { get; set; }
        public User _usr { get; set; }

        public event EventHandler InsertUser;
        public event EventHandler UpdateUser;
        public event EventHandler InsertUserGroup;
        public event EventHandler UpdateUserGroup;

        /// <summary>
        /// _usr must be set first; the group list comes from the database.
        /// </summary>
        public async Task LoadAll()
        {
            _UsersRep = new UserData();
            cmbGroup.DisplayMember = "GroupName";
            cmbGroup.ValueMember = "GroupID";
            cmbGroup.DataSource = (await _UsersRep.GetAllGroups()).ToList();
            txtUserName.DataBindings.Add("Text", _usr, "UserName", true, DataSourceUpdateMode.OnPropertyChanged);
            txtPassword.DataBindings.Add("Text", _usr, "Password", true, DataSourceUpdateMode.OnPropertyChanged);
            cmbGroup.DataBindings.Add("SelectedValue", _usr, "GroupID", true, DataSourceUpdateMode.OnPropertyChanged);
            mPresenter = new UserListEventData(this, _usr, null);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (Insert)
            {
                InsertUser?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                UpdateUser?.Invoke(this, EventArgs.Empty);
            }
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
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
