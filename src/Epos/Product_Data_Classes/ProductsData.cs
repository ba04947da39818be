using System.Data;
using System.Data.SqlClient;
using Common.ProductsClasses;
using Common.Products_Classes;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.ProductRepisotoryClasses;

namespace DataModel.Product_Data_Classes
{
    /// <summary>
    /// Products through sp_Products: id1 1 insert, 2 update, 4 delete, 5 price change, 6 a barcode
    /// no product uses yet (20 and 21 move stock for OrderData).
    /// </summary>
    public class ProductsData : IRepisotoryProduct
    {
        public async Task<int> Insert(Product _Product)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                DynamicParameters P = new DynamicParameters();
                // The output value is filled only once the procedure has run, so P.Get must follow
                // ExecuteAsync.
                P.Add("@ProductID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                // Member names become procedure parameters: Description carries ProductName,
                // EposDepartmentID carries DID, VatType carries VatTypeID.
                P.AddDynamicParams(new
                {
                    id1 = 1,
                    _Product.Barcode,
                    Description = _Product.ProductName,
                    _Product.Cost,
                    _Product.Retail,
                    _Product.RetailEx,
                    _Product.VatAmt,
                    _Product.KgPrice,
                    _Product.CaseQty,
                    _Product.SupplierID,
                    EposDepartmentID = _Product.DID,
                    _Product.Vat,
                    VatType = _Product.VatTypeID,
                });
                await db.ExecuteAsync("sp_Products", P, commandType: CommandType.StoredProcedure);
                return P.Get<int>("@ProductID");
            }
        }

        /// <summary>
        /// Same fields as Insert plus ProductID to pick the row; returns ExecuteAsync's
        /// affected-row count, not an id.
        /// </summary>
        public async Task<int> Update(Product _Product)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return await db.ExecuteAsync("sp_Products", new
                {
                    id1 = 2,
                    _Product.ProductID,
                    _Product.Barcode,
                    Description = _Product.ProductName,
                    _Product.Cost,
                    _Product.Retail,
                    _Product.RetailEx,
                    _Product.VatAmt,
                    _Product.KgPrice,
                    _Product.CaseQty,
                    _Product.SupplierID,
                    EposDepartmentID = _Product.DID,
                    _Product.Vat,
                    VatType = _Product.VatTypeID,
                }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Delete(Product _Product)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Only ProductID is sent; the other fields of _Product play no part.
                return await db.ExecuteAsync("sp_Products", new { id1 = 4, _Product.ProductID }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> PriceChange(Product _Product)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Sends only the id and price fields; Cost, Barcode, supplier and department are
                // not passed.
                return await db.ExecuteAsync("sp_Products", new
                {
                    id1 = 5,
                    _Product.ProductID,
                    _Product.Retail,
                    _Product.RetailEx,
                    _Product.VatAmt,
                    _Product.KgPrice,
                }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<RandomBarcode> GetAllRandomBarcodeNew()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // QueryFirstOrDefault takes the first row only; with no row the result is the
                // type's default.
                return await db.QueryFirstOrDefaultAsync<RandomBarcode>("sp_Products", new { id1 = 6 }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
