using System.Data;
using System.Data.SqlClient;
using Common.UserClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.UserRepisotoryClasses;

namespace Data.User_Data_Classes
{
    /// <summary>
    /// Users and groups: sp_User id1 1 insert, 2 update, 3 delete; sp_UserGroup id1 1 insert, 2
    /// update, 3 delete, 4 clear the group's rights, 5 add one right, 6 the rights of a user's
    /// group, 7 every group, 8 every operation with the group's right to it.
    /// </summary>
    public class UserData : IUserRepisotory
    {
        public async Task<IEnumerable<UserAcess>> GetAllUserAcessbyUserID(int UserID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.QueryAsync<UserAcess>("sp_UserGroup", new { id1 = 6, UserID }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<IEnumerable<UserGroup>> GetAllGroups()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.QueryAsync<UserGroup>("sp_UserGroup", new { id1 = 7 }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<IEnumerable<UserAcess>> GetAllGroupAcess(int GroupID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.QueryAsync<UserAcess>("sp_UserGroup", new { id1 = 8, GroupID }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Insert(User _User, byte[] _img)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                DynamicParameters P = new DynamicParameters();
                P.Add("@UserID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new { id1 = 1, _User.UserName, _User.Password, _User.GroupID, _User.Wage, Image = _img });
                await db.ExecuteAsync("sp_User", P, commandType: CommandType.StoredProcedure);
                return P.Get<int>("@UserID");
            }
        }

        public async Task<int> Update(User _User, byte[] _img)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_User", new { id1 = 2, _User.UserID, _User.UserName, _User.Password, _User.GroupID, _User.Wage, Image = _img }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> DeleteNew(int UserID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_User", new { id1 = 3, UserID }, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Saves the group and, in the same transaction, one right per item of the list: the item
        /// text is the operation, its check mark the access.
        /// </summary>
        public async Task<int> insertGroup(UserGroup _UserGroup, CheckedListBox _chk)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    DynamicParameters P = new DynamicParameters();
                    P.Add("@GroupID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                    P.AddDynamicParams(new { id1 = 1, _UserGroup.GroupName });
                    await db.ExecuteAsync("sp_UserGroup", P, tr, commandType: CommandType.StoredProcedure);
                    int _GroupID = P.Get<int>("@GroupID");
                    await SaveRights(db, tr, _GroupID, _chk);
                    tr.Commit();
                    return _GroupID;
                }
            }
        }

        public async Task<int> UpdateGroup(UserGroup _UserGroup, CheckedListBox _chk)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    int n = await db.ExecuteAsync("sp_UserGroup", new { id1 = 2, _UserGroup.GroupID, _UserGroup.GroupName }, tr, commandType: CommandType.StoredProcedure);
                    await db.ExecuteAsync("sp_UserGroup", new { id1 = 4, _UserGroup.GroupID }, tr, commandType: CommandType.StoredProcedure);
                    await SaveRights(db, tr, _UserGroup.GroupID, _chk);
                    tr.Commit();
                    return n;
                }
            }
        }

        public async Task<int> DeleteGroup(int GroupID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_UserGroup", new { id1 = 3, GroupID }, commandType: CommandType.StoredProcedure);
            }
        }

        private static async Task SaveRights(SqlConnection db, SqlTransaction tr, int GroupID, CheckedListBox _chk)
        {
            for (int i = 0; i < _chk.Items.Count; i++)
            {
                await db.ExecuteAsync("sp_UserGroup", new
                {
                    id1 = 5,
                    GroupID,
                    OperationValue = _chk.Items[i].ToString(),
                    Acess = _chk.GetItemChecked(i)
                }, tr, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
