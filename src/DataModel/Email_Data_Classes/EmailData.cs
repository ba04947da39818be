/*
 * Reads and writes email settings through the sp_Email stored procedure, opening a new connection
 * for each call. The operation is chosen by Mode: 1 insert, 2 update, 3 list all, 5 delete, 7
 * fetch the default entry. Results come back as EmailClass objects, or as the affected-row count
 * from ExecuteAsync.
 */
using Common.EmailClasses;
using Dapper;
using DataModel.DB_Connection_Helper_Classes;
using IRepository.EmailRepisotoryClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DataModel.Email_Data_Classes
{
    public class EmailData:IRepisotoryEmail
    {
        public async Task<List<EmailClass>> GetAllEmail()
        {

            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<EmailClass>("sp_Email", new { Mode = 3 }, commandType: CommandType.StoredProcedure)).ToList();

            }
        }

        /// <summary>
        /// QueryFirstOrDefaultAsync returns null when the procedure yields no rows, and only the
        /// first row when it yields several.
        /// </summary>
        public async Task<EmailClass> GetDefEmail()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.QueryFirstOrDefaultAsync<EmailClass>("sp_Email", new { Mode = 7 }, commandType: CommandType.StoredProcedure);

            }
        }

        public async Task<int> Insert(EmailClass _Email)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }

                // Unlike Update, no ID is sent and no output parameter is declared, so the return
                // value is a row count and the new row's ID is not available to the caller.
                DynamicParameters param = new DynamicParameters();
                param.AddDynamicParams(new {Mode=1,_Email.Server,_Email.SMTP,_Email.Email,_Email.Password,_Email.Port,_Email.SSL,_Email.DefaultEmail,_Email.CC});
                return await db.ExecuteAsync("sp_Email", param, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Update(EmailClass _Email)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.ExecuteAsync("sp_Email", new { Mode=2,_Email.ID,_Email.Server,_Email.SMTP,_Email.Email,_Email.Password,_Email.Port,_Email.SSL,_Email.DefaultEmail,_Email.CC }, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Takes a bare ID, so callers need not load the whole record before deleting, and returns
        /// the affected-row count.
        /// </summary>
        public async Task<int> Delete(int _id)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.ExecuteAsync("sp_Email", new { Mode=5,ID = _id }, commandType: CommandType.StoredProcedure);
            }
        }

    }
}
