/*
 * Data access for job records, each carrying a customer, make, model, fault, promise date, amounts
 * and a barcode, with every operation routed through the stored procedure sp_Jobs and chosen by
 * the id1 value sent with it. Most methods use Dapper to map rows onto JobClass or the report row
 * types, opening a fresh connection per call and closing it on dispose. The GetAll overloads
 * taking dates or a barcode instead use a SqlCommand with typed parameters and a SqlDataAdapter to
 * return a DataTable. Insert returns the new key from an output parameter; the other writers
 * return the count Dapper reports from ExecuteAsync.
 */
using Common.Jobs_Classes;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace DataModel.Jobs_Data_Classes
{
    public class JobsData : IRepository.Jobs_Repisotory_Classes.IRepisotoryJobs
    {
        

        public async Task<List<JobClass>> GetAll()
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<JobClass>("sp_Jobs", new { id1 = 8, ID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<System.Data.DataTable> GetAll(DateTime from, DateTime to)
        {
            using (SqlConnection con = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                // Plain ADO.NET is used here so the result fills a DataTable whose columns follow
                // whatever the procedure returns, with no mapping class needed.
                using (SqlCommand cmd = new SqlCommand("sp_Jobs", con))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 14;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = 0;
                    // SqlDbType.Date sends only the date part, so any time of day in from or to is
                    // dropped before the procedure sees it.
                    cmd.Parameters.Add("@From", SqlDbType.Date).Value = from;
                    cmd.Parameters.Add("@To", SqlDbType.Date).Value = to;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    // Fill reads the whole result on the calling thread before the method returns,
                    // even though the method is marked async; the connection was already open, so
                    // the adapter leaves it open for the using block to close.
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }

            }
        }
        public async Task<System.Data.DataTable> GetAll(string barcode)
        {
            using (SqlConnection con = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                }
                using (SqlCommand cmd = new SqlCommand("sp_Jobs", con))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 13;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = 0;
                    // No size is set on the NVarChar parameter, so its length is taken from the
                    // barcode value passed in.
                    cmd.Parameters.Add("@Barcode", SqlDbType.NVarChar).Value = barcode;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    dataAdapter.Fill(dataTable);
                    return dataTable;
                }

            }
        }      
        public async Task<JobClass?> GetAll(int _ID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Returns the job for _ID, or null when none matches; id1 5 is also used by
                // GetAllRep, which maps the same call onto report rows instead.
                return await db.QueryFirstOrDefaultAsync<JobClass>("sp_Jobs", new { id1 = 5, ID = _ID }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<JobClass?> GetAutoBarcode()
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Takes the first row from this branch of the procedure, or null if it returns
                // none; no key is passed, so the procedure alone decides which row comes back.
                return await db.QueryFirstOrDefaultAsync<JobClass>("sp_Jobs", new { id1 = 12, ID = 0 }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<List<EPOSReports.JobClassRep>> GetAllRep(int _ID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<EPOSReports.JobClassRep>("sp_Jobs", new { id1 = 5, ID = _ID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<List<EPOSReports.JobTokenClass>> GetAllTokRep(int _ID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Same shape as GetAllRep but on another id1 branch, mapping the rows onto
                // JobTokenClass.
                return (await db.QueryAsync<EPOSReports.JobTokenClass>("sp_Jobs", new { id1 = 15, ID = _ID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<List<JobClass>> GetAllbyCustomer(int _CustomerID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // The customer key travels in the Cus parameter while ID stays 0.
                return (await db.QueryAsync<JobClass>("sp_Jobs", new { id1 = 11, ID = 0, Cus = _CustomerID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<int> Insert(JobClass jobClass)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                var P = new DynamicParameters();
                // @ID is an output parameter that the procedure fills with the new job's key.
                P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                // Collected is always sent as 1 here; Cus carries the job's Color and Loc its
                // Barcode, the same mapping Update uses, so a change to one should be mirrored in
                // the other.
                P.AddDynamicParams(new
                {
                    id1 = 1,
                    CustomerID = jobClass.CustomerID,
                    Make = jobClass.Make,
                    Model = jobClass.Model,
                    Fault = jobClass.Fault,
                    PromiseDate = jobClass.PromiseDate,
                    InvoiceAmt = jobClass.InvoiceAmount,
                    Deposit = jobClass.Deposit,
                    Collected = 1,
                    Sign = jobClass.Sign,
                    StatusID= jobClass.StatusID,
                    Cus = jobClass.Color,
                    Loc = jobClass.Barcode,
                });
                await db.ExecuteAsync("sp_Jobs", P, commandType: CommandType.StoredProcedure);

                // The output is read only after the await, since the value exists once the
                // procedure has run.
                return P.Get<int>("@ID");
            }
        }
        public async Task<int> Update(JobClass jobClass)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Sends the job's ID as id alongside the same fields as Insert; the return is the
                // affected-row count Dapper reports, not a key.
                return await db.ExecuteAsync("sp_Jobs", new
                {
                    id1 = 2,
                    id = jobClass.ID,
                    CustomerID = jobClass.CustomerID,
                    Make = jobClass.Make,
                    Model = jobClass.Model,
                    Fault = jobClass.Fault,
                    PromiseDate = jobClass.PromiseDate,
                    InvoiceAmt = jobClass.InvoiceAmount,
                    Deposit = jobClass.Deposit,
                    Collected = 1,
                    Sign = jobClass.Sign,
                    StatusID = jobClass.StatusID,
                    Cus = jobClass.Color,
                    Loc = jobClass.Barcode,
                }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> UpdateVisible(JobClass jobClass, bool visible)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Only the job key and the visible flag are sent, so every other field of jobClass
                // is ignored.
                return await db.ExecuteAsync("sp_Jobs", new
                {
                    id1 = 9,
                    id = jobClass.ID,
                    visible = visible
                }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> UpdateJobStatus(JobClass jobClass, int statusID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // The new status comes from statusID, not from jobClass.StatusID; only jobClass.ID
                // is read from the object.
                return await db.ExecuteAsync("sp_Jobs", new
                {
                    id1 = 10,
                    id = jobClass.ID,
                    statusID = statusID
                }, commandType: CommandType.StoredProcedure);
            }
        }
        public async Task<int> Delete(JobClass jobClass)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Only the key of jobClass is used; the count of affected rows from ExecuteAsync
                // is returned.
                return await db.ExecuteAsync("sp_Jobs", new { id1 = 4, ID = jobClass.ID }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
