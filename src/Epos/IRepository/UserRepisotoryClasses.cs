using Common.UserClasses;

namespace IRepository.UserRepisotoryClasses
{
    public interface IUserRepisotory
    {
        Task<IEnumerable<UserAcess>> GetAllUserAcessbyUserID(int UserID);
        Task<IEnumerable<UserGroup>> GetAllGroups();
        Task<IEnumerable<UserAcess>> GetAllGroupAcess(int GroupID);
        /// <summary>
        /// The image travels as a separate byte array, not as part of User.
        /// </summary>
        Task<int> Insert(User _User, byte[] _img);
        Task<int> Update(User _User, byte[] _img);
        Task<int> DeleteNew(int UserID);
        /// <summary>
        /// Takes the CheckedListBox itself, so this contract depends on Windows Forms.
        /// </summary>
        Task<int> insertGroup(UserGroup _UserGroup, CheckedListBox _chk);
        Task<int> UpdateGroup(UserGroup _UserGroup, CheckedListBox _chk);
        Task<int> DeleteGroup(int GroupID);
    }

    public interface UserListBtnRepisotory
    {
        event EventHandler DeleteUserEvent;
        event EventHandler DeleteGroupEvent;
        event EventHandler AddUserEvent;
        event EventHandler EditUserEvent;
        event EventHandler AddGroupEvent;
        event EventHandler EditGroupEvent;
    }

    public interface IRepisotoryUserAddBtns
    {
        event EventHandler InsertUser;
        event EventHandler UpdateUser;
        event EventHandler InsertUserGroup;
        event EventHandler UpdateUserGroup;
    }
}
