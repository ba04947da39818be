/*
 * Wraps a single SQL Server stored procedure for expense headers and another for expense detail
 * rows, exposing them as async repository calls through Dapper. Each method opens its own
 * connection from ReadCon() and calls one of the two procedures. It passes a fixed integer in Para
 * plus whatever key or values the operation needs, and disposes the connection when the using
 * block ends. Reads map result rows onto SetupExpense or ExpenseDetails. Writes return whatever
 * ExecuteAsync reports, except header Insert, which returns an output parameter. No state is kept
 * between calls, so methods can be called in any order.
 */
using Common.ExpensesClasses;
using Dapper;
using IRepository.ExpenseRepisotoryClasses;
using System.Data;
using System.Data.SqlClient;
using static Data.DB_Connection_Helper_Classes.SqlCon;

namespace DataModel.Expense_Data_Classes
{
    /// <summary>
    /// Stateless implementation of IRepisotoryExpenses; callers such as ExpenseDataEvent create a
    /// new instance per operation.
    /// </summary>
    public class ExpenseData : IRepisotoryExpenses
    {
        public async Task<List<SetupExpense>> GetAll()
        {
            // The connection is created closed, so the state check always opens it here; the using
            // block closes and disposes it even if the query throws.
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Para is the fixed code this method sends to sp_Expense; Para2 is sent as 0
                // because no single expense is targeted.
                var _Id = new { Para = 3, Para2 = 0 };
                // QueryAsync maps each returned column onto the SetupExpense property of the same
                // name; columns with no matching property are ignored.
                var _ExpenseList = await db.QueryAsync<SetupExpense>("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }

        /// <summary>
        /// Looks up detail data by the expense key passed in Para2, using the same Para code 3 as
        /// GetAll but against sp_ExpenseDetails.
        /// </summary>
        public async Task<ExpenseDetails> GetAllD(int _ExpID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 3, Para2 = _ExpID };
                // Returns only the first row mapped, or the type's default (null for a class) when
                // the procedure returns no rows.
                var _ExpenseList = await db.QueryFirstOrDefaultAsync<ExpenseDetails>("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList);
            }
        }

        public async Task<int> Insert(SetupExpense _SetupExpense)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var P = new DynamicParameters();
                // Declares @ExpenseID as an output parameter with no input value, so the procedure
                // can write the new key back into it.
                P.Add("@ExpenseID", null, DbType.Int32, ParameterDirection.Output);
                // Merges the anonymous object's properties into the same parameter set, so the
                // call sends @ExpenseID together with Para and Para2.
                P.AddDynamicParams(new { Para = 1, Para2 = _SetupExpense.ExpenseName });
                await db.ExecuteAsync("sp_Expense", P, commandType: CommandType.StoredProcedure);
                // Output values are only readable after ExecuteAsync has completed; reading it
                // earlier would not see the procedure's value.
                return P.Get<Int32>("@ExpenseID");
            }
        }

        public async Task<int> Update(SetupExpense _SetupExpense)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Sends the existing key in Para2 and the new name in Para3, unlike Insert, which
                // sends the name in Para2.
                var _Id = new { Para = 2, Para2 = _SetupExpense.ExpenseID, Para3 = _SetupExpense.ExpenseName };
                // The int returned is Dapper's affected-row count for the call, not an ID.
                var _UpTag = await db.ExecuteAsync("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }

        public async Task<int> Delete(SetupExpense _SetupExpense)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Only ExpenseID is sent; the name on the passed object is not used.
                var _Id = new { Para = 4, Para2 = _SetupExpense.ExpenseID };
                var _UpTag = await db.ExecuteAsync("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }
        public async Task<int> UpdateWeb(int expID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // UpdateWeb, UpdateWebUpd and UpdateWebDel differ only in the Para code (6, 8, 10)
                // and pair with GetAllWeb, GetAllWebUpd and GetAllWebDel (5, 7, 9).
                var _Id = new { Para = 6, Para2 = expID };
                var _UpTag = await db.ExecuteAsync("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }
        public async Task<int> UpdateWebUpd(int expID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 8, Para2 = expID };
                var _UpTag = await db.ExecuteAsync("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }
        public async Task<int> UpdateWebDel(int expID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 10, Para2 = expID };
                var _UpTag = await db.ExecuteAsync("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }
        public async Task<int> UpdateExpDWeb(int expID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Reuses code 6 but against sp_ExpenseDetails, so the same number reaches a
                // different procedure than in UpdateWeb.
                var _Id = new { Para = 6, Para2 = expID };
                var _UpTag = await db.ExecuteAsync("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }

        public async Task<int> UpdateExpDWebUpd(int expID)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 8, Para2 = expID };
                var _UpTag = await db.ExecuteAsync("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }

        #region ExpenseDetail
        public async Task<int> Insert(ExpenseDetails _ExpenseDetail)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var P = new DynamicParameters();
                // Para5 records the name of the machine running this code, taken from the
                // environment rather than from the detail object.
                P.AddDynamicParams(new { Para = 1, Para2 = _ExpenseDetail.ExpenseID, Para3 = _ExpenseDetail.Amount, Para4 = _ExpenseDetail.UserID, Para5 = Environment.MachineName, Para6 = _ExpenseDetail.Reason });
                var _UpTag = await db.ExecuteAsync("sp_ExpenseDetails", P, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }

        public async Task<int> Update(ExpenseDetails _ExpenseDetail)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Detail rows are keyed by ExpenseDetailID, not ExpenseID, and only Amount and
                // Reason are sent for change.
                var _Id = new { Para = 2, Para2 = _ExpenseDetail.ExpenseDetailID, Para3 = _ExpenseDetail.Amount, Para4 = _ExpenseDetail.Reason };
                var _UpTag = await db.ExecuteAsync("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }

        public async Task<int> Delete(ExpenseDetails _ExpenseDetail)
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 4, Para2 = _ExpenseDetail.ExpenseDetailID };
                var _UpTag = await db.ExecuteAsync("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_UpTag);
            }
        }
        #endregion

        //--website repository
        public async Task<List<SetupExpense>> GetAllWeb()
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Same shape as GetAll, differing only in the Para code sent.
                var _Id = new { Para = 5, Para2 = 0 };
                var _ExpenseList = await db.QueryAsync<SetupExpense>("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }

        public async Task<List<SetupExpense>> GetAllWebUpd()
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 7, Para2 = 0 };
                var _ExpenseList = await db.QueryAsync<SetupExpense>("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }

        public async Task<List<SetupExpense>> GetAllWebDel()
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 9, Para2 = 0 };
                var _ExpenseList = await db.QueryAsync<SetupExpense>("sp_Expense", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }

        public async Task<List<ExpenseDetails>> GetAllExpDWeb()
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Only Para is sent, with no Para2, so the procedure receives no key for this
                // call.
                var _Id = new { Para = 5 };
                var _ExpenseList = await db.QueryAsync<ExpenseDetails>("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }
        public async Task<List<ExpenseDetails>> GetAllExpDWebUpd()
        {
            using (IDbConnection db = new SqlConnection(ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var _Id = new { Para = 7 };
                var _ExpenseList = await db.QueryAsync<ExpenseDetails>("sp_ExpenseDetails", _Id, commandType: CommandType.StoredProcedure);
                return (_ExpenseList.ToList());
            }
        }
    }
}
