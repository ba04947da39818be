using Common.UserClasses;
using Data.User_Data_Classes;
using DataModel.User_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.UserRepisotoryClasses;

namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Adds (Insert true) or edits the group in _userGroup with its rights: one ticked line per
    /// operation the group may do. Save raises InsertUserGroup or UpdateUserGroup for
    /// UserListEventData, which stores the group with the ticked operations.
    /// </summary>
    public partial class Form_AddGroup : Form, IRepisotoryUserAddBtns
    {
        UserListEventData mPresenter;
        IUserRepisotory _UsersRep;
        IReadWriteRepisotory _TextFiles = new ReadWriteData();

        public Form_AddGroup()
        {
            InitializeComponent();
        }

        public bool Insert { get; set; }
        public UserGroup _userGroup { get; set; }

        public event EventHandler InsertUser;
        public event EventHandler UpdateUser;
        public event EventHandler InsertUserGroup;
        public event EventHandler UpdateUserGroup;

        /// <summary>
        /// _userGroup must be set first; the operations and the group's rights come from the database.
        /// </summary>
        public async Task LoadAll()
        {
            _UsersRep = new UserData();
            foreach (var right in await _UsersRep.GetAllGroupAcess(_userGroup.GroupID))
            {
                chkRights.Items.Add(right.OperationValue, right.Acess);
            }
            txtGroupName.DataBindings.Add("Text", _userGroup, "GroupName", true, DataSourceUpdateMode.OnPropertyChanged);
            mPresenter = new UserListEventData(this, _userGroup, chkRights);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (Insert)
            {
                InsertUserGroup?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                UpdateUserGroup?.Invoke(this, EventArgs.Empty);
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
