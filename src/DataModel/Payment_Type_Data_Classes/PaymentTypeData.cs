/*
 * Reads and writes payment-type rows through the single stored procedure sp_PaymentType, using
 * Dapper over a SqlConnection built from SqlCon.ReadCon(). Every method creates, opens and
 * disposes its own connection inside a using block, so no connection or other state is shared
 * between calls and the methods can be called in any order. The methods differ mainly in the
 * integer id1 value they pass, plus any PayID or flag arguments. Queries map rows by column name
 * and return them as a List, while Insert, Update and Delete return the count that ExecuteAsync
 * reports.
 */
using Common.OrderClasses;
using Common.Payment_Type_Classes;
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository.Payment_Type_Repisotory_Classes;
using System.Data;
using System.Data.SqlClient;

namespace DataModel.Payment_Type_Data_Classes;

/// <summary>
/// Holds no fields, so an instance carries nothing between calls and one instance can serve any
/// number of them.
/// </summary>
public class PaymentTypeData : IRepisotoryPaymentType
{
    public async Task<List<PaymentType>> GetAll()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            // A newly built SqlConnection starts closed, so this always opens it here; otherwise
            // Dapper would open and close it around the single call itself.
            if (db.State == ConnectionState.Closed)
                db.Open();
            // Sends id1 = 3; GetAllOld sends the same value but maps the rows onto PaymentMethod
            // instead of PaymentType.
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)3 }, commandType: CommandType.StoredProcedure);
            // ToList holds every row before the using block disposes the connection; when no row
            // comes back the caller gets an empty list, not null.
            return result.ToList();
        }
    }

    /// <summary>
    /// This is function for get all but only for the payment screen
    /// </summary>
    public async Task<List<PaymentType>> GetAllS()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)9 }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    /// <summary>
    /// Overload of GetAll that sends id1 = 5 together with the given PayID; when nothing matches it
    /// returns an empty list.
    /// </summary>
    public async Task<List<PaymentType>> GetAll(int _PayID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)5, PayID = _PayID }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    public async Task<List<PaymentType>> GetAllRef()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)6 }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    public async Task<List<PaymentType>> GetAllOnCustomer()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)7 }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    public async Task<List<PaymentType>> GetAllShowchange()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentType>("sp_PaymentType", new { id1 = (int)8 }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    /// <summary>
    /// Makes the same call as GetAll() with id1 = 3, but Dapper fills only those PaymentMethod
    /// members whose names match returned columns.
    /// </summary>
    public async Task<List<PaymentMethod>> GetAllOld()
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();
            var result = await db.QueryAsync<PaymentMethod>("sp_PaymentType", new { id1 = (int)3 }, commandType: CommandType.StoredProcedure);
            return result.ToList();
        }
    }

    public async Task<int> Insert(PaymentType _PayType)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            // Unlike Update, no PayID is sent here; only the method name and the five flags are
            // passed.
            var P = new DynamicParameters();
            P.AddDynamicParams(new
            {
                id1 = (int)1,
                PayMethod = _PayType.PayMethod,
                OpenCashDrawer = _PayType.OpenCashDrawer,
                ShowOnRefund = _PayType.ShowOnRefund,
                ShowOnCustomerPayment = _PayType.ShowOnCustomerPayment,
                ShowChangeScreen = _PayType.ShowChangeScreen,
                ShowOnPayScreen = _PayType.ShowOnPayScreen
            });
            // The result is the affected-row count from ExecuteAsync, not a new PayID; it can be
            // -1 if the procedure turns row counting off.
            return await db.ExecuteAsync("sp_PaymentType", P, commandType: CommandType.StoredProcedure);
        }
    }

    public async Task<int> Update(PaymentType _PayType)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            // PayID is sent with the flags, so the caller must pass a PaymentType whose PayID is
            // already set.
            return await db.ExecuteAsync("sp_PaymentType", new
            {
                id1 = (int)2,
                PayID = _PayType.PayID,
                PayMethod = _PayType.PayMethod,
                OpenCashDrawer = _PayType.OpenCashDrawer,
                ShowOnRefund = _PayType.ShowOnRefund,
                ShowOnCustomerPayment = _PayType.ShowOnCustomerPayment,
                ShowChangeScreen = _PayType.ShowChangeScreen,
                ShowOnPayScreen = _PayType.ShowOnPayScreen
            }, commandType: CommandType.StoredProcedure);
        }
    }

    public async Task<int> Delete(int _PayID)
    {
        using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
        {
            if (db.State == ConnectionState.Closed)
                db.Open();

            // Only PayID is sent; a return of 0 usually means no row had that id.
            return await db.ExecuteAsync("sp_PaymentType", new
            {
                id1 = (int)4,
                PayID = _PayID
            }, commandType: CommandType.StoredProcedure);
        }
    }
}
