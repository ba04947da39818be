using System.Data;
using System.Data.SqlClient;
using Common.UserClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using Data.User_Data_Classes;
using DataModel.DialogBoxes_Classes;

namespace DataModel.Acess_Data_Classes
{
    /// <summary>
    /// Manager override: when the signed-in user lacks a right, another user types a password and
    /// the operation goes ahead only if that user's group holds the right.
    /// </summary>
    public static class AcessData
    {
        public static async Task<bool> Acess(string _Acess, Form _Parent, int UserID)
        {
            string _Password;
            using (Form_Keyboard frm = new Form_Keyboard())
            {
                frm.KeyText = string.Empty;
                frm.ShowDialog(_Parent);
                if (!frm.Send)
                    return false;
                _Password = frm.SendText;
            }

            User _Manager;
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // sp_User id1 4: the user with this password.
                _Manager = await db.QueryFirstOrDefaultAsync<User>("sp_User", new { id1 = 4, Password = _Password }, commandType: CommandType.StoredProcedure);
            }
            if (_Manager == null || _Manager.UserID == UserID)
                return false;

            foreach (var m in await new UserData().GetAllUserAcessbyUserID(_Manager.UserID))
            {
                if (m.OperationValue == _Acess && m.Acess)
                    return true;
            }
            return false;
        }
    }
}
