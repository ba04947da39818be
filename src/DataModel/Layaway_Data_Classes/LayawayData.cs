/*
 * Stores layaways, each a header row with a list of order lines, through the stored procedure
 * sp_Layaway, with id1 choosing the branch that runs. Insert writes the header and then every line
 * on one connection inside one transaction, feeding the key the header call returns into each
 * line, so either all rows are kept or none. The read methods map rows onto OrderDetail or Layaway
 * through Dapper, and Delete works by key, each on its own short-lived connection.
 */
using Common.LayawayClasses;
using Common.OrderClasses;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace DataModel.Layaway_Data_Classes
{
    public class LayawayData : IRepository.LayawayRepisotoryClasses.IRepisotoryLayaway
    {
        public async Task<List<OrderDetail>> GetAllByID(int _LayID)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Returns the lines stored for layaway _LayID as a list, empty when it has none.
                return (await db.QueryAsync<OrderDetail>("sp_Layaway", new { id1 = 7, ID = _LayID }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<IEnumerable<Layaway>> GetAllHoldOrders()
        {

            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // The result is buffered into a List even though the signature only promises an
                // IEnumerable, so the connection can be disposed before the caller enumerates it.
                return (await db.QueryAsync<Layaway>("sp_Layaway", new { id1 = 3, ID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<int> Insert(Layaway _Layaway, List<OrderDetail> _OrdDetail)
        {
            using (SqlConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                // layawayID is set only from the header's output parameter; the failure path
                // returns 0 without reading it.
                int layawayID = 0;
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // The transaction must be passed to every command on this connection: SqlClient
                // rejects a command that runs on a connection with a pending local transaction but
                // is not enlisted in it.
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        var P = new DynamicParameters();
                        // @ID is an output that the header call fills with the new layaway key.
                        P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                        P.AddDynamicParams(new
                        {
                            id1 = 1,
                            UserID = _Layaway.UserID,
                            Items = _Layaway.Items,
                            Value = _Layaway.Value,
                            time = _Layaway.time,
                            Discount = _Layaway.Discount,
                            DiscountAmt = _Layaway.DiscountAmt,
                            VatAmount = _Layaway.VatAmount,
                            CustomerID = _Layaway.CustomerID,
                            AppID = _Layaway.AppID,
                            OrderTypeID = _Layaway.OrderTypeID,
                            TableName = _Layaway.TableName,
                            Persons = _Layaway.Persons,
                            TableID = _Layaway.TableID,
                        });
                        await db.ExecuteAsync("sp_Layaway", P, tr, commandType: CommandType.StoredProcedure);
                        // The key is read after the header call has run, and every line below is
                        // written with it as ID so the lines attach to this header.
                        layawayID = P.Get<int>("@ID");

                        // An empty list commits the header alone; a null list throws here, which
                        // the catch turns into a rollback and a return of 0.
                        foreach (OrderDetail detail in _OrdDetail)
                        {
                            var D = new DynamicParameters();
                            // Each line gets its own DynamicParameters with no output, and its
                            // property names must match the procedure's parameter names for the
                            // id1 2 branch.
                            D.AddDynamicParams(new
                            {
                                id1 = 2,
                                ID = layawayID,
                                CategoryID = detail.CategoryID,
                                ProductID = detail.ProductID,
                                Qty = detail.Qty,
                                ProductName = detail.ProductName,
                                Price = detail.Price,
                                Total = detail.Total,
                                Vat = detail.Vat,
                                VatAmt = detail.VatAmt,
                                Discount = detail.Discount,
                                DiscountAmt = detail.DiscountAmt,
                                OfferTime = detail.OfferTime,
                                OfferQty = detail.OfferQty,
                                OfferAmt = detail.OfferAmt,
                                OldDis = detail.OldDis,
                                Weight = detail.Weight,
                                OfferName = detail.OfferName,
                                ActualTotal = detail.ActualTotal,
                                Cost = detail.Cost,
                                DisDes = detail.DisDes,
                                OfferPer = detail.OfferPer,
                                OfferPerDis = detail.OfferPerDis,
                                Token = detail.Token,
                                CusDis = detail.CusDis,
                                ProductCode = detail.ProductCode,
                                UnitPrice = detail.UnitPrice,
                                PrintLabel = detail.PrintLabel,
                                IMEI = detail.IMEI,
                                ActiveExpiry = detail.ActiveExpiry,
                                OfferDone = detail.OfferDone,
                                SerialNo = detail.SerialNo,
                                VatTypeID = detail.VatTypeID,
                            });
                            await db.ExecuteAsync("sp_Layaway", D, tr, commandType: CommandType.StoredProcedure);
                        }
                        // Commit happens only after the header and all lines have been written
                        // without error.
                        tr.Commit();
                        return layawayID;
                    }
                    catch (Exception)
                    {
                        // Any failure in the header or a line undoes all writes, and 0 tells the
                        // caller nothing was kept.
                        tr.Rollback();
                        return 0;
                    }
                }
            }
        }

        public async Task<int> Delete(int _id)
        {
            using (IDbConnection db = new SqlConnection(Data.DB_Connection_Helper_Classes.SqlCon.ReadCon()))
            {
                if (db.State == System.Data.ConnectionState.Closed)
                {
                    db.Open();
                }
                // Returns the affected-row count Dapper reports for the call on layaway _id.
                return await db.ExecuteAsync("sp_Layaway", new { id1 = 5, ID = _id }, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
