/*
 * Reads and writes float records through the one stored procedure sp_Floot, with the id1 argument
 * choosing which branch of it runs and ID carrying a key or 0. Each method opens its own
 * connection, makes one Dapper call and disposes the connection when its using block ends, so no
 * state is shared between calls.
 */
using Common.FloatClasses;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace DataModel.Float_Data_Classes
{
    public class FloatData : IRepository.FloatRepisotoryClasses.IRepisotoryFloat
    {

     

        public async Task<Common.FloatClasses.FloatClass> GetAllFloat()
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // QueryFirstOrDefaultAsync yields the first row mapped onto FloatClass, or null
                // when the procedure returns no rows.
                return await db.QueryFirstOrDefaultAsync<Common.FloatClasses.FloatClass>("sp_Floot", new { id1 = 3, ID = 0 }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<Common.FloatClasses.FloatClass> GetAllFloatByDate()
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.QueryFirstOrDefaultAsync<Common.FloatClasses.FloatClass>("sp_Floot", new { id1 = 4, ID = 0 }, commandType: CommandType.StoredProcedure);
            }
        }



        public async Task<List<Common.FloatClasses.FloatClass>> GetAllFloatRep(int _ID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<Common.FloatClasses.FloatClass>("sp_Floot", new { id1 = 5, ID = _ID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        } 
        public async Task<int> Insert(Common.FloatClasses.FloatClass _Float)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                var P = new DynamicParameters();
                // @ID is declared as an output parameter so the procedure can write the new
                // record's key into it.
                P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                // The amount is sent as text with two decimals, e.g. 12.5 becomes "12.50", using
                // the current culture's decimal separator; Date and Time both come from the local
                // clock, Time as 24-hour HH:mm such as 14:05.
                P.AddDynamicParams(new
                {
                    id1 = 1,
                    A = _Float.FloatAmount.ToString("0.00"),
                    UserID = _Float.UserID,
                    Date = DateTime.Now,
                    Time = DateTime.Now.ToString("HH:mm"),
                    Terminal = Environment.MachineName,
                });
                await db.ExecuteAsync("sp_Floot", P, commandType: CommandType.StoredProcedure);

                // The output value is only filled once the procedure has run, so it is read after
                // the await.
                return P.Get<int>("@ID");
            }
        }        
     
    }
}
