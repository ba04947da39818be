using System;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Common.UserClasses;
using Data.User_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.User_Data_Classes;
using IRepository.UserRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Staff users, groups and rights through UserListEventData and UserData on the local MariaDB.
    /// </summary>
    public class DataUserTests
    {
        /// <summary>
        /// An event can only be invoked inside its own class. Raise reads the event's private field
        /// by name. A name with no handler gives null and throws.
        /// </summary>
        class Views : UserListBtnRepisotory, IRepisotoryUserAddBtns
        {
            public event EventHandler DeleteUserEvent;
            public event EventHandler DeleteGroupEvent;
            public event EventHandler AddUserEvent;
            public event EventHandler EditUserEvent;
            public event EventHandler AddGroupEvent;
            public event EventHandler EditGroupEvent;
            public event EventHandler InsertUser;
            public event EventHandler UpdateUser;
            public event EventHandler InsertUserGroup;
            public event EventHandler UpdateUserGroup;
            public void Raise(string name) => ((EventHandler)GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(this))(this, EventArgs.Empty);
        }

        static int Count(string sql, object values) => Db.Scalar<int>(sql, values);

        [Fact]
        public void UsersAndGroups_AreSavedWithTheirRightsAndDeleted()
        {
            string name = "Group " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A single checked item becomes a single access row with the right granted.
            var rights = new CheckedListBox();
            rights.Items.Add("CashDrawer", true);
            var views = new Views();
            var group = new UserGroup { GroupName = name };
            // This presenter keeps the group and rights objects it is given. Later changes to them
            // are what the update on the group saves.
            new UserListEventData((IRepisotoryUserAddBtns)views, group, rights);
            using var dismiss = Ui.DismissMessageBox();
            views.Raise("InsertUserGroup");
            // IFNULL turns "no row" into 0, so the waits can poll for a row to appear or go.
            Func<int> groupID = () => Db.Scalar<int>("SELECT IFNULL(MAX(GroupID), 0) FROM tblUserGroup WHERE GroupName = @name", new { name });
            Assert.True(Ui.WaitFor(() => groupID() > 0));

            var user = new User { UserName = name + " user", Password = name, GroupID = groupID(), Wage = 11 };
            var userViews = new Views();
            new UserListEventData((IRepisotoryUserAddBtns)userViews, user, new byte[] { 7 });
            userViews.Raise("InsertUser");
            Func<int> userID = () => Db.Scalar<int>("SELECT IFNULL(MAX(UserID), 0) FROM tblUsers WHERE UserName = @n", new { n = user.UserName });
            Assert.True(Ui.WaitFor(() => userID() > 0));
            // The user's rights come from the group, so exactly one row is expected.
            var access = Assert.Single(Ui.Wait(() => new UserData().GetAllUserAcessbyUserID(userID())));
            Assert.Equal("CashDrawer", access.OperationValue);
            Assert.True(access.Acess);

            // The group's rights rewritten: cash drawer taken away.
            group.GroupID = groupID();
            rights.SetItemChecked(0, false);
            views.Raise("UpdateUserGroup");
            Assert.True(Ui.WaitFor(() => !Ui.Wait(() => new UserData().GetAllUserAcessbyUserID(userID())).Single().Acess));

            // A user goes at once; a group only after the yes/no dialog.
            var list = new Views();
            // userID() is read while the user still exists. Afterwards it gives 0, hence
            // oldUserID.
            new UserListEventData(list, userID(), group.GroupID, user, group);
            int oldUserID = userID();
            list.Raise("DeleteUserEvent");
            Assert.True(Ui.WaitFor(() => Count("SELECT COUNT(*) FROM tblUsers WHERE UserID = @oldUserID", new { oldUserID }) == 0));
            // The group is deleted only after Yes is clicked in the yes/no dialog.
            using (Ui.Answer<Form_YesNo>("btnYes"))
                list.Raise("DeleteGroupEvent");
            Assert.True(Ui.WaitFor(() => groupID() == 0));
        }

        /// <summary>
        /// A right the user's group lacks is granted only by the password of another user whose
        /// group holds it (the manager override the expense dialog asks for).
        /// </summary>
        [Fact]
        public void MissingRight_IsGrantedOnlyByAPasswordWhoseGroupHoldsIt()
        {
            // Passwords are digits only, so each character has a key_ button on the on-screen
            // keyboard.
            string manager = new Random().Next(100000000, 999999999).ToString(), other = manager + "1";
            int tillGroup = Db.Insert("INSERT INTO tblUserGroup (GroupName) VALUES ('Till')");
            int managerGroup = Db.Insert("INSERT INTO tblUserGroup (GroupName) VALUES ('Managers')");
            // Only the managers' group holds CashDrawer. The clerk and Other are in the till
            // group, which lacks it.
            Db.Insert("INSERT INTO tblUserAccess (GroupID, OperationValue, Acess) VALUES (@tillGroup, 'CashDrawer', 0), (@managerGroup, 'CashDrawer', 1)", new { tillGroup, managerGroup });
            int clerk = Db.Insert("INSERT INTO tblUsers (UserName, GroupID) VALUES ('Clerk', @tillGroup)", new { tillGroup });
            Db.Insert("INSERT INTO tblUsers (UserName, Password, GroupID) VALUES ('Manager', @manager, @managerGroup)", new { manager, managerGroup });
            Db.Insert("INSERT INTO tblUsers (UserName, Password, GroupID) VALUES ('Other', @other, @tillGroup)", new { other, tillGroup });

            foreach (var (password, granted) in new[] { (manager, true), (other, false) })
            {
                // A Windows Forms timer ticks on the thread that starts it. It is started inside
                // Screen.Run so it runs while the keyboard dialog is open.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var keyboard = Application.OpenForms.OfType<Form_Keyboard>().FirstOrDefault(f => f.Visible);
                    if (keyboard == null)
                        return;
                    // The timer is stopped before typing so a later tick cannot type the password
                    // a second time.
                    timer.Stop();
                    foreach (char c in password + "\n")
                        ((Button)keyboard.Controls.Find(c == '\n' ? "btnEnter" : "key_" + c, true)[0]).PerformClick();
                };
                Screen.Run(() =>
                {
                    timer.Start();
                    var asked = new Form_UseExpense { UserID = clerk }.LoadGroup("CashDrawer");
                    Assert.True(Ui.WaitFor(() => asked.IsCompleted));
                    Assert.Equal(granted, asked.Result);
                });
                // Each password gets its own timer, disposed once its run is over.
                timer.Dispose();
            }
        }
    }
}
