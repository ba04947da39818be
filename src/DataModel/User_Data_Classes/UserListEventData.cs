/*
 * Connects user-management views to the user repository by subscribing handlers to their events.
 * List buttons open add or edit dialogs or delete a user or group, and the add views trigger
 * inserts and updates. The constructor used decides which events are subscribed. Each handler
 * reads the instance's properties when its event fires, so setting _Userid, _User or _chk after
 * construction changes what the next event acts on. Every handler is async void and catches its
 * own exceptions, showing the message in a box instead of letting them leave the event.
 */
using System;
using Dapper;
using System.Data.SqlClient;
using Common.UserClasses;
using EPOSReports.End_Of_The_Day_Classes;
using System.Windows.Forms;
using IRepository.UserRepisotoryClasses;

namespace DataModel.User_Data_Classes
{
    public class UserListEventData
    {
        /// <summary>
        /// Only the list constructor sets this field, and WireUpViewEvents and RemoveEvents use it.
        /// </summary>
        private UserListBtnRepisotory _view;
        /// <summary>
        /// Set by the two add constructors; the list constructor leaves it null.
        /// </summary>
        private IRepisotoryUserAddBtns _viewAdd;
        /// <summary>
        /// Every repository call replaces this with a new UserData, so nothing carries over between
        /// events.
        /// </summary>
        private IUserRepisotory _UsersRep;

        public int _Userid { get; set; }
        public int _UserGroupID { get; set; }
        public byte[] _img { get; set; }
        public CheckedListBox _chk { get; set; }

        /// <summary>
        /// Stores the selected ids and objects, then subscribes the six list-button handlers. The
        /// ids drive the deletes and the objects drive the edit dialogs.
        /// </summary>
        public UserListEventData(UserListBtnRepisotory view, int _Userid, int _UserGroupID, User _UserObj, UserGroup _UserGroupObj)
        {
            _view = view;
            this._UserGroupID = _UserGroupID;
            this._Userid = _Userid;
            this._UserObj = _UserObj;
            this._UserGroupObj = _UserGroupObj;
            WireUpViewEvents();
        }
        /// <summary>
        /// The user object and image bytes are passed as they are to Insert or Update when the view
        /// raises InsertUser or UpdateUser.
        /// </summary>
        public UserListEventData(IRepisotoryUserAddBtns viewAdd, User _userclass, byte[] _img)
        {
            _viewAdd = viewAdd;
            _User = _userclass;
            this._img = _img;
            WireUpViewEventsAddUser();
        }
        /// <summary>
        /// The group and the CheckedListBox control itself are handed to insertGroup or
        /// UpdateGroup.
        /// </summary>
        public UserListEventData(IRepisotoryUserAddBtns viewAdd, UserGroup _userGroup, CheckedListBox _chk)
        {
            _viewAdd = viewAdd;
            _UserGroup = _userGroup;
            this._chk = _chk;
            WireUpViewEventsAddGroup();
        }
        private void WireUpViewEventsAddUser()
        {
            _viewAdd.InsertUser += _view_InsertUser;
            _viewAdd.UpdateUser += _view_UpdateUser;
        }
        private void RemoveEventsAddUser()
        {
            _viewAdd.InsertUser -= _view_InsertUser;
            _viewAdd.UpdateUser -= _view_UpdateUser;
        }
        private void WireUpViewEventsAddGroup()
        {
            _viewAdd.InsertUserGroup += _view_InsertUserGroup;
            _viewAdd.UpdateUserGroup += _view_UpdateUserGroup;
        }
        private void RemoveEventsAddGroup()
        {
            _viewAdd.InsertUserGroup -= _view_InsertUserGroup;
            _viewAdd.UpdateUserGroup -= _view_UpdateUserGroup;
        }
        private void WireUpViewEvents()
        {
            _view.DeleteUserEvent += _view_DeleteUser;
            _view.DeleteGroupEvent += _view_DeleteUserGroup;
            _view.AddUserEvent += _view_ListAddUser;
            _view.EditUserEvent += _view_ListEditUser;
            _view.AddGroupEvent += _view_ListAddGroup;
            _view.EditGroupEvent += _view_ListEditGroup;
        }
        /// <summary>
        /// Detaches the handlers that WireUpViewEvents attached. It reads _view, so it only works
        /// on instances built with the list constructor.
        /// </summary>
        public void RemoveEvents()
        {
            _view.DeleteUserEvent -= _view_DeleteUser;
            _view.DeleteGroupEvent -= _view_DeleteUserGroup;
            _view.AddUserEvent -= _view_ListAddUser;
            _view.EditUserEvent -= _view_ListEditUser;
            _view.AddGroupEvent -= _view_ListAddGroup;
            _view.EditGroupEvent -= _view_ListEditGroup;
        }

        public User _UserObj { get; set; }
        public UserGroup _UserGroupObj { get; set; }

        /// <summary>
        /// Opens the add-user dialog in insert mode around a new User. That object also becomes
        /// _UserObj, so a later Edit event opens the same object.
        /// </summary>
        private async void _view_ListAddUser(object sender, EventArgs e)
        {
            // This starts as a placeholder so the finally block has a form to dispose even if an
            // error comes before the dialog exists. It is then replaced by the form that
            // BackgroundFormData.Background returns.
            Form formBackground = new Form();
            try
            {
                using (DataModel.DialogBoxes_Classes.Form_AddUser frm = new DataModel.DialogBoxes_Classes.Form_AddUser())
                {
                    frm.Insert = true;
                    _UserObj = new User();
                    frm._usr = _UserObj;
                    // Data is loaded before ShowDialog, which blocks until the dialog closes; the
                    // using block then disposes the dialog.
                    await frm.LoadAll();
                    formBackground = Background_Form_Classes.BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// Opens the same dialog in edit mode on _UserObj; when _UserObj is null, nothing is shown
        /// and no message appears.
        /// </summary>
        private async void _view_ListEditUser(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                if (_UserObj != null)
                {
                    using (DataModel.DialogBoxes_Classes.Form_AddUser frm = new DataModel.DialogBoxes_Classes.Form_AddUser())
                    {
                        frm.Insert = false;
                        frm._usr = _UserObj;
                        await frm.LoadAll();
                        formBackground = Background_Form_Classes.BackgroundFormData.Background(frm);
                        frm.ShowDialog();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// Works like the add-user handler, but a new UserGroup is stored in _UserGroupObj and
        /// opened in insert mode.
        /// </summary>
        private async void _view_ListAddGroup(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (DataModel.DialogBoxes_Classes.Form_AddGroup frm = new DataModel.DialogBoxes_Classes.Form_AddGroup())
                {
                    frm.Insert = true;
                    _UserGroupObj = new UserGroup();
                    frm._userGroup = _UserGroupObj;
                    await frm.LoadAll();
                    formBackground = Background_Form_Classes.BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// Opens _UserGroupObj in the group dialog; does nothing when it is null.
        /// </summary>
        private async void _view_ListEditGroup(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                if (_UserGroupObj != null)
                {
                    using (DataModel.DialogBoxes_Classes.Form_AddGroup frm = new DataModel.DialogBoxes_Classes.Form_AddGroup())
                    {
                        frm.Insert = false;
                        frm._userGroup = _UserGroupObj;
                        await frm.LoadAll();
                        formBackground = Background_Form_Classes.BackgroundFormData.Background(frm);
                        frm.ShowDialog();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }

        /// <summary>
        /// Deletes the group with _UserGroupID only when the confirmation dialog reports YesNO true
        /// after it closes; any other answer leaves the data as it was.
        /// </summary>
        private async void _view_DeleteUserGroup(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (DataModel.DialogBoxes_Classes.Form_YesNo frm = new DataModel.DialogBoxes_Classes.Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";
                    formBackground = Background_Form_Classes.BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    if (frm.YesNO)
                    {
                        _UsersRep = new Data.User_Data_Classes.UserData();
                        await _UsersRep.DeleteGroup(_UserGroupID);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// There is no confirmation here: the user with the current _Userid is deleted as soon as
        /// the event fires.
        /// </summary>
        private async void _view_DeleteUser(object sender, EventArgs e)
        {
            try
            {
                _UsersRep = new Data.User_Data_Classes.UserData();
                await _UsersRep.DeleteNew(this._Userid);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts _User with _img. Both come from the add-user constructor or a later property
        /// set.
        /// </summary>
        private async void _view_InsertUser(object sender, EventArgs e)
        {
            try
            {
                _UsersRep = new Data.User_Data_Classes.UserData();
                await _UsersRep.Insert(_User, _img);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Takes the same inputs as the insert, read again when the event fires.
        /// </summary>
        private async void _view_UpdateUser(object sender, EventArgs e)
        {
            try
            {
                _UsersRep = new Data.User_Data_Classes.UserData();
                await _UsersRep.Update(_User, _img);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The repository receives the checked list box _chk along with the group.
        /// </summary>
        private async void _view_InsertUserGroup(object sender, EventArgs e)
        {
            try
            {
                _UsersRep = new Data.User_Data_Classes.UserData();
                await _UsersRep.insertGroup(_UserGroup, _chk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private async void _view_UpdateUserGroup(object sender, EventArgs e)
        {
            try
            {
                _UsersRep = new Data.User_Data_Classes.UserData();
                await _UsersRep.UpdateGroup(_UserGroup, _chk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// _User and _UserGroup are the objects the add views save. They are separate from _UserObj
        /// and _UserGroupObj, which the list view edits.
        /// </summary>
        public User _User { get; set; }
        public UserGroup _UserGroup { get; set; }
    }
}
