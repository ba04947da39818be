/*
 * Reads and updates stock records through the stored procedure sp_Stock, using Dapper over a fresh
 * SqlConnection from SqlCon.ReadCon() in every method, so no connection or state is shared between
 * calls. Each method picks an id1 value and adds whatever ID, productID, batchNo or date arguments
 * it needs. Single-row lookups return the first row or null, and list lookups return lists that
 * may be empty. GetStockDetail is the one method that chains calls: it loads report rows, then
 * runs a second sp_Stock query per row on the same open connection to fill that row's ordDetail.
 * Insert returns the value the procedure writes to its @ID output parameter.
 */
using Common.Order_Classes;
using Common.Products_Classes;
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository.Product_Repisotory_Classes;
using System.Data;
using System.Data.SqlClient;

namespace DataModel.Product_Data_Classes;

public class StockData : IRepisotoryStockHistory, IDisposable
{

    /// <summary>
    /// Only suppresses finalization; each method disposes its own connection, so the object holds
    /// nothing that needs releasing here.
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// fromDate and toDate go to the procedure as strings without change, so they must be in a form
    /// it can convert.
    /// </summary>
    public async Task<List<StockDetailReport>> GetStockDetail(string fromDate, string toDate)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryAsync<StockDetailReport>("sp_Stock", new
            {
                id1 = (int)33,
                ID = 0,
                fromDate,
                toDate,
            }, commandType: CommandType.StoredProcedure);

            var data = result.ToList();
            // An empty report skips the per-row queries entirely.
            if(data!=null && data.Count > 0)
            {
                // Runs one extra query per report row, awaited one after another on the same
                // connection; for example, 10 report rows mean 11 round trips in total.
                foreach(var item in data)
                {
                    var result1 = await db.QueryAsync<OrderStock>("sp_Stock", new
                    {
                        id1 = (int)34,
                        ID = item.ID,
                    }, commandType: CommandType.StoredProcedure);
                    // Each item is a reference held in the buffered result, so setting ordDetail
                    // here changes the rows that are returned below.
                    item.ordDetail = result1.ToList();
                }
            }
            // Dapper's buffered result is enumerated again here and ToList copies the same object
            // references, so each returned row carries the ordDetail list set in the loop.
            return result.ToList();
        }
    }
    public async Task<List<StockHistory>> GetStockHistory()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryAsync<StockHistory>("sp_Stock", new
            {
                id1 = (int)11,
                ID = 0,
            }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    /// <summary>
    /// Filters by productID with id1 = 28; when no row matches the list is empty.
    /// </summary>
    public async Task<List<StockHistory>> GetStockForBatch(int productID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryAsync<StockHistory>("sp_Stock", new
            {
                id1 = (int)28,
                ID = 0,
                productID,
            }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    /// <summary>
    /// Uses the same id1 = 21 query as GetStockForLess1 but keeps only the first row, or null when
    /// none comes back.
    /// </summary>
    public async Task<StockHistory?> GetStockForLess(int productID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryFirstOrDefaultAsync<StockHistory?>("sp_Stock", new
            {
                id1 = (int)21,
                ID = 0,
                productID,
            }, commandType: CommandType.StoredProcedure);
            return result;
        }
    }

    /// <summary>
    /// Same query as GetStockForLess, but it returns every row in the order the procedure yields
    /// them.
    /// </summary>
    public async Task<List<StockHistory>> GetStockForLess1(int productID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryAsync<StockHistory>("sp_Stock", new
            {
                id1 = (int)21,
                ID = 0,
                productID,
            }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    /// <summary>
    /// Looks up by the stock row ID rather than by productID; the result is null when no row
    /// matches.
    /// </summary>
    public async Task<StockHistory?> GetStockForCheckQty(int iD)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryFirstOrDefaultAsync<StockHistory?>("sp_Stock", new
            {
                id1 = (int)27,
                ID = iD,
            }, commandType: CommandType.StoredProcedure);
            return result;
        }
    }

    /// <summary>
    /// Sends no filter beyond ID = 0 and keeps only the first returned row, or null.
    /// </summary>
    public async Task<StockHistory?> GetStockNewBatch()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryFirstOrDefaultAsync<StockHistory?>("sp_Stock", new
            {
                id1 = (int)23,
                ID = 0,
            }, commandType: CommandType.StoredProcedure);
            return result;
        }
    }

    /// <summary>
    /// Matches on batchNo; the result is null when the procedure returns no row for that value.
    /// </summary>
    public async Task<StockHistory?> GetStockExistBatch(string batchNo)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryFirstOrDefaultAsync<StockHistory?>("sp_Stock", new
            {
                id1 = (int)24,
                ID = 0,
                batchNo,
            }, commandType: CommandType.StoredProcedure);
            return result;
        }
    }

    /// <summary>
    /// Passes prdID under the parameter name productID, the name the other product lookups also
    /// use.
    /// </summary>
    public async Task<StockHistory?> GetStockBatch(int prdID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            var result = await db.QueryFirstOrDefaultAsync<StockHistory?>("sp_Stock", new
            {
                id1 = (int)26,
                ID = 0,
                productID = prdID
            }, commandType: CommandType.StoredProcedure);
            return result;
        }
    }

    /// <summary>
    /// Sends the same id1 = 11 and ID = 0 as GetStockHistory but fills an untyped DataTable; Fill
    /// runs synchronously, so the returned task is already complete.
    /// </summary>
    public async Task<DataTable> GetStockHistoryDt()
    {
        using (SqlConnection connection = new SqlConnection(SqlCon.ReadCon()))
        {
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            using (SqlCommand cmd = new SqlCommand("sp_Stock", connection))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 11;
                cmd.Parameters.Add("@ID", SqlDbType.Int).Value = 0;
                // The connection is already open, so Fill leaves it open and the using block
                // closes it afterwards.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }
    }

    public async Task<int> Insert(StockHistory stockHistory)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            // @ID is registered as an Int32 output so that its value can be read back once the
            // call finishes.
            var P = new DynamicParameters();
            P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
            // MachineTime is the local clock as hours and minutes only, for example 14:05.
            // MachineID is this computer's name, MachineUser carries the UserID, and the other
            // values are copied from stockHistory.
            P.AddDynamicParams(new
            {
                id1 = 1,
                productID = stockHistory.ProductID,
                stockHistory.Stock,
                MachineTime = DateTime.Now.ToString("HH:mm"),
                MachineUser = stockHistory.UserID,
                stockHistory.SupplierID,
                MachineID = Environment.MachineName,
                stockHistory.Type,
                stockHistory.BatchNo,
                stockHistory.Cost,
                stockHistory.StockOut,
            });
            await db.ExecuteAsync("sp_Stock", P, commandType: CommandType.StoredProcedure);
            // Read only after ExecuteAsync completes; if the procedure leaves @ID null, Get<int>
            // throws rather than returning 0.
            return P.Get<int>("@ID");
        }
    }

    public async Task<int> UpdateStock(int iD, int stock)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            // Sends the new stock value for the row with ID iD and returns the affected-row count
            // from ExecuteAsync.
            return await db.ExecuteAsync("sp_Stock", new
            {
                id1 = (int)2,
                ID = iD,
                stock
            }, commandType: CommandType.StoredProcedure);
        }
    }
}
