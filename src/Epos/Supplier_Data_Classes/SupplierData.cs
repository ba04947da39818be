using System.Data;
using System.Data.SqlClient;
using Common.SupplierClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.SupplierRepisotoryClasses;

namespace DataModel.Supplier_Data_Classes
{
    /// <summary>
    /// Suppliers through sp_Supplier: selectoption 1 insert, 2 update, 3 list (7, find or create
    /// by name, is ImportProductData's).
    /// </summary>
    public class SupplierData : IRepisotorySupplier
    {
        /// <summary>
        /// Not part of IRepisotorySupplier, so listing is reachable only through SupplierData
        /// itself.
        /// </summary>
        public async Task<IEnumerable<SupplierClass>> GetAll()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Dapper buffers QueryAsync by default, so the rows are read before the connection
                // is disposed.
                return await db.QueryAsync<SupplierClass>("sp_Supplier", new { selectoption = 3 }, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Returns the new SupplierID from the output parameter, not a row count.
        /// </summary>
        public async Task<int> Insert(SupplierClass _Supplier)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                DynamicParameters P = new DynamicParameters();
                // Filled only once the procedure has run, so P.Get must come after ExecuteAsync.
                P.Add("@SupplierID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new
                {
                    selectoption = 1,
                    _Supplier.SupplierCode,
                    _Supplier.SupplierName,
                    _Supplier.Type,
                    _Supplier.Term,
                    _Supplier.Address,
                    _Supplier.PhoneNo,
                    _Supplier.MobileNo,
                    _Supplier.Fax,
                    _Supplier.Email,
                    _Supplier.IsActive,
                    _Supplier.CreditAmount,
                });
                await db.ExecuteAsync("sp_Supplier", P, commandType: CommandType.StoredProcedure);
                return P.Get<int>("@SupplierID");
            }
        }

        public async Task<int> Update(SupplierClass _Supplier)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // SupplierID picks the row; the other fields match Insert's list one for one.
                return await db.ExecuteAsync("sp_Supplier", new
                {
                    selectoption = 2,
                    _Supplier.SupplierID,
                    _Supplier.SupplierCode,
                    _Supplier.SupplierName,
                    _Supplier.Type,
                    _Supplier.Term,
                    _Supplier.Address,
                    _Supplier.PhoneNo,
                    _Supplier.MobileNo,
                    _Supplier.Fax,
                    _Supplier.Email,
                    _Supplier.IsActive,
                    _Supplier.CreditAmount,
                }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
