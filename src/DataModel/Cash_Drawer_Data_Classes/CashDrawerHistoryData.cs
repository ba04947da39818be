/*
 * Reads and writes cash-drawer open history through the stored procedure sp_OpenCashDrawer, where
 * a Mode parameter picks the operation: 5 lists records and 1 inserts one. Each call builds its
 * own connection from SqlCon.ReadCon(), opens it synchronously and disposes it when done, so no
 * connection state is shared between calls.
 */
using Common.Cash_Drawer_Classes;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.Open_Cash_Drawer_Repisotory_Classes;
using System.Data;
using System.Data.SqlClient;

namespace DataModel.Cash_Drawer_Data_Classes
{
    public class CashDrawerHistoryData : IRepisotoryCashDrawerHistory
    {
        public async Task<List<CashDrawerHistoryClass>> GetAll()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Dapper maps result columns onto CashDrawerHistoryClass properties by name.
                return (await db.QueryAsync<CashDrawerHistoryClass>("sp_OpenCashDrawer", new
                {
                    Mode = 5,
                }, null, null, CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Returns the affected-row count reported by the procedure, which is -1 if it runs with
        /// NOCOUNT on.
        /// </summary>
        public async Task<int> Insert(CashDrawerHistoryClass cashDrawerHistory)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // MachineName comes from the running computer, not from the passed object, so
                // every record is tagged with the machine that inserted it.
                return await db.ExecuteAsync("sp_OpenCashDrawer", new DynamicParameters(new
                {
                    Mode = 1,
                    cashDrawerHistory.Reason,
                    cashDrawerHistory.UserID,
                    cashDrawerHistory.OpenTime,
                    MachineName = Environment.MachineName,
                    cashDrawerHistory.ZReport
                }), null, null, CommandType.StoredProcedure);
            }
        }
    }
}
