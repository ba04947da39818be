/*
 * Reads and writes reason records and reason types through the single stored procedure sp_Reason,
 * with a flag parameter choosing the operation for each method. Each method builds its own
 * SqlConnection from SqlCon.ReadCon(), makes one Dapper call and disposes the connection when its
 * using block ends, so calls share no state and need no order. Queries map rows onto ReasonClass
 * or ReasonTypeClass, and writes return the count that ExecuteAsync reports.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using IRepository.Reason_Repisotory_Classes;
using Data.DB_Connection_Helper_Classes;
using Common.Reason_Classes;
using System.Collections.Generic;

namespace DataModel.Reason_Data_Classes
{
    public class ReasonData : IRepisotoryReason
    {
        public async Task<List<ReasonClass>> GetAll()
        {
            // Opening explicitly keeps the connection open across the query, since Dapper
            // otherwise opens and closes a closed connection itself.
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ReasonClass>("sp_Reason", new { @flag = 4 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Same as the parameterless overload except flag 6 plus TypeID, so the procedure can
        /// narrow the list to one type.
        /// </summary>
        public async Task<List<ReasonClass>> GetAll(int typeID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ReasonClass>("sp_Reason", new { @flag = 6, @TypeID = typeID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<ReasonClass> GetAllbyID(int id)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Yields null when no row comes back, and only the first row is mapped if several
                // match.
                return await db.QueryFirstOrDefaultAsync<ReasonClass>("sp_Reason", new { @flag = 7, @ID = id }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<List<ReasonTypeClass>> GetAllTypes()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<ReasonTypeClass>("sp_Reason", new { @flag = 5 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<int> Insert(ReasonClass _Reason)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var parameter = new DynamicParameters();
                // Carries the same fields Update sends but no ID, so the procedure receives no key
                // for the new row.
                parameter.AddDynamicParams(new { @flag = 1, @Reason = _Reason.Reason, @TypeID = _Reason.TypeID, @Discount = _Reason.Discount, @DisType = _Reason.DisType });

                // The result is the affected-row count, which SQL Server reports as -1 when the
                // procedure sets NOCOUNT ON.
                return await db.ExecuteAsync("sp_Reason", parameter, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Update(ReasonClass _Reason)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                var parameter =
                    new { @flag = 2, @ID = _Reason.ID, @Reason = _Reason.Reason, @TypeID = _Reason.TypeID, @Discount = _Reason.Discount, @DisType = _Reason.DisType };

                return await db.ExecuteAsync("sp_Reason", parameter, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Delete(ReasonClass _Reason)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Only ID is read from _Reason, and a null argument throws before any database
                // call is made.
                return await db.ExecuteAsync("sp_Reason", new { @flag = 3, @ID = _Reason.ID }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
