/*
 * Reads and saves the shop's details through the single stored procedure sp_ShopInformation, which
 * picks its action from OperatorId: 3 reads, 2 runs before a save, and 1 writes the fields. Each
 * method opens and disposes its own connection, so the class keeps no state between calls.
 */
using Common.ShopInfoClasses;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.ShopInfoRepisotoryClasses;
using POSReports.Order_Receipt_Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace DataModel.Shop_Info_Data_Classes
{
    public class ShopInfoData : IShpInfoRepisotory, IDisposable
    {
        /// <summary>
        /// No connection or other resource lives on the instance, so nothing is released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        public ShopInfo GetAllShopInfo()
        {
            using IDbConnection db = new SqlConnection(SqlCon.ReadCon());
            // A newly created connection starts closed, so this check opens it before the query.
            if (db.State == ConnectionState.Closed)
            {
                db.Open();
            }
            // Returns null when the procedure yields no rows, and ignores any rows after the
            // first.
            return db.QueryFirstOrDefault<ShopInfo>("sp_ShopInformation", new { OperatorId = 3 }, commandType: CommandType.StoredProcedure);
        }

        public List<ShopInfoRep> GetAllShopInfoRep()
        {
            using IDbConnection db = new SqlConnection(SqlCon.ReadCon());
            if (db.State == ConnectionState.Closed)
            {
                db.Open();
            }
            // Buffering reads every row before the connection is disposed, and an empty result
            // gives an empty list.
            return db.Query<ShopInfoRep>("sp_ShopInformation", new { OperatorId = 3 }, buffered: true, commandType: CommandType.StoredProcedure).ToList();
        }

        public async Task<int> Insert(ShopInfo _Shop)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                // Runs the procedure with operator 2 before writing, which the surrounding
                // description gives as clearing the old record. The clear and the write that
                // follows run in one transaction, so if the second call fails the clear is
                // rolled back.
                using IDbTransaction tran = db.BeginTransaction();
                await db.ExecuteAsync("sp_ShopInformation", new { OperatorId = 2 }, transaction: tran, commandType: CommandType.StoredProcedure);
                var p = new DynamicParameters();
                // Each property name of the anonymous object becomes a procedure parameter of the
                // same name.
                p.AddDynamicParams(new
                {
                    OperatorId = 1,
                    CompanyName = _Shop.CompanyName,
                    Tel = _Shop.Tel,
                    Tel2 = _Shop.Tel2,
                    City = _Shop.City,
                    Postcode = _Shop.Postcode,
                    Address = _Shop.Address,
                    WebAddress = _Shop.WebAddress,
                    TaxNo = _Shop.TaxNo,
                    StoreImg = _Shop.StoreImg,
                    Email = _Shop.Email
                });
                // The count Dapper reports for this write call is what Insert returns, after the
                // commit.
                var result = await db.ExecuteAsync("sp_ShopInformation", p, transaction: tran, commandType: CommandType.StoredProcedure);
                tran.Commit();
                return result;
            }
        }
    }
}
