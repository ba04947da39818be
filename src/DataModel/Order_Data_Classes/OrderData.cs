/*
 * Reads and writes orders, order lines, split payments, refunds and related records in SQL Server
 * through stored procedures, mostly with Dapper. Every method opens its own connection from
 * SqlCon.ReadCon() and disposes it before returning, so no connection is shared between calls.
 * Insert, InsertStand, Update, CancelledOrder, Refund, the credit methods and UpdateCustomerLink
 * run all their commands in one transaction that commits at the end and rolls back and rethrows on
 * an exception. The full Insert, CancelledOrder and Refund also move stock counts, per-batch stock
 * links and customer points. They read settings such as "ActiveStock", "PoundInPoints" and
 * "PointInPound" through _TextFiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.OrderClasses;
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository.OrderRepisotoryClasses;
using System.Data.SqlClient;
using DataModel.Message_Boxes;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using System.Windows.Forms;
using System.Data;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Common.CustomerClasses;
using DataModel.VuochersDataModel;
using IRepository.VoucherRepisotoryClasses;
using POSReports.Order_Receipt_Classes;
using POSReports.AppSettingClasses;
using Common;
using Common.VoucherClasses;
using Common.Refund_Classes;
using Common.Order_Classes;
using Common.Web_Classes.Order_Classes;
using Common.Web_Classes;
using Common.Products_Classes;
using System.ComponentModel;

namespace DataModel.Order_Data_Classes
{
    public class OrderData : IRepisotoryOrder, IDisposable
    {
        /// <summary>
        /// Settings reader used for "OrderNoStart", "ActiveStock", "PoundInPoints", "PointInPound"
        /// and the "Retail"/"Re" pair. It is assigned a new ReadWriteData at the start of each
        /// method that needs it, not in a constructor, so the read methods never touch it and it is
        /// shared by every call made on the same instance.
        /// </summary>
        IReadWriteRepisotory _TextFiles;
        IRepisotoryVoucher _RepVoucher;

        /// <summary>
        /// Only suppresses finalization. There is nothing else to release, because each method
        /// creates and disposes its own SqlConnection inside a using block, so disposing an
        /// OrderData leaves no open connection behind.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pattern shared by the read methods below: open a fresh connection, call one stored
        /// procedure with an id1 value and filler parameters such as OrderID = 0 and PO = 0, and
        /// map each row to the result type by column name. Dapper ignores columns with no matching
        /// property, and properties with no column keep their defaults.
        /// </summary>
        public async Task<IEnumerable<Order>> GetAllOrders()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                // A newly created SqlConnection starts Closed, so this check always opens it here;
                // the query then runs on the already open connection.
                if (db.State == ConnectionState.Closed) db.Open();
                // The awaited query is buffered into a List before the using block disposes the
                // connection, so callers get plain objects that stay valid after return. An empty
                // result gives an empty list, not null.
                return (await db.QueryAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 40, OrderID = 0, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Dapper sends from and to as full DateTime values with their time parts, unlike
        /// GetAllOrdersDt, which sends its range as SqlDbType.Date.
        /// </summary>
        public async Task<IEnumerable<Order>> GetAllOrders(DateTime from, DateTime to)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 62, OrderID = 0, From = from, To = to, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Reads from sp_OrderStand instead of sp_Order, filtered by customerID. The three customer
        /// readers here differ only in id1 (4, 6 and 8), and they send BillNo = 0 where the
        /// sp_Order readers send PO = 0.
        /// </summary>
        public async Task<IEnumerable<Order>> GetAllOrders(int customerID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 4, OrderID = 0, CustomerID = customerID, BillNo = 0 })).ToList();
            }
        }
        /// <summary>
        /// Declared as List&lt;Order&gt; where GetAllOrders(int) declares IEnumerable; both build
        /// their result with ToList, so the returned object is a List either way.
        /// </summary>
        public async Task<List<Order>> GetAllExistStOrders(int customerID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 6, OrderID = 0, CustomerID = customerID, BillNo = 0 })).ToList();
            }
        }
        public async Task<List<Order>> GetAllExistDelOrders(int customerID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 8, OrderID = 0, CustomerID = customerID, BillNo = 0 })).ToList();
            }
        }

        /// <summary>
        /// Wraps the fetched list in a BindingList so a bound grid is notified of Add and Remove
        /// calls made through it. The result has the BindingList&lt;OrderDetail&gt; type that
        /// InsertStand and the Insert overloads take for their lines.
        /// </summary>
        public async Task<BindingList<OrderDetail>> GetAllExistStOrderDetails(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return new BindingList<OrderDetail>((await db.QueryAsync<OrderDetail>("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 5, OrderID = orderID, PO = 0 })).ToList());
            }
        }
        /// <summary>
        /// The range arrives as strings and goes to the procedure as text, not as dates, so the
        /// date format is the caller's responsibility.
        /// </summary>
        public async Task<List<OrderDetail>> GetAllRequirementDetails(string fromdate, string todate)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetail>("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 10, OrderID = 0, PO = 0, From = fromdate, To = todate })).ToList();
            }
        }

        /// <summary>
        /// Builds an untyped DataTable with plain SqlClient instead of Dapper. typeID is sent as
        /// id1, so the caller, not this method, chooses the id1 value, and the table's columns are
        /// whatever that call returns.
        /// </summary>
        public async Task<DataTable> GetAllOrdersDt(DateTime from, DateTime to, int typeID, bool isOrderListColor)
        {
            using (SqlConnection c = new SqlConnection(SqlCon.ReadCon()))
            {
                if (c.State == ConnectionState.Closed) c.Open();
                using (SqlCommand cmd = new SqlCommand("sp_Order", c))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = typeID;
                    cmd.Parameters.Add("@OrderID", SqlDbType.Int).Value = 0;
                    // SqlDbType.Date carries only the date, so a from value of 18:30 on some day
                    // is sent as that day alone; both ends of the range lose their time parts.
                    cmd.Parameters.Add("@From", SqlDbType.Date).Value = from;
                    cmd.Parameters.Add("@To", SqlDbType.Date).Value = to;
                    cmd.Parameters.Add("@OrderDetailID", SqlDbType.Int).Value = 0;
                    cmd.Parameters.Add("@ReadColor", SqlDbType.Bit).Value = isOrderListColor;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    // Fill runs synchronously on the already open connection and leaves it open;
                    // the enclosing using closes it. Column names and types come from the result
                    // set, so a grid bound to this table changes if the procedure's select list
                    // changes.
                    da.Fill(dt);
                    return dt;
                }
            }
        }
        public async Task<IEnumerable<Order>> GetAllOrdersMemo(DateTime from, DateTime to)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 94, OrderID = 0, From = from, To = to, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Lines of one order through id1 57; an unknown order ID gives an empty list.
        /// </summary>
        public async Task<List<OrderDetail>> GetAllOrdersDetail(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 57, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }

        /// <summary>
        /// Looks a line up by barcode and returns the first row, or null when no row matches, so
        /// callers must check for null before using it.
        /// </summary>
        public async Task<OrderDetail> GetAllOrdersDetail(string _Barcode)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 96, OrderID = 0, PO = 0, Barcode = _Barcode });
            }
        }
        /// <summary>
        /// Runs the same sp_Order id1 77 call as GetAllOrdersDetailRefRep, mapped to OrderDetail,
        /// so the two need to change together if that call's id1 or parameters change.
        /// </summary>
        public async Task<List<OrderDetail>> GetAllOrdersDetailRef(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 77, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Identical call to GetAllOrdersDetailRef but mapped to OrderDetailRep; that type's
        /// property names decide which returned columns are filled.
        /// </summary>
        public async Task<List<OrderDetailRep>> GetAllOrdersDetailRefRep(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetailRep>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 77, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderDetail>> GetAllOrdersDetailNoRef(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 81, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<PaymentMethod>> GetAllPaymentMethods()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<PaymentMethod>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 11, OrderID = 0, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Splits of one order through id1 59. CancelledOrder runs the same id1 59 call itself on
        /// its transaction's connection rather than calling this method, whose own new connection
        /// would sit outside that transaction.
        /// </summary>
        public async Task<List<SplitPayment>> GetAllPayments(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 59, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<SplitPayment>> GetAllPaymentsNew(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 95, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// GetAllPaymentsRep (id1 79) and GetAllPaymentsRefRep (id1 80) both map to SplitPaymentRep
        /// and differ only in id1.
        /// </summary>
        public async Task<List<SplitPaymentRep>> GetAllPaymentsRep(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPaymentRep>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 79, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<SplitPaymentRep>> GetAllPaymentsRefRep(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPaymentRep>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 80, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Saves a complete sale in one transaction and returns the new order ID. Steps run in this
        /// order: the header, then for each split its points, voucher or credit side effect and its
        /// split row, then for each line the line row and stock moves, then receipt lines, card
        /// voucher details, transactionInfo, cash-to-manager rows and Teya details. Every step
        /// after the header needs OrdID, which only the header insert produces. If that ID is 0 or
        /// less, nothing else is written, yet the transaction commits and the ID is returned.
        /// </summary>
        public async Task<int> Insert(Order _Order, BindingList<OrderDetail> _OrdDet, List<SplitPayment> _Split, Customer _Customer, double _lesspoints, double _addpoints, Voucher _Voucher, CardDetailClass _CardDetails, bool WholeSaleStock, List<Common.ParametersClass> paralst)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                int OrdID = 0;
                if (db.State == ConnectionState.Closed) db.Open();
                // Every command below is given tr, because SqlClient rejects a command on a
                // connection with an open local transaction unless the command is enlisted in that
                // transaction.
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // Reassigned before any setting is read. The header reads "OrderNoStart",
                        // and the split and line loops read their keys again on every iteration,
                        // so each setting is read once per split or line.
                        _TextFiles = new ReadWriteData();
                        DynamicParameters P = new DynamicParameters();

                        // Added before AddDynamicParams so the procedure's @OrderID output lands
                        // in P; it is read back with Get only after ExecuteAsync has finished.
                        P.Add("@OrderID", null, DbType.Int32, ParameterDirection.Output);
                        // OrderNo is taken from the "OrderNoStart" setting at save time, and
                        // OrderTime is the local clock in 24-hour "HH:mm" form (14:05, not 2:05
                        // PM). ManagerID is always 0 here. CreditAmount comes from the Customer,
                        // not the Order. _Customer must therefore be non-null even for a sale with
                        // no customer, where its CustomerID of 0 is what the later checks treat as
                        // no customer.
                        P.AddDynamicParams(new
                        {
                            id1 = 1,
                            OrderNo = _TextFiles.ReadInt("OrderNoStart"),
                            OrderTime = DateTime.Now.ToString("HH:mm"),
                            _Order.StatusID,
                            _Order.UserID,
                            _Order.TotalAmt,
                            _Order.TotalPaid,
                            Change = _Order.Change,
                            _Order.VatAmount,
                            _Order.DiscountAmount,
                            ComputerName = Environment.MachineName,
                            _Customer.CustomerID,
                            _Order.JobID,
                            _Order.OrderTypeID,
                            _Order.TableName,
                            _Order.Persons,
                            _Order.Dayy,
                            _Order.HourTime,
                            _Order.Collected,
                            _Order.CusDis,
                            _Order.Discount,

                            _Order.AuthCode,
                            PaymethodCardNumber = _Order.CardNo,
                            _Order.requestId,
                            _Order.transactionId,
                            _Order.dateOfExpiry,
                            _Order.transactionType,
                            _Order.PANSeq,

                            CreditAmount = _Customer.CreditAmount,

                            ManagerID = 0,
                            _Order.OrderGuid,

                            _Order.MemoName,
                            _Order.ReferenceName,

                            _Order.DeliveryNotes,
                            _Order.DeliveryMethod,
                            _Order.TypeOfDelivery,
                            _Order.DelAssembly,
                            _Order.AssemblyAmt,

                            _Order.FitterName,
                            _Order.FittingDate,
                            _Order.IsFitterCollect
                        });
                        // P is passed positionally as Dapper's param and tr as its transaction, so
                        // the output parameter is filled on P.
                        await db.ExecuteAsync("sp_Order", P, tr, commandType: CommandType.StoredProcedure);
                        OrdID = P.Get<int>("@OrderID");


                        // When the header reports no ID, every dependent write is skipped but the
                        // commit still runs and the 0 or negative value is returned. Callers must
                        // therefore check the result rather than wait for an exception.
                        if (OrdID > 0)
                        {

                            bool pointsAdded = false;
                            foreach (var item in _Split)
                            {
                                // A split with PaymentID 3 for a known customer with points active
                                // deducts points computed from _lesspoints, the caller's figure,
                                // times "PoundInPoints"; the split's own Amount is only recorded
                                // in the history row. With no customer or points inactive, such a
                                // split falls to the last else branch, whose earning test fails on
                                // the same conditions, so it earns nothing.
                                if (item.PaymentID == 3 && _Customer.CustomerID > 0 && _Customer.ActivePoints)
                                {
                                    // For example, _lesspoints 4.50 with "PoundInPoints" 100 gives
                                    // less = 450, which is sent to sp_Customer 16 and logged as
                                    // LessPoints 450.
                                    double less = _lesspoints * _TextFiles.ReadDouble("PoundInPoints");

                                    await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 16, _Customer.CustomerID, Points = less }, transaction: tr);

                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        LoyaltyPoints = 0,
                                        LessPoints = less,
                                        CustomerID = _Customer.CustomerID,
                                        UserID = _Order.UserID,
                                        OrderID = OrdID,
                                        Amount = item.Amount
                                    });
                                    await db.ExecuteAsync("sp_PointsHistory", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                }
                                else if (item.PaymentID == 4)
                                {
                                    // With PaymentID 4, a known customer and the "Re" value under
                                    // "Retail" equal to "Car Wash" (an exact, case-sensitive
                                    // match), sp_Customer 11 gets the amount plus 1. Otherwise a
                                    // non-null _Voucher is charged the split amount through
                                    // sp_Voucher 5. With neither, the split only gets its split
                                    // row below.
                                    if (_Customer.CustomerID > 0 && _TextFiles.Read("Retail", "Re") == "Car Wash")
                                    {
                                        // For example, a split Amount of 12.50 sends Amount 13.50
                                        // to sp_Customer 11.
                                        double Totpoun = item.Amount + 1;

                                        await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 11, _Customer.CustomerID, Amount = Totpoun }, transaction: tr);
                                    }
                                    else if (_Voucher != null)
                                    {
                                        await db.ExecuteAsync("sp_Voucher", commandType: CommandType.StoredProcedure, param: new { id1 = 5, _Voucher.ID, Amount = item.Amount }, transaction: tr);
                                    }
                                }
                                else if (item.PaymentID == 5)
                                {

                                }
                                else
                                {
                                    // The first of the other payment types adds _addpoints, once
                                    // per sale, for a known customer with points active.
                                    if (_Customer.CustomerID > 0 && _Customer.ActivePoints && !pointsAdded)
                                    {
                                        pointsAdded = true;
                                        await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 17, _Customer.CustomerID, Points = _addpoints }, transaction: tr);

                                        DynamicParameters _Param = new DynamicParameters();
                                        _Param.AddDynamicParams(new
                                        {
                                            id1 = 1,
                                            LoyaltyPoints = _addpoints,
                                            LessPoints = 0,
                                            CustomerID = _Customer.CustomerID,
                                            UserID = _Order.UserID,
                                            OrderID = OrdID,
                                            Amount = item.Amount
                                        });
                                        await db.ExecuteAsync("sp_PointsHistory", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                    }
                                }

                                // Every split, whatever its type, gets one sp_Order id1 2 row tied
                                // to the new order through MainOrderID, with Refund false and
                                // IsBack 0. Refund and CustomerCredit write the same id1 2 shape
                                // with their own values.
                                DynamicParameters P1 = new DynamicParameters();

                                P1.AddDynamicParams(new
                                {
                                    id1 = 2,
                                    item.Amount,
                                    item.PaymentID,
                                    MainOrderID = OrdID,
                                    item.BillNo,
                                    item.Total,
                                    Refund = false,
                                    CustomerID = _Customer.CustomerID,
                                    MachineName = Environment.MachineName,
                                    IsBack = 0
                                });
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P1, transaction: tr);

                                // A PaymentID 5 split for a known customer calls sp_Customer 7
                                // with its amount; CancelledOrder calls sp_Customer 8 for such
                                // splits. Every other split, including PaymentID 5 with CustomerID
                                // 0, gets an sp_CustomerPaid 1 row showing it paid in full: Paid
                                // equals Total and Balance is 0.
                                if (_Customer.CustomerID > 0 && item.PaymentID == 5)
                                {
                                    await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 7, Amount = item.Amount, _Customer.CustomerID }, transaction: tr);
                                }
                                else
                                {
                                    DynamicParameters chk = new DynamicParameters();
                                    chk.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        CustomerID = _Customer.CustomerID,
                                        item.PaymentID,
                                        item.Total,
                                        Paid = item.Total,
                                        Balance = 0,
                                        UserID = _Order.UserID,
                                        OrderID = OrdID
                                    });
                                    await db.ExecuteAsync("sp_CustomerPaid", commandType: CommandType.StoredProcedure, param: chk, transaction: tr);

                                }
                            }
                            // Each line is saved first so that its OrderDetailID exists. When
                            // stock is active, its quantity is then taken off the product, the
                            // size and one or more stock batches, and each batch link written
                            // needs that line ID.
                            foreach (var item in _OrdDet)
                            {
                                // Created per line, so batch links collected for one line are
                                // never written again for the next line.
                                List<OrderStock> ordStLst = new List<OrderStock>();
                                DynamicParameters P1 = new DynamicParameters();
                                P1.Add("@OrderDetailID", null, DbType.Int32, ParameterDirection.Output);
                                P1.AddDynamicParams(new
                                {
                                    id1 = 3,
                                    OrderID = OrdID,
                                    CategoryID = item.CategoryID,
                                    ProductID = item.ProductID,
                                    Qty = item.Qty,
                                    ProductName = item.ProductName,
                                    Price = item.Price,
                                    Total = item.Total,
                                    Vat = item.Vat,
                                    VatAmt = item.VatAmt,
                                    Discount = item.Discount,
                                    DiscountAmt = item.DiscountAmt,
                                    OfferTime = item.OfferTime,
                                    OfferQty = item.OfferQty,
                                    OfferAmt = item.OfferAmt,
                                    OldDis = item.OldDis,
                                    Weight = item.Weight,
                                    OfferName = item.OfferName,
                                    ActualTotal = item.ActualTotal,
                                    Cost = item.Cost,
                                    DisDes = item.DisDes,
                                    OfferPer = item.OfferPer,
                                    OfferPerDis = item.OfferPerDis,
                                    NewProduct = item.NewProduct,
                                    Collected = item.Collected,
                                    Token = item.Token,
                                    CusDis = item.CusDis,
                                    ProductCode = item.ProductCode,
                                    UnitPrice = item.UnitPrice,
                                    PrintLabel = item.PrintLabel,
                                    DiscountType = item.DiscountType,
                                    Refund = false,
                                    DisReasonID = item.DisReasonID,
                                    item.StockID,
                                    item.SerialNo,
                                    item.VatTypeID,
                                    item.SizeID,
                                    item.IMEI,
                                    item.Make,
                                    item.Model,
                                    item.Network,
                                    item.WarrantyMonths,
                                    item.IsUsed
                                });
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P1, transaction: tr);
                                int OrdDetID = P1.Get<int>("@OrderDetailID");

                                // Stock moves only when "ActiveStock" is on and the line has a
                                // product; lines with ProductID 0 are saved without touching
                                // stock. The setting is read again for each line.
                                if (_TextFiles.ReadBool("ActiveStock") && item.ProductID > 0)
                                {
                                    // HasOptions decides whether the size count is reduced.
                                    // CancelledOrder and Refund instead test SizeID > 0 before
                                    // calling sp_Size 6 with the same SizeID and Qty.
                                    if(item.HasOptions)
                                    {
                                        await db.ExecuteAsync("sp_Size", commandType: CommandType.StoredProcedure, param: new
                                        {
                                            id1 = 5,
                                            item.SizeID,
                                            Qty = item.Qty
                                        }, transaction: tr);
                                    }
                                    // The product's count is reduced by the full line quantity,
                                    // whichever branch below spreads that quantity over batches.
                                    await db.ExecuteAsync("sp_Products", commandType: CommandType.StoredProcedure, param: new
                                    {
                                        id1 = 21,
                                        item.ProductID,
                                        Qty = item.Qty
                                    }, transaction: tr);
                                    // With WholeSaleStock, the whole quantity is taken from the
                                    // single batch named by the line's StockID, and one link is
                                    // written for it. Otherwise batches are chosen from the
                                    // product's list below.
                                    if (WholeSaleStock)
                                    {
                                        OrderStock ordSt = new OrderStock
                                        {
                                            ID = 0,
                                            OrderDetailID = OrdDetID,
                                            OrderID = OrdID,
                                            ProductID = item.ProductID,
                                            Qty = item.Qty,
                                            StockID = item.StockID,
                                        };
                                        ordStLst.Add(ordSt);
                                        await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                        {
                                            id1 = 2,
                                            ID = item.StockID,
                                            item.Qty
                                        }, transaction: tr);

                                        await db.ExecuteAsync("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                                        {
                                            id1 = 1,
                                            ordSt.ProductID,
                                            ordSt.StockID,
                                            ordSt.OrderDetailID,
                                            ordSt.OrderID,
                                            ordSt.Qty
                                        }, transaction: tr);
                                    }
                                    else
                                    {
                                        // Fetches the product's batches inside the transaction.
                                        // They are used in the order the procedure returns them,
                                        // which decides which batches are drawn down first.
                                        var stocks = await db.QueryAsync<StockHistory>("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                        {
                                            id1 = 21,
                                            ID = 0,
                                            ProductID = item.ProductID
                                        }, transaction: tr);
                                        int stt = 0;
                                        // left is the quantity still to place. Example: Qty 7 with
                                        // batches holding 3 and then 5. The first batch has 3 < 7,
                                        // so all 3 are taken and left becomes 4. The second has 5
                                        // ≥ 4, so 4 are taken and the loop breaks, giving links
                                        // (batch 1, 3) and (batch 2, 4). If the batches hold less
                                        // than Qty in total, the loop ends with the remainder
                                        // linked to no batch.
                                        int left = item.Qty;

                                        foreach (var itemSto in stocks.ToList())
                                        {
                                            // The test is strict, so a batch holding exactly what
                                            // is left goes to the else branch, gives that amount
                                            // and ends the loop.
                                            if (left > itemSto.Stock)
                                            {
                                                OrderStock ordSt = new OrderStock
                                                {
                                                    ID = 0,
                                                    OrderDetailID = OrdDetID,
                                                    OrderID = OrdID,
                                                    ProductID = item.ProductID,
                                                    Qty = itemSto.Stock,
                                                    StockID = itemSto.ID,
                                                };
                                                ordStLst.Add(ordSt);

                                                // The batch gives its whole stock, so sp_Stock 2
                                                // reduces it by itemSto.Stock, and left drops by the
                                                // same amount.
                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                                {
                                                    id1 = 2,
                                                    itemSto.ID,
                                                    Qty = itemSto.Stock
                                                }, transaction: tr);
                                                stt = stt + itemSto.Stock;
                                                left = left - itemSto.Stock;

                                                // Both branches tie each batch they draw from to the
                                                // order line through sp_Order 97; the quantities
                                                // themselves go into the OrderStock links written
                                                // after the loop.
                                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                                                {
                                                    id1 = 97,
                                                    itemSto.ID,
                                                    OrderDetailID = OrdDetID,
                                                    PRef = 0
                                                }, transaction: tr);

                                                if (left == 0)
                                                    break;
                                                else
                                                    continue;
                                            }
                                            else
                                            {

                                                stt = itemSto.Stock;

                                                // The last batch needed gives only the quantity
                                                // still left, not its whole stock.
                                                OrderStock dt = new OrderStock
                                                {
                                                    ID = 0,
                                                    OrderDetailID = OrdDetID,
                                                    OrderID = OrdID,
                                                    ProductID = item.ProductID,
                                                    Qty = left,
                                                    StockID = itemSto.ID,
                                                };
                                                ordStLst.Add(dt);

                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                                {
                                                    id1 = 2,
                                                    itemSto.ID,
                                                    Qty = left
                                                }, transaction: tr);

                                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                                                {
                                                    id1 = 97,
                                                    itemSto.ID,
                                                    OrderDetailID = OrdDetID,
                                                    PRef = 0
                                                }, transaction: tr);

                                                break;
                                            }
                                        }
                                        // Links are written once allocation has finished, one per
                                        // batch used. CancelledOrder and Refund read them back
                                        // through sp_OrderStock 2 to return these quantities to
                                        // these batches.
                                        foreach (var itemRefSt in ordStLst)
                                        {
                                            await db.ExecuteAsync("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                                            {
                                                id1 = 1,
                                                itemRefSt.ProductID,
                                                itemRefSt.StockID,
                                                itemRefSt.OrderDetailID,
                                                itemRefSt.OrderID,
                                                itemRefSt.Qty
                                            }, transaction: tr);
                                        }
                                    }
                                }
                            }
                            // Terminal receipt lines are stored against the new order with
                            // IsRefund false. Refund stores its own with IsRefund true, and
                            // GetAllEvoLogs reads them back.
                            if(_Order.evoPrintLst.Count > 0)
                            {
                                foreach (EvoPrintClass item in _Order.evoPrintLst)
                                {
                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        MainOrderID = OrdID,
                                        LineNumber = item.LineNumber,
                                        LineText = item.LineText,
                                        IsMerchent = item.IsMerchent,
                                        IsRefund = false
                                    });
                                    await db.ExecuteAsync("spEvoPrintLogs", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);

                                }

                            }
                            // Card voucher details are saved only when a PTID is present, so a
                            // null or empty PTID skips the whole record even when other fields are
                            // filled. Refund tests Amount > 0 instead.
                            if (_Order.voucherDetails != null && !string.IsNullOrEmpty(_Order.voucherDetails.PTID))
                            {
                                // Writes the new ID into the caller's voucherDetails object. After
                                // a successful return the caller's object carries it; after a
                                // rollback it still holds the ID of an order that was never
                                // committed.
                                _Order.voucherDetails.OrderID = OrdID;

                                DynamicParameters _Param = new DynamicParameters();
                                _Param.AddDynamicParams(new
                                {
                                    id1 = 1,
                                    MainOrderID = _Order.voucherDetails.OrderID,

                                    _Order.voucherDetails.TrainingMode,
                                    _Order.voucherDetails.ReceiptType,
                                    _Order.voucherDetails.Header,
                                    PTID = _Order.voucherDetails.PTID,
                                    TID = _Order.voucherDetails.TID,
                                    MID = _Order.voucherDetails.MID,
                                    MkTransactionID = _Order.voucherDetails.MkTransactionID,
                                    TxnDateTime = _Order.voucherDetails.TxnDateTime,
                                    _Order.voucherDetails.CardScheme,
                                    _Order.voucherDetails.PAN,
                                    TxnType = _Order.voucherDetails.TxnType,
                                    CaptureMethod = _Order.voucherDetails.CaptureMethod,
                                    _Order.voucherDetails.CustomerPresent,
                                    _Order.voucherDetails.ECommerce,
                                    _Order.voucherDetails.ContAuth,
                                    _Order.voucherDetails.AccountOnFile,
                                    _Order.voucherDetails.PinEntered,
                                    _Order.voucherDetails.CreditDebitMessage,
                                    _Order.voucherDetails.CurrencySymbol,
                                    _Order.voucherDetails.CurrencyAbbreviation,
                                    _Order.voucherDetails.Amount,
                                    _Order.voucherDetails.Cashback,
                                    _Order.voucherDetails.Total,
                                    _Order.voucherDetails.CVM,
                                    _Order.voucherDetails.KeepText1,
                                    _Order.voucherDetails.KeepText2,
                                    _Order.voucherDetails.EFTSN,
                                    _Order.voucherDetails.AuthCode,
                                    _Order.voucherDetails.Reference,
                                    _Order.voucherDetails.AID,
                                    _Order.voucherDetails.AC,
                                    _Order.voucherDetails.AppEff,
                                    _Order.voucherDetails.AppSeq,
                                    _Order.voucherDetails.AppExp,
                                    _Order.voucherDetails.CardHolder,
                                    _Order.voucherDetails.CardAVN,
                                    _Order.voucherDetails.Footer,
                                    _Order.voucherDetails.GratuityBoxRequired,
                                    _Order.voucherDetails.ExtendedReceipt,
                                    _Order.voucherDetails.DisableCurrencySymbol,
                                    _Order.voucherDetails.AuthOnly,
                                    _Order.voucherDetails.CardSchemePrintText,
                                    _Order.voucherDetails.PrintAttempts,
                                    _Order.voucherDetails.ContactlessMSD,
                                    _Order.voucherDetails.TokenID,
                                    _Order.voucherDetails.TokenRegistrationResult,
                                    _Order.voucherDetails.TokenRegistrationOnly,
                                    _Order.voucherDetails.ARC,
                                    _Order.voucherDetails.ExpiryDate,
                                    _Order.voucherDetails.Duplicate,
                                    _Order.voucherDetails.Gratuity,
                                    _Order.voucherDetails.OfflineSpendAmount,
                                    _Order.voucherDetails.CryptoTxnType,
                                    _Order.voucherDetails.CID,
                                    _Order.voucherDetails.CVMR,
                                    _Order.voucherDetails.TSI,
                                    _Order.voucherDetails.TVR,
                                    _Order.voucherDetails.IACDef,
                                    _Order.voucherDetails.IACDen,
                                    _Order.voucherDetails.IACOnl,
                                    _Order.voucherDetails.AIP,
                                    _Order.voucherDetails.TACDen,
                                    _Order.voucherDetails.TACDef,
                                    _Order.voucherDetails.TACOnl,
                                    _Order.voucherDetails.TDOL,
                                    _Order.voucherDetails.DDOL,
                                    _Order.voucherDetails.MCC,
                                    _Order.voucherDetails.CAPK,
                                    _Order.voucherDetails.IAD,
                                    _Order.voucherDetails.ATC,
                                    _Order.voucherDetails.UN,
                                    _Order.voucherDetails.TCtry,
                                    _Order.voucherDetails.AmtO,
                                    _Order.voucherDetails.TransactionCurrencyCode,
                                    _Order.voucherDetails.CharitableDonation,
                                    _Order.voucherDetails.CharitableDonationReceiptText,
                                    _Order.voucherDetails.IsRefund
                                });
                                await db.ExecuteAsync("sp_VerifoneDetails", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);

                            }
                            // A non-empty transactionInfo is stored through sp_Order 105 with
                            // IsRefund false, and the same text is sent again in the Teya record
                            // below when teyaDetail is present.
                            if (!string.IsNullOrEmpty(_Order.transactionInfo))
                            {
                                DynamicParameters _Param3 = new DynamicParameters();
                                _Param3.AddDynamicParams(new
                                {
                                    id1 = 105,
                                    ID = 0,
                                    MainOrderID = OrdID,
                                    TransactionInfo = _Order.transactionInfo,
                                    IsRefund = false
                                });
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: _Param3, transaction: tr);
                            }
                            // Each cash-to-manager entry is inserted as given, with no ManagerID
                            // test, while CustomerCreditNoCus and CustomerCredit insert only when
                            // ManagerID > 0. A null or empty list writes nothing.
                            if(paralst != null)
                            {
                                if (paralst.Count > 0)
                                {
                                    foreach (var item in paralst)
                                    {
                                        DynamicParameters _Param2 = new DynamicParameters();
                                        _Param2.AddDynamicParams(new
                                        {
                                            Action = "insert",
                                            item.ManagerID,
                                            OrderID = OrdID,
                                            UserId = item.UserID,
                                            item.CashAmount,
                                            Tillname = item.TillName
                                        });
                                        await db.ExecuteAsync("spCashToManager", commandType: CommandType.StoredProcedure, param: _Param2, transaction: tr);
                                    }

                                }
                            }
                            // Teya details are saved whenever teyaDetail is non-null, whatever the
                            // payment type. Refund also requires payType "Teya" and a non-empty
                            // transactionInfo.
                            if (_Order.teyaDetail != null)
                            {
                                DynamicParameters _Param = new DynamicParameters();
                                _Param.AddDynamicParams(new
                                {
                                    action = "insert",
                                    MainOrderID = OrdID,
                                    _Order.teyaDetail.PaymentReqID,
                                    _Order.teyaDetail.ApplicationID,
                                    _Order.teyaDetail.GatewayID,
                                    _Order.teyaDetail.TransactionID,
                                    _Order.transactionInfo,
                                    IsRefund = false
                                });
                                await db.ExecuteAsync("spTeya", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                            }
                        }
                        // All writes since BeginTransaction become visible together here; a
                        // failure in any earlier step leaves none of them, stock and points
                        // changes included.
                        tr.Commit();
                        return OrdID;
                    }
                    catch (Exception )
                    {
                        // Undoes every write of this call, then rethrows the original exception
                        // with throw;, so the caller sees the real error with its stack trace
                        // intact.
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Saves an order into sp_OrderStand with its lines in one transaction and returns the new
        /// ID. Unlike Insert, it writes no payments, stock, points or card records. Non-delivery
        /// orders are then linked to each of the customer's schedules, and delivery orders get one
        /// sp_OrderStand 9 call naming the new ID.
        /// </summary>
        public async Task<int> InsertStand(Order _Order, BindingList<OrderDetail> _OrdDet, Customer _Customer)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                int OrdID = 0;
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // Changes the caller's Order: a non-delivery order gets today's date as
                        // "yyyy-MM-dd" text, replacing any DeliveryDate it had, and keeps that
                        // value even if the save later fails.
                        if (_Order.IsDelivery == false)
                            _Order.DeliveryDate = DateTime.Now.ToString("yyyy-MM-dd");

                        _TextFiles = new ReadWriteData();
                        DynamicParameters P = new DynamicParameters();

                        P.Add("@OrderID", null, DbType.Int32, ParameterDirection.Output);
                        P.AddDynamicParams(new
                        {
                            id1 = 1,
                            OrderNo = _TextFiles.ReadInt("OrderNoStart"),
                            OrderTime = DateTime.Now.ToString("HH:mm"),
                            _Order.StatusID,
                            _Order.UserID,
                            _Order.TotalAmt,
                            _Order.TotalPaid,
                            Change = _Order.Change,
                            _Order.VatAmount,
                            _Order.DiscountAmount,
                            ComputerName = Environment.MachineName,
                            _Customer.CustomerID,
                            _Order.JobID,
                            _Order.OrderTypeID,
                            _Order.TableName,
                            _Order.Persons,
                            _Order.Dayy,
                            _Order.HourTime,
                            _Order.Collected,
                            _Order.CusDis,
                            _Order.Discount,

                            _Order.AuthCode,
                            PaymethodCardNumber = _Order.CardNo,
                            _Order.requestId,
                            _Order.transactionId,
                            _Order.dateOfExpiry,
                            _Order.transactionType,
                            _Order.PANSeq,

                            CreditAmount = _Customer.CreditAmount,

                            ManagerID = 0,

                            _Order.IsDelivery,
                            _Order.DeliveryDate
                        });
                        await db.ExecuteAsync("sp_OrderStand", P, tr, commandType: CommandType.StoredProcedure);
                        OrdID = P.Get<int>("@OrderID");


                        // As in Insert, an ID of 0 or less skips the lines and links, but the
                        // transaction still commits and that value is returned.
                        if (OrdID > 0)
                        {
                            foreach (var item in _OrdDet)
                            {
                                DynamicParameters P1 = new DynamicParameters();
                                P1.Add("@OrderDetailID", null, DbType.Int32, ParameterDirection.Output);
                                P1.AddDynamicParams(new
                                {
                                    id1 = 2,
                                    OrderID = OrdID,
                                    CategoryID = item.CategoryID,
                                    ProductID = item.ProductID,
                                    Qty = item.Qty,
                                    ProductName = item.ProductName,
                                    Price = item.Price,
                                    Total = item.Total,
                                    Vat = item.Vat,
                                    VatAmt = item.VatAmt,
                                    Discount = item.Discount,
                                    DiscountAmt = item.DiscountAmt,
                                    OfferTime = item.OfferTime,
                                    OfferQty = item.OfferQty,
                                    OfferAmt = item.OfferAmt,
                                    OldDis = item.OldDis,
                                    Weight = item.Weight,
                                    OfferName = item.OfferName,
                                    ActualTotal = item.ActualTotal,
                                    Cost = item.Cost,
                                    DisDes = item.DisDes,
                                    OfferPer = item.OfferPer,
                                    OfferPerDis = item.OfferPerDis,
                                    NewProduct = item.NewProduct,
                                    Collected = item.Collected,
                                    Token = item.Token,
                                    CusDis = item.CusDis,
                                    ProductCode = item.ProductCode,
                                    UnitPrice = item.UnitPrice,
                                    PrintLabel = item.PrintLabel,
                                    DiscountType = item.DiscountType,
                                    Refund = false,
                                    DisReasonID = item.DisReasonID,

                                    item.StockID
                                });
                                await db.ExecuteAsync("sp_OrderStand", commandType: CommandType.StoredProcedure, param: P1, transaction: tr);
                                int OrdDetID = P1.Get<int>("@OrderDetailID");
                            }
                            if (_Order.IsDelivery == false)
                            {
                                // One sp_Customer 25 call per entry in _Customer.ScheduleID, each
                                // tying the new order to the customer; an empty collection links
                                // nothing.
                                foreach (var item in _Customer.ScheduleID)
                                {
                                    await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 25, MainOrderID = OrdID, _Customer.CustomerID, StandOrderID = item }, transaction: tr);
                                }
                            }
                            else
                            {
                                await db.ExecuteAsync("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new { id1 = 9, StandOrderID = OrdID, MainOrderID = 0 }, transaction: tr);
                            }
                        }
                        tr.Commit();
                        return OrdID;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Overload that writes only a header, through id1 90, and its lines, with no payments,
        /// stock, points or card records. CreditAmount is fixed at 0, TeeTime is an empty string
        /// and ManagerID is not sent. Lines use the same id1 3 as the full Insert, but without the
        /// stock, size, serial and device fields.
        /// </summary>
        public async Task<int> Insert(Order _Order, BindingList<OrderDetail> _OrdDet, Customer _Customer)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                int OrdID = 0;
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        _TextFiles = new ReadWriteData();
                        DynamicParameters P = new DynamicParameters();

                        P.Add("@OrderID", null, DbType.Int32, ParameterDirection.Output);
                        P.AddDynamicParams(new
                        {
                            id1 = 90,
                            OrderNo = _TextFiles.ReadInt("OrderNoStart"),
                            OrderTime = DateTime.Now.ToString("HH:mm"),
                            _Order.StatusID,
                            _Order.UserID,
                            _Order.TotalAmt,
                            _Order.TotalPaid,
                            Change = _Order.Change,
                            _Order.VatAmount,
                            _Order.DiscountAmount,
                            ComputerName = Environment.MachineName,
                            _Customer.CustomerID,
                            _Order.JobID,
                            _Order.OrderTypeID,
                            _Order.TableName,
                            _Order.Persons,
                            _Order.Dayy,
                            _Order.HourTime,
                            _Order.Collected,
                            _Order.CusDis,
                            _Order.Discount,

                            _Order.AuthCode,
                            PaymethodCardNumber = _Order.CardNo,
                            _Order.requestId,
                            _Order.transactionId,
                            _Order.dateOfExpiry,
                            _Order.transactionType,
                            _Order.PANSeq,

                            CreditAmount = 0,

                            TeeTime = ""
                        });
                        await db.ExecuteAsync("sp_Order", P, tr, commandType: CommandType.StoredProcedure);
                        OrdID = P.Get<int>("@OrderID");

                        if (OrdID > 0)
                        {


                            foreach (var item in _OrdDet)
                            {
                                DynamicParameters P1 = new DynamicParameters();
                                P1.Add("@OrderDetailID", null, DbType.Int32, ParameterDirection.Output);
                                P1.AddDynamicParams(new
                                {
                                    id1 = 3,
                                    OrderID = OrdID,
                                    CategoryID = item.CategoryID,
                                    ProductID = item.ProductID,
                                    Qty = item.Qty,
                                    ProductName = item.ProductName,
                                    Price = item.Price,
                                    Total = item.Total,
                                    Vat = item.Vat,
                                    VatAmt = item.VatAmt,
                                    Discount = item.Discount,
                                    DiscountAmt = item.DiscountAmt,
                                    OfferTime = item.OfferTime,
                                    OfferQty = item.OfferQty,
                                    OfferAmt = item.OfferAmt,
                                    OldDis = item.OldDis,
                                    Weight = item.Weight,
                                    OfferName = item.OfferName,
                                    ActualTotal = item.ActualTotal,
                                    Cost = item.Cost,
                                    DisDes = item.DisDes,
                                    OfferPer = item.OfferPer,
                                    OfferPerDis = item.OfferPerDis,
                                    NewProduct = item.NewProduct,
                                    Collected = item.Collected,
                                    Token = item.Token,
                                    CusDis = item.CusDis,
                                    ProductCode = item.ProductCode,
                                    UnitPrice = item.UnitPrice,
                                    PrintLabel = item.PrintLabel,
                                    DiscountType = item.DiscountType,
                                    Refund = false,
                                    DisReasonID = item.DisReasonID,
                                });
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P1, transaction: tr);
                                int OrdDetID = P1.Get<int>("@OrderDetailID"); ;
                            }
                        }
                        tr.Commit();
                        return OrdID;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites the header of an existing order through sp_Order 4 inside a transaction. Only
        /// the header is written. The method returns _Order.OrderID as given, not a row count, so a
        /// missing order still returns its ID. OrderNo is read again from "OrderNoStart", and
        /// OrderTime is reset to the current time.
        /// </summary>
        public async Task<int> Update(Order _Order, List<OrderDetail> _OrdDet, List<SplitPayment> _Split, Customer _Customer, CustomerPaid _CustomerPaid, double _lesspoints, double _addpoints, string _VoucherBarcode)
        {
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                _TextFiles = new ReadWriteData();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                        {
                            id1 = 4,
                            _Order.OrderID,
                            OrderNo = _TextFiles.ReadInt("OrderNoStart"),
                            OrderTime = DateTime.Now.ToString("HH:mm"),
                            _Order.StatusID,
                            _Order.UserID,
                            TotalAmt = _Order.TotalAmt,
                            TotalPaid = _Order.TotalPaid,
                            Change = _Order.Change,
                            VatAmount = _Order.VatAmount,
                            DiscountAmount = _Order.DiscountAmount,
                            ComputerName = Environment.MachineName,
                            _Order.CustomerID,
                            ManagerID = 0,
                            _Order.OrderTypeID,
                            _Order.TableName,
                            _Order.Persons,
                            _Order.Dayy,
                            _Order.HourTime,
                            _Order.Collected,
                            CusDis = _Order.CusDis,
                            Discount = _Order.Discount,

                            BillNo = 0

                        }, transaction: tr);

                        if (_Order.OrderID > 0)
                        {
                            var LastItem = await GetAllPayments(_Order.OrderID);
                        }
                        tr.Commit();
                        return _Order.OrderID;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Runs sp_Order 60 for the order and customer without a transaction and returns the count
        /// ExecuteAsync reports. _Customer must be non-null because its CustomerID is read.
        /// </summary>
        public async Task<int> Delete(int _OrderID, Customer _Customer)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();

                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                {
                    id1 = 60,
                    OrderID = _OrderID,
                    CustomerID = _Customer.CustomerID,
                    BillNo = 0
                });
            }
        }
        /// <summary>
        /// Same call shape as Delete, with id1 83 in place of 60.
        /// </summary>
        public async Task<int> DeleteQ(int _OrderID, Customer _Customer)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();

                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                {
                    id1 = 83,
                    OrderID = _OrderID,
                    CustomerID = _Customer.CustomerID,
                    BillNo = 0
                });
            }
        }

        /// <summary>
        /// Cancels an order in one transaction. It sets the status, runs sp_CustomerPaid 18 and
        /// logs the reason. When "ActiveStock" is on it returns each line's stock, and for a
        /// customer order with StatusID 2 it reverses payment side effects split by split. The
        /// result is the count from the status update, not from any later step.
        /// </summary>
        public async Task<int> CancelledOrder(Order _Order, CancelOrderReason _cancelReason)
        {
            _TextFiles = new ReadWriteData();
            int re = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // re keeps the row count of this first update, and the method returns it
                        // unchanged.
                        re = await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 9, OrderID = _Order.OrderID, StatusID = _Order.StatusID, BillNo = 0 }, transaction: tr);
                        // Runs for every cancellation, with or without a customer, before the
                        // reason is logged.
                        await db.ExecuteAsync("sp_CustomerPaid", commandType: CommandType.StoredProcedure, param: new { id1 = 18, _Order.OrderID }, transaction: tr);
                        DynamicParameters P = new DynamicParameters();
                        P.AddDynamicParams(new
                        {
                            id1 = 1,
                            _cancelReason.OrderID,
                            _cancelReason.UserID,
                            _cancelReason.Reason,
                            _cancelReason.CancelTime,
                            _cancelReason.Till,
                            _cancelReason.ZReport
                        });
                        // The log row takes every value, OrderID included, from _cancelReason
                        // rather than from _Order.
                        await db.ExecuteAsync("sp_CancelOrders", commandType: CommandType.StoredProcedure, param: P, transaction: tr);

                        // Lines are fetched with id1 8 inside the transaction, so the stock loop
                        // sees the same database state as the updates above, uncommitted changes
                        // included.
                        var ords = await db.QueryAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 8, OrderID = _Order.OrderID, PO = 0 }, transaction: tr);

                        foreach (var item in ords.ToList())
                        {
                            // The setting is read per line; when it is off, no line touches
                            // product, size or batch counts.
                            if (_TextFiles.ReadBool("ActiveStock"))
                            {
                                // Product and size counts are returned only for lines with a
                                // product, but the batch links below are credited for every line.
                                if (item.ProductID != 0)
                                {
                                    await db.ExecuteAsync("sp_Products", commandType: CommandType.StoredProcedure, param: new { id1 = 20, item.ProductID, item.Qty }, transaction: tr);
                                    if(item.SizeID > 0)
                                        await db.ExecuteAsync("sp_Size", commandType: CommandType.StoredProcedure, param: new {id1 = 6,item.SizeID, item.Qty},transaction:tr);
                                }
                                // The line's batch links are read, and each is credited back
                                // by its recorded quantity through sp_Stock 3.
                                var stocks = await db.QueryAsync<OrderStock>("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                                {
                                    id1 = 2,
                                    item.OrderDetailID
                                }, transaction: tr);
                                // Unlike Refund, the links are left in place after crediting, so a
                                // later read of this line's links still returns them.
                                foreach (var itemSto in stocks.ToList())
                                {
                                    await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                    {
                                        id1 = 3,
                                        ID = itemSto.StockID,
                                        Qty = itemSto.Qty
                                    }, transaction: tr);
                                }
                            }
                        }
                        // Only customer orders with StatusID 2 get payment reversal. For any other
                        // status, stock is returned but customer balances and points are left as
                        // they are.
                        if (_Order.CustomerID > 0 && _Order.StatusID == 2)
                        {
                            // Same id1 59 read as GetAllPayments, but on tr so it runs inside this
                            // transaction.
                            var sp = (await db.QueryAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 59, OrderID = _Order.OrderID, PO = 0 }, transaction: tr)).ToList();
                            if (sp.Count > 0)
                            {
                                foreach (var itmSp in sp)
                                {
                                    // Each branch tests the split's own CustomerID, so a split
                                    // saved with CustomerID 0 is skipped even on a customer order.
                                    if (itmSp.PaymentID == 5)
                                    {
                                        if (itmSp.CustomerID > 0)
                                        {
                                            await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 8, Amount = itmSp.Amount, _Order.CustomerID }, transaction: tr);
                                        }
                                    }
                                    else if (itmSp.PaymentID == 3)
                                    {
                                        // Calls sp_Customer 17, the call Insert uses to credit
                                        // points, with Amount times "PoundInPoints"; for example,
                                        // 4.50 with 100 sends 450 points.
                                        if (itmSp.CustomerID > 0)
                                            await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 17, itmSp.CustomerID, Points = itmSp.Amount * _TextFiles.ReadDouble("PoundInPoints") }, transaction: tr);
                                    }
                                    else if (itmSp.PaymentID != 4)
                                    {
                                        // For other payment types but the voucher (4), which earns
                                        // nothing, points earned are removed as Amount times
                                        // "PointInPound". For example, 20.00 with 1 removes 20 points.
                                        if (itmSp.CustomerID > 0)
                                            await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 16, itmSp.CustomerID, Points = itmSp.Amount * _TextFiles.ReadDouble("PointInPound") }, transaction: tr);
                                    }
                                }
                            }
                        }
                        tr.Commit();
                        return re;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Filters the splits by payment type as well as order. GetAllPayments1 reads a single
        /// split of that type with id1 69 and returns null when none matches.
        /// </summary>
        public async Task<List<SplitPayment>> GetAllPayments(int _OrderID, int _PaymentID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 15, OrderID = _OrderID, PaymentID = _PaymentID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Reads sp_VerifoneDetails with id1 3 for the order; GetAllVeriFoneDetailRef is identical
        /// but with id1 4. Insert and Refund both write these rows with sp_VerifoneDetails 1.
        /// </summary>
        public async Task<List<VoucherDetails>> GetAllVeriFoneDetail(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<VoucherDetails>("sp_VerifoneDetails", commandType: CommandType.StoredProcedure, param: new { id1 = 3, OrderID = _OrderID })).ToList();
            }
        }
        public async Task<List<VoucherDetails>> GetAllVeriFoneDetailRef(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<VoucherDetails>("sp_VerifoneDetails", commandType: CommandType.StoredProcedure, param: new { id1 = 4, OrderID = _OrderID })).ToList();
            }
        }
        public async Task<SplitPayment> GetAllPayments1(int _OrderID, int _PaymentID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 69, OrderID = _OrderID, PaymentID = _PaymentID, PO = 0 });
            }
        }
        /// <summary>
        /// Records a refund against an existing order in one transaction and returns the new refund
        /// ID from sp_Refund. _Refund._Whole chooses the path. The whole path runs sp_Order 76 and
        /// 75 and sp_Order 82 per line; the partial path splits or marks lines and rewrites the
        /// header. Both write refund split rows, reverse points, return undamaged stock and store
        /// receipt, voucher, PAX or Teya records. An ID of 0 or less skips everything after
        /// sp_Refund, but the transaction still commits.
        /// </summary>
        public async Task<int> Refund(Order _Refund, BindingList<OrderDetail> _RefundDet, List<SplitPayment> _Split, Customer _Customer, SplitPayment _RefundSplitPayment, CardDetailClass _CardDetails, string payType)
        {
            int re = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                _TextFiles = new ReadWriteData();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        DynamicParameters P = new DynamicParameters();
                        // @ID receives the new refund row's ID, read with Get after ExecuteAsync.
                        P.Add("@ID", null, DbType.Int32, ParameterDirection.Output);
                        P.AddDynamicParams(new
                        {
                            id1 = 1,
                            OrderID = _Refund.OrderID,
                            RefundTime = DateTime.Now.ToString("HH:mm"),
                            _Refund.Reason,
                            RefundAmount = _Refund.TotalAmt,
                            UserID = _Refund.UserID,
                            ComputerName = Environment.MachineName,
                            _Refund.ResetOrderNo,
                            _Refund._Whole

                        });
                        await db.ExecuteAsync("sp_Refund", P, tr, commandType: CommandType.StoredProcedure);
                        re = P.Get<int>("@ID");

                        if (re > 0)
                        {
                            // For a whole refund, sp_Order 76 runs before any split row is
                            // written; the partial path has no such step.
                            if (_Refund._Whole)
                            {
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 76, OrderID = _Refund.OrderID, PO = 0 }, transaction: tr);
                            }
                            // Each refund split gets an sp_Order id1 2 row flagged Refund true
                            // under the original order's ID, carrying the split's own CustomerID
                            // rather than _Customer's.
                            foreach (var item in _Split)
                            {
                                DynamicParameters P1 = new DynamicParameters();

                                P1.AddDynamicParams(new
                                {
                                    id1 = 2,
                                    item.Amount,
                                    item.PaymentID,
                                    MainOrderID = _Refund.OrderID,
                                    item.BillNo,
                                    item.Total,
                                    Refund = true,
                                    item.CustomerID,
                                    MachineName = Environment.MachineName,
                                    IsBack = 0
                                });

                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P1, transaction: tr);

                                // Points are reversed per split by payment type: types other than
                                // 3 and 4 remove what the payment earned, and type 3 gives back
                                // points spent. ActivePoints is read from _Customer while the
                                // CustomerID comes from the split, so _Customer must be non-null
                                // whenever such a split has a customer.
                                if (item.PaymentID != 3 && item.CustomerID > 0 && item.PaymentID != 4)
                                {
                                    if (_Customer.ActivePoints)
                                    {
                                        // For example, 15.00 refunded with "PointInPound" 2
                                        // removes 30 points, and the same 30 is logged as
                                        // LessPoints.
                                        await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 16, CustomerID = item.CustomerID, Points = item.Amount * _TextFiles.ReadDouble("PointInPound") }, transaction: tr);

                                        DynamicParameters _Param = new DynamicParameters();
                                        _Param.AddDynamicParams(new
                                        {
                                            id1 = 1,
                                            LoyaltyPoints = 0,
                                            LessPoints = item.Amount * _TextFiles.ReadDouble("PointInPound"),
                                            item.CustomerID,
                                            UserID = _Refund.UserID,
                                            OrderID = _Refund.OrderID,
                                            item.Amount
                                        });
                                        await db.ExecuteAsync("sp_PointsHistory", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                    }
                                }
                                else if (item.PaymentID == 3 && item.CustomerID > 0)
                                {
                                    // Spent points go back through sp_Customer 17 without an
                                    // ActivePoints check; for example, 3.00 with "PoundInPoints"
                                    // 100 returns 300 points and logs them as LoyaltyPoints.
                                    await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 17, item.CustomerID, Points = item.Amount * _TextFiles.ReadDouble("PoundInPoints") }, transaction: tr);

                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        LoyaltyPoints = item.Amount * _TextFiles.ReadDouble("PoundInPoints"),
                                        LessPoints = 0,
                                        item.CustomerID,
                                        UserID = _Refund.UserID,
                                        OrderID = item.OrderID,
                                        item.Amount
                                    });
                                    await db.ExecuteAsync("sp_PointsHistory", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                }
                                else if (item.PaymentID == 4 && item.CustomerID > 0)
                                {
                                    await db.ExecuteAsync("sp_Voucher", commandType: CommandType.StoredProcedure, param: new
                                    {
                                        id1 = 11,
                                        ID = 0,
                                        OrderID = item.CustomerID,
                                        item.Amount
                                    }, transaction: tr);
                                }
                            }
                            OrderDetail RefundDet;
                            if (_Refund._Whole)
                            {
                                // Also sets the status on the caller's object, so after the call
                                // the caller's _Refund holds 2 for a whole refund or 3 for a
                                // partial one.
                                _Refund.RefundStatusID = 2;
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 75, OrderID = _Refund.OrderID, _Refund.RefundStatusID, _Refund.TotalAmt, BillNo = 0 }, transaction: tr);

                                foreach (var itm in _RefundDet)
                                {
                                    RefundDet = itm;
                                    // Every given line goes to sp_Order 82, damaged or not, with
                                    // its Damage flag sent as DetDisabled.
                                    await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                                    {
                                        id1 = 82,
                                        OrderDetailID = RefundDet.OrderDetailID,
                                        OrderID = _Refund.OrderID,
                                        DetDisabled = RefundDet.Damage
                                    }, transaction: tr);
                                    // Damaged lines are refunded but not restocked, so their
                                    // product, size and batch counts are left alone.
                                    if (_TextFiles.ReadBool("ActiveStock") && RefundDet.Damage == false)
                                    {
                                        if (RefundDet.ProductID != 0)
                                        {
                                            await db.ExecuteAsync("sp_Products", commandType: CommandType.StoredProcedure, param: new { id1 = 20, RefundDet.ProductID, RefundDet.Qty }, transaction: tr);
                                            if (RefundDet.SizeID > 0)
                                                await db.ExecuteAsync("sp_Size", commandType: CommandType.StoredProcedure, param: new { id1 = 6, RefundDet.SizeID, RefundDet.Qty }, transaction: tr);
                                        }
                                        // The line's batch links are read and credited back, then
                                        // deleted with sp_OrderStock 7.
                                        var stocks = await db.QueryAsync<OrderStock>("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                                        {
                                            id1 = 2,
                                            OrderDetailID = RefundDet.OrderDetailID
                                        }, transaction: tr);
                                        foreach (var itemSto in stocks.ToList())
                                        {
                                            await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                            {
                                                id1 = 3,
                                                ID = itemSto.StockID,
                                                Qty = itemSto.Qty
                                            }, transaction: tr);
                                        }
                                        await db.ExecuteAsync("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new { id1 = 7, OrderDetailID = RefundDet.OrderDetailID }, transaction: tr);
                                    }
                                }
                            }
                            else
                            {
                                // Partial refund: each given line is either split, when only part
                                // of its quantity comes back (MainQty differs from Qty), or marked
                                // refunded in full. The header is rewritten once after all lines.
                                _Refund.RefundStatusID = 3;

                                foreach (var item in _RefundDet)
                                {
                                    RefundDet = item;
                                    // Product and size counts are returned here for every
                                    // undamaged line, before the split-or-whole choice, so the two
                                    // branches below only touch batch counts.
                                    if (_TextFiles.ReadBool("ActiveStock") && RefundDet.Damage == false)
                                    {
                                        if (RefundDet.ProductID != 0)
                                        {
                                            await db.ExecuteAsync("sp_Products", commandType: CommandType.StoredProcedure, param: new { id1 = 20, RefundDet.ProductID, RefundDet.Qty }, transaction: tr);
                                            if (RefundDet.SizeID > 0)
                                                await db.ExecuteAsync("sp_Size", commandType: CommandType.StoredProcedure, param: new { id1 = 6, RefundDet.SizeID, RefundDet.Qty }, transaction: tr);
                                        }
                                    }
                                    // Example: a line sold as 5 (MainQty) with 2 refunded (Qty)
                                    // takes this branch. A refund line for 2 is inserted, batches
                                    // get 2 back, and the original line is rewritten with the
                                    // ActualQty and other Actual* figures the caller computed for
                                    // what remains.
                                    if (RefundDet.MainQty != RefundDet.Qty)
                                    {
                                        DynamicParameters P2 = new DynamicParameters();
                                        P2.Add("@OrderDetailID", null, DbType.Int32, ParameterDirection.Output);
                                        P2.AddDynamicParams(new
                                        {
                                            id1 = 74,
                                            OrderID = _Refund.OrderID,
                                            RefundDet.CategoryID,
                                            RefundDet.ProductID,
                                            RefundDet.Qty,
                                            RefundDet.ProductName,
                                            RefundDet.Price,
                                            RefundDet.Total,
                                            RefundDet.Vat,
                                            RefundDet.VatAmt,
                                            RefundDet.Discount,
                                            RefundDet.DiscountAmt,
                                            RefundDet.OfferTime,
                                            RefundDet.OfferQty,
                                            RefundDet.OfferAmt,
                                            RefundDet.OldDis,
                                            RefundDet.Weight,
                                            RefundDet.OfferName,

                                            RefundDet.ActualTotal,
                                            RefundDet.Cost,
                                            RefundDet.DisDes,
                                            RefundDet.OfferPer,
                                            RefundDet.OfferPerDis,
                                            RefundDet.NewProduct,
                                            RefundDet.Collected,
                                            RefundDet.Token,
                                            RefundDet.CusDis,
                                            RefundDet.ProductCode,
                                            RefundDet.UnitPrice,
                                            RefundDet.PrintLabel,
                                            RefundDet.DiscountType,
                                            Refund = true,
                                            DetRefundDisabled = RefundDet.Damage,
                                            RefundDet.DisReasonID
                                        });
                                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P2, transaction: tr);
                                        int OrdDetID = P2.Get<int>("@OrderDetailID");
                                        if (_TextFiles.ReadBool("ActiveStock") && RefundDet.Damage == false)
                                        {
                                            var stocks = await db.QueryAsync<OrderStock>("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                                            {
                                                id1 = 8,
                                                RefundDet.OrderDetailID,
                                            }, transaction: tr);
                                            // A line linked to a single batch gets the whole
                                            // refunded quantity back into that batch.
                                            if (stocks.ToList().Count == 1)
                                            {
                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new { id1 = 3, ID = stocks.ToList()[0].StockID, Qty = RefundDet.Qty }, transaction: tr);
                                            }
                                            else
                                            {
                                                int left = RefundDet.Qty;
                                                foreach (var itemRefSt in stocks.ToList())
                                                {
                                                    // The product's batches are fetched again for each
                                                    // link and searched for the link's StockID. A link
                                                    // whose batch is missing from the result gets
                                                    // nothing back, and left is not reduced for it.
                                                    var StHis = await db.QueryAsync<StockHistory>("sp_Stock", commandType: CommandType.StoredProcedure, param: new
                                                    {
                                                        id1 = 25,
                                                        ID = 0,
                                                        ProductID = RefundDet.ProductID
                                                    }, transaction: tr);

                                                    foreach (var ItmStHis in StHis.ToList())
                                                    {
                                                        if (itemRefSt.StockID == ItmStHis.ID)
                                                        {
                                                            // With several batches, each linked batch gets back
                                                            // what it gave, until the refunded quantity is used up.
                                                            if (left < itemRefSt.Qty)
                                                            {
                                                                // Example: 5 refunded over links (A, 3) and (B, 4).
                                                                // A gets 3 back and left becomes 2; then B has 2 <
                                                                // 4, so it gets 2 and left becomes 0, and any
                                                                // further link gets 0.
                                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new { id1 = 3, ID = ItmStHis.ID, Qty = left }, transaction: tr);
                                                                left = 0;
                                                            }
                                                            else
                                                            {
                                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new { id1 = 3, ID = ItmStHis.ID, Qty = itemRefSt.Qty }, transaction: tr);
                                                                left = left - itemRefSt.Qty;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        // The original line keeps its ID and is rewritten with the
                                        // figures for what remains. These must already be in the
                                        // Actual* properties, because this method does no
                                        // arithmetic on them.
                                        DynamicParameters P3 = new DynamicParameters();
                                        P3.AddDynamicParams(new
                                        {
                                            id1 = 45,
                                            OrderDetailID = RefundDet.OrderDetailID,
                                            RefundDet.CategoryID,
                                            RefundDet.ProductID,
                                            OrderID = _Refund.OrderID,
                                            Qty = RefundDet.ActualQty,
                                            RefundDet.ProductName,
                                            RefundDet.Price,
                                            Total = RefundDet.ActualRTotal,
                                            RefundDet.Vat,
                                            VatAmt = RefundDet.ActualRVatAmt,
                                            RefundDet.Discount,
                                            DiscountAmt = RefundDet.ActualRDisAmt,
                                            RefundDet.OfferTime,
                                            RefundDet.OfferQty,
                                            OfferAmt = RefundDet.ActualROfferAmt,
                                            RefundDet.OldDis,
                                            RefundDet.Weight,
                                            RefundDet.OfferName,
                                            RefundDet.ActualTotal,
                                            RefundDet.Cost,
                                            RefundDet.DisDes,
                                            RefundDet.DisReasonID,
                                            CusDisAmount = RefundDet.ActualRCusDisAmt,
                                        });
                                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: P3, transaction: tr);

                                    }
                                    else
                                    {
                                        //update orderdetails to refunded
                                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 78, OrderDetailID = RefundDet.OrderDetailID, OrderID = 0, DetRefunded = RefundDet.Damage }, transaction: tr);
                                        // A fully refunded undamaged line gives back every batch
                                        // quantity it took, and its links are then deleted, as in
                                        // a whole refund.
                                        if (_TextFiles.ReadBool("ActiveStock") && RefundDet.Damage == false)
                                        {
                                            var stocks = await db.QueryAsync<OrderStock>("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new { id1 = 2, OrderDetailID = RefundDet.OrderDetailID }, transaction: tr);
                                            foreach (var itemRefSt in stocks.ToList())
                                            {
                                                await db.ExecuteAsync("sp_Stock", commandType: CommandType.StoredProcedure, param: new { id1 = 3, ID = itemRefSt.StockID, Qty = itemRefSt.Qty }, transaction: tr);
                                            }
                                            await db.ExecuteAsync("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new { id1 = 7, OrderDetailID = RefundDet.OrderDetailID }, transaction: tr);
                                        }
                                    }

                                }

                                // Rewrites the header once, after every line. AccTot is formatted
                                // to two decimals, so 12.5 becomes "12.50", using the current
                                // culture's decimal separator.
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                                {
                                    id1 = 89,
                                    OrderID = _Refund.OrderID,
                                    OrderNo = _TextFiles.ReadInt("OrderNoStart"),
                                    OrderTime = DateTime.Now.ToString("HH:mm"),
                                    _Refund.StatusID,
                                    _Refund.UserID,
                                    TotalAmt = _Refund.AccTot.ToString("0.00"),
                                    TotalPaid = _Refund.AccTot.ToString("0.00"),
                                    Change = 0,
                                    VatAmount = _Refund.VatAmount,
                                    DiscountAmount = _Refund.DiscountAmount,
                                    ComputerName = Environment.MachineName,
                                    _Refund.CustomerID,
                                    CusDis = _Refund.CusDis,
                                    Discount = _Refund.RefundStatusID,
                                    BillNo = 0,
                                    IsBack = _Refund.TotalAmt
                                }, transaction: tr);

                                // When the caller passes the split being refunded against, each
                                // refund split updates that one SplitID through sp_Order 16 with
                                // its own Amount and PaymentID, and PaymentID 5 splits with a
                                // customer also call sp_Customer 8. With _RefundSplitPayment null,
                                // nothing is written here.
                                foreach (var item in _Split)
                                {
                                    if (_RefundSplitPayment != null)
                                    {
                                        DynamicParameters _Param = new DynamicParameters();
                                        _Param.AddDynamicParams(new
                                        {
                                            id1 = 16,
                                            SplitID = _RefundSplitPayment.SplitID,
                                            item.Amount,
                                            item.PaymentID,
                                            OrderID = 0,
                                            BillNo = 0
                                        });
                                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                        if (item.CustomerID > 0 && item.PaymentID == 5)
                                        {
                                            await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 8, Amount = item.Amount, item.CustomerID }, transaction: tr);
                                        }
                                    }
                                }
                            }
                            // Terminal receipt lines for the refund are stored with IsRefund true
                            // under the original order's ID.
                            if(_Refund.evoPrintLst.Count > 0)
                            {
                                foreach (EvoPrintClass item in _Refund.evoPrintLst)
                                {
                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        MainOrderID = _Refund.OrderID,
                                        LineNumber = item.LineNumber,
                                        LineText = item.LineText,
                                        IsMerchent = item.IsMerchent,
                                        IsRefund = true
                                    });
                                    await db.ExecuteAsync("spEvoPrintLogs", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);

                                }

                            }
                            if (_Refund.voucherDetails != null)
                            {
                                // Voucher details are stored only for a positive Amount, and only
                                // then is their OrderID set on the caller's object.
                                if(_Refund.voucherDetails.Amount > 0)
                                {
                                    _Refund.voucherDetails.OrderID = _Refund.OrderID;


                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        id1 = 1,
                                        MainOrderID = _Refund.voucherDetails.OrderID,

                                        _Refund.voucherDetails.TrainingMode,
                                        _Refund.voucherDetails.ReceiptType,
                                        _Refund.voucherDetails.Header,
                                        PTID = _Refund.voucherDetails.PTID,
                                        TID = _Refund.voucherDetails.TID,
                                        MID = _Refund.voucherDetails.MID,
                                        MkTransactionID = _Refund.voucherDetails.MkTransactionID,
                                        TxnDateTime = _Refund.voucherDetails.TxnDateTime,
                                        _Refund.voucherDetails.CardScheme,
                                        _Refund.voucherDetails.PAN,
                                        TxnType = _Refund.voucherDetails.TxnType,
                                        CaptureMethod = _Refund.voucherDetails.CaptureMethod,
                                        _Refund.voucherDetails.CustomerPresent,
                                        _Refund.voucherDetails.ECommerce,
                                        _Refund.voucherDetails.ContAuth,
                                        _Refund.voucherDetails.AccountOnFile,
                                        _Refund.voucherDetails.PinEntered,
                                        _Refund.voucherDetails.CreditDebitMessage,
                                        _Refund.voucherDetails.CurrencySymbol,
                                        _Refund.voucherDetails.CurrencyAbbreviation,
                                        _Refund.voucherDetails.Amount,
                                        _Refund.voucherDetails.Cashback,
                                        _Refund.voucherDetails.Total,
                                        _Refund.voucherDetails.CVM,
                                        _Refund.voucherDetails.KeepText1,
                                        _Refund.voucherDetails.KeepText2,
                                        _Refund.voucherDetails.EFTSN,
                                        _Refund.voucherDetails.AuthCode,
                                        _Refund.voucherDetails.Reference,
                                        _Refund.voucherDetails.AID,
                                        _Refund.voucherDetails.AC,
                                        _Refund.voucherDetails.AppEff,
                                        _Refund.voucherDetails.AppSeq,
                                        _Refund.voucherDetails.AppExp,
                                        _Refund.voucherDetails.CardHolder,
                                        _Refund.voucherDetails.CardAVN,
                                        _Refund.voucherDetails.Footer,
                                        _Refund.voucherDetails.GratuityBoxRequired,
                                        _Refund.voucherDetails.ExtendedReceipt,
                                        _Refund.voucherDetails.DisableCurrencySymbol,
                                        _Refund.voucherDetails.AuthOnly,
                                        _Refund.voucherDetails.CardSchemePrintText,
                                        _Refund.voucherDetails.PrintAttempts,
                                        _Refund.voucherDetails.ContactlessMSD,
                                        _Refund.voucherDetails.TokenID,
                                        _Refund.voucherDetails.TokenRegistrationResult,
                                        _Refund.voucherDetails.TokenRegistrationOnly,
                                        _Refund.voucherDetails.ARC,
                                        _Refund.voucherDetails.ExpiryDate,
                                        _Refund.voucherDetails.Duplicate,
                                        _Refund.voucherDetails.Gratuity,
                                        _Refund.voucherDetails.OfflineSpendAmount,
                                        _Refund.voucherDetails.CryptoTxnType,
                                        _Refund.voucherDetails.CID,
                                        _Refund.voucherDetails.CVMR,
                                        _Refund.voucherDetails.TSI,
                                        _Refund.voucherDetails.TVR,
                                        _Refund.voucherDetails.IACDef,
                                        _Refund.voucherDetails.IACDen,
                                        _Refund.voucherDetails.IACOnl,
                                        _Refund.voucherDetails.AIP,
                                        _Refund.voucherDetails.TACDen,
                                        _Refund.voucherDetails.TACDef,
                                        _Refund.voucherDetails.TACOnl,
                                        _Refund.voucherDetails.TDOL,
                                        _Refund.voucherDetails.DDOL,
                                        _Refund.voucherDetails.MCC,
                                        _Refund.voucherDetails.CAPK,
                                        _Refund.voucherDetails.IAD,
                                        _Refund.voucherDetails.ATC,
                                        _Refund.voucherDetails.UN,
                                        _Refund.voucherDetails.TCtry,
                                        _Refund.voucherDetails.AmtO,
                                        _Refund.voucherDetails.TransactionCurrencyCode,
                                        _Refund.voucherDetails.CharitableDonation,
                                        _Refund.voucherDetails.CharitableDonationReceiptText,
                                        _Refund.voucherDetails.IsRefund
                                    });
                                    await db.ExecuteAsync("sp_VerifoneDetails", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);

                                }
                            }
                            // transactionInfo is stored through sp_Order 105 only for payType
                            // "PAX", and through spTeya only for "Teya" with teyaDetail set. Both
                            // comparisons are exact and case-sensitive, so any other payType
                            // stores neither.
                            if (!string.IsNullOrEmpty(_Refund.transactionInfo))
                            {
                                if(payType == "PAX")
                                {
                                    DynamicParameters _Param3 = new DynamicParameters();
                                    _Param3.AddDynamicParams(new
                                    {
                                        id1 = 105,
                                        ID = 0,
                                        MainOrderID = _Refund.OrderID,
                                        TransactionInfo = _Refund.transactionInfo,
                                        IsRefund = true
                                    });
                                    await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: _Param3, transaction: tr);

                                }
                            }
                            if (!string.IsNullOrEmpty(_Refund.transactionInfo))
                            {
                                if(payType == "Teya" && _Refund.teyaDetail != null)
                                {
                                    DynamicParameters _Param = new DynamicParameters();
                                    _Param.AddDynamicParams(new
                                    {
                                        action = "insert",
                                        OrderId = _Refund.OrderID,
                                        _Refund.teyaDetail.PaymentReqID,
                                        _Refund.teyaDetail.ApplicationID,
                                        _Refund.teyaDetail.GatewayID,
                                        _Refund.teyaDetail.TransactionID,
                                        _Refund.transactionInfo,
                                        IsRefund = true
                                    });
                                    await db.ExecuteAsync("spTeya", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);
                                }
                            }
                        }
                        // Commits the refund row, split rows, line changes, stock and points
                        // together.
                        tr.Commit();
                        return re;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// First split row from id1 63, or null when the order has none.
        /// </summary>
        public async Task<SplitPayment> GetAllPaymentss(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 63, OrderID = _OrderID, PO = 0 });
            }
        }

        /// <summary>
        /// Settles a pending order in one transaction. It sets the status and bill time, runs
        /// sp_CustomerPaid 16 and, when a split is given, sets that split's PaymentID through
        /// sp_Order 18. For PaymentID 1, a cash-to-manager row is added when para has ManagerID
        /// &gt; 0. re is never reassigned, so success always returns 0; failures come back as
        /// exceptions after rollback.
        /// </summary>
        public async Task<int> CustomerCreditNoCus(int _OrderID, int _PaymentID, int _StatusID, SplitPayment _SplitPay, ParametersClass para)
        {
            int re = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // BillTime is the local time as "HH:mm"; OrdersToNotPaid opens with the
                        // same call shape.
                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 20, OrderID = _OrderID, StatusID = _StatusID, BillTime = DateTime.Now.ToString("HH:mm"), BillNo = 0 }, transaction: tr);

                        await db.ExecuteAsync("sp_CustomerPaid", commandType: CommandType.StoredProcedure, param: new { id1 = 16, CustomerID = _PaymentID, OrderID = _OrderID }, transaction: tr);
                        if (_SplitPay != null)
                        {
                            await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 18, _SplitPay.SplitID, PaymentID = _PaymentID, BillNo = 0,Main = 0 }, transaction: tr);
                        }
                        // Only PaymentID 1 can record cash to a manager, and a null para or a
                        // ManagerID of 0 skips it.
                        if (_PaymentID == 1)
                        {
                            if (para != null)
                            {
                                if (para.ManagerID > 0)
                                {
                                    DynamicParameters _Param2 = new DynamicParameters();
                                    _Param2.AddDynamicParams(new
                                    {
                                        Action = "insert",
                                        para.ManagerID,
                                        OrderID = _OrderID,
                                        UserId = para.UserID,
                                        para.CashAmount,
                                        Tillname = para.TillName
                                    });
                                    await db.ExecuteAsync("spCashToManager", commandType: CommandType.StoredProcedure, param: _Param2, transaction: tr);
                                }
                            }
                        }
                        tr.Commit();
                        return re;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Puts an order on the customer's account in one transaction. It sets the status and bill
        /// time, runs sp_CustomerPaid 16 and calls sp_Customer 7 with the order's TotalAmt, then
        /// gives every split _PaymentID. Success returns 0.
        /// </summary>
        public async Task<int> OrdersToNotPaid(Order _Order, int _PaymentID, int _StatusID, List<SplitPayment> _SplitPay)
        {
            int re = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 20, _Order.OrderID, StatusID = _StatusID, BillTime = DateTime.Now.ToString("HH:mm"), BillNo = 0 }, transaction: tr);

                        await db.ExecuteAsync("sp_CustomerPaid", commandType: CommandType.StoredProcedure, param: new { id1 = 16, CustomerID = _PaymentID, _Order.OrderID }, transaction: tr);

                        // sp_Customer 7 is the call Insert makes for a PaymentID 5 split, here
                        // with the whole order total; for example, TotalAmt 42.00 sends Amount
                        // 42.00 for _Order.CustomerID.
                        await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 7, Amount = _Order.TotalAmt, _Order.CustomerID }, transaction: tr);

                        // _SplitPay must be non-null because its Count is read; an empty list
                        // leaves the splits unchanged.
                        if (_SplitPay.Count > 0)
                        {
                            foreach (var item in _SplitPay)
                            {
                                await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 18, item.SplitID, PaymentID = _PaymentID,BillNo =0,Main=0 }, transaction: tr);
                            }
                        }
                        tr.Commit();
                        return re;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Records a payment against an outstanding split in one transaction. It updates the
        /// split's amount, closes it when Balance is 0 or less, adds a split row for the payment
        /// and sets the order's status from the balance. It then logs sp_CustomerPaid, calls
        /// sp_Customer 8 with the amount paid and adjusts points by payment type. Returns the row
        /// count of the sp_CustomerPaid insert.
        /// </summary>
        public async Task<int> CustomerCredit(CustomerPaid _CustomerPaid, SplitPayment _SplitPay, double lesspoints, Customer _Customer, ParametersClass para)
        {
            int result = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                _TextFiles = new ReadWriteData();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // The same sp_Order 16 call Refund makes for _RefundSplitPayment, here
                        // carrying the amount paid.
                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                        {
                            id1 = 16,
                            _SplitPay.SplitID,
                            Amount = _CustomerPaid.Paid,
                            OrderID = 0,
                            BillNo = 0
                        }, transaction: tr);

                        // A Balance of exactly 0, or a negative one from an overpayment, closes
                        // the split with sp_Order 73; any positive balance leaves it open.
                        if (_CustomerPaid.Balance <= 0)
                        {
                            await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 73, _SplitPay.SplitID, BillNo = 0,Main =0 }, transaction: tr);
                        }
                        DynamicParameters _Param8 = new DynamicParameters();
                        _Param8.AddDynamicParams(new
                        {
                            id1 = 2,
                            Amount = _CustomerPaid.Paid,
                            _CustomerPaid.PaymentID,
                            MainOrderID = _SplitPay.OrderID,
                            BillNo = 0,
                            Total = _CustomerPaid.Paid,
                            Refund = false,
                            CustomerID = _SplitPay.CustomerID,
                            MachineName = Environment.MachineName,
                            IsBack = 0
                        });
                        await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: _Param8, transaction: tr);

                        // Status follows the same test: Paid 30.00 against Total 50.00 with
                        // Balance 20.00 sets StatusID 13, while a Balance of 0 sets StatusID 1.
                        if (_CustomerPaid.Balance <= 0)
                        {
                            await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 9, OrderID = _SplitPay.OrderID, StatusID = 1, BillNo = 0 }, transaction: tr);
                        }
                        else
                        {
                            await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 9, OrderID = _SplitPay.OrderID, StatusID = 13, BillNo = 0 }, transaction: tr);
                        }

                        DynamicParameters _Param = new DynamicParameters();
                        _Param.AddDynamicParams(new
                        {
                            id1 = 1,
                            _Customer.CustomerID,
                            _CustomerPaid.PaymentID,
                            _CustomerPaid.Total,
                            _CustomerPaid.Paid,
                            _CustomerPaid.Balance,
                            _CustomerPaid.UserID,
                            OrderID = _SplitPay.OrderID
                        });
                        result = await db.ExecuteAsync("sp_CustomerPaid", commandType: CommandType.StoredProcedure, param: _Param, transaction: tr);

                        // Runs for every payment type, with the amount paid in this call.
                        await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 8, Amount = _CustomerPaid.Paid, _Customer.CustomerID }, transaction: tr);

                        if (_CustomerPaid.PaymentID == 3)
                        {
                            // The points removed are lesspoints times "PoundInPoints", as at the
                            // checkout.
                            if (_Customer.ActivePoints && lesspoints * _TextFiles.ReadDouble("PoundInPoints") > 0)
                                await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 16, _Customer.CustomerID, Points = lesspoints * _TextFiles.ReadDouble("PoundInPoints") }, transaction: tr);
                        }
                        else if (_CustomerPaid.PaymentID == 1 || _CustomerPaid.PaymentID == 2)
                        {
                            if (_Customer.ActivePoints)
                            {
                                // PaymentID 1 or 2 earns points when they are active; for example,
                                // Paid 25.00 with "PointInPound" 2 gives 50 points through
                                // sp_Customer 17.
                                double conPoints = _CustomerPaid.Paid * _TextFiles.ReadDouble("PointInPound");
                                await db.ExecuteAsync("sp_Customer", commandType: CommandType.StoredProcedure, param: new { id1 = 17, _Customer.CustomerID, Points = conPoints }, transaction: tr);
                            }

                            // Only PaymentID 1 records cash given to a manager, only when para has
                            // ManagerID > 0, and the amount sent is Paid, not para.CashAmount.
                            if (_CustomerPaid.PaymentID == 1)
                            {
                                if (para != null)
                                {
                                    if (para.ManagerID > 0)
                                    {
                                        DynamicParameters _Param2 = new DynamicParameters();
                                        _Param2.AddDynamicParams(new
                                        {
                                            Action = "insert",
                                            para.ManagerID,
                                            para.OrderID,
                                            UserId = para.UserID,
                                            CashAmount = _CustomerPaid.Paid,
                                            Tillname = para.TillName
                                        });
                                        await db.ExecuteAsync("spCashToManager", commandType: CommandType.StoredProcedure, param: _Param2, transaction: tr);
                                    }
                                }
                            }
                        }
                        tr.Commit();
                        return result;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        public async Task<SplitPayment> GetAllPaymentsNotPaid(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<SplitPayment>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 64, OrderID = _OrderID, PO = 0 });
            }
        }
        /// <summary>
        /// Header through id1 65, or null when no row matches. GetAllOrdersByOrderIDNew uses id1
        /// 66, which GetAllOrdersByOrderIDNewRep also runs as a list of OrderClass.
        /// </summary>
        public async Task<Order> GetAllOrdersByOrderID(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 65, OrderID = _OrderID,PO=0 });
            }
        }
        public async Task<Order> GetAllOrdersByOrderIDNew(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 66, OrderID = _OrderID, PO = 0 });
            }
        }
        /// <summary>
        /// The caller's para is sent as id1, so this method does not fix which call runs. isRefund
        /// matches the IsRefund false lines written by Insert and the true ones written by Refund.
        /// </summary>
        public async Task<List<EvoPrintClass>> GetAllEvoLogs(int _OrderID, int para, bool isRefund)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<EvoPrintClass>("spEvoPrintLogs", new { id1 = para, MainOrderID = _OrderID, isRefund = isRefund }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }
        public async Task<List<OrderClass>> GetAllOrdersByOrderIDNewRep(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderClass>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 66, OrderID = _OrderID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Same OrderClass mapping as GetAllOrdersByOrderIDNewRep, but keyed on a job ID with id1
        /// 88 and OrderID 0.
        /// </summary>
        public async Task<List<OrderClass>> GetAllOrdersByOrderIDNewRepJ(int _JobID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderClass>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 88, OrderID = 0, PO = 0, JoBID = _JobID })).ToList();
            }
        }
        public async Task<List<OrderClass>> GetLastOrderRep()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderClass>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 84, OrderID = 0, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Unlike most readers, it sends no PO value; the line is chosen by OrderDetID together
        /// with the order.
        /// </summary>
        public async Task<List<OrderDetailToken>> GetAllToken(int _OrderID, int _OrdDetID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetailToken>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 48, OrderID = _OrderID, OrderDetID = _OrdDetID })).ToList();
            }
        }
        public async Task<IEnumerable<Order>> GetAllOrdersCollDate(DateTime from, DateTime to)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<Order>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 67, OrderID = 0, From = from, To = to, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// DataTable version of GetAllOrdersCollDate with the same id1 67. Here From and To go as
        /// SqlDbType.Date, so their times are dropped, while the Dapper version sends them.
        /// </summary>
        public async Task<DataTable> GetAllOrdersCollDateDt(DateTime from, DateTime to)
        {
            using (SqlConnection c = new SqlConnection(SqlCon.ReadCon()))
            {
                if (c.State == ConnectionState.Closed) c.Open();
                using (SqlCommand cmd = new SqlCommand("sp_Order", c))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 67;
                    cmd.Parameters.Add("@OrderID", SqlDbType.Int).Value = 0;
                    cmd.Parameters.Add("@From", SqlDbType.Date).Value = from;
                    cmd.Parameters.Add("@To", SqlDbType.Date).Value = to;
                    cmd.Parameters.Add("@OrderDetailID", SqlDbType.Int).Value = 0;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }
        public async Task<DataTable> GetAllOrdersbyBarcode(string _BarCode)
        {
            using (SqlConnection c = new SqlConnection(SqlCon.ReadCon()))
            {
                if (c.State == ConnectionState.Closed) c.Open();
                using (SqlCommand cmd = new SqlCommand("sp_Order", c))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@id1", SqlDbType.Int).Value = 72;
                    cmd.Parameters.Add("@OrderID", SqlDbType.Int).Value = 0;
                    // A null _BarCode is not turned into DBNull, so SqlClient treats the parameter
                    // as not supplied. NVarChar with no size takes its size from the value sent.
                    cmd.Parameters.Add("@Barcode", SqlDbType.NVarChar).Value = _BarCode;
                    cmd.Parameters.Add("@OrderDetailID", SqlDbType.Int).Value = 0;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }
        /// <summary>
        /// Sets the collected flag on the whole order; UpdateCollectedStatusDet does the same for
        /// one line with id1 68. Neither uses a transaction, and each returns ExecuteAsync's row
        /// count.
        /// </summary>
        public async Task<int> UpdateCollectedStatus(Order _Order, bool Col)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 42, OrderID = _Order.OrderID, Collected = Col, PO = 0 });
            }
        }
        public async Task<int> UpdateCollectedStatusDet(int _OrderDetailID, bool Col)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 68, OrderDetailID = _OrderDetailID, Collected = Col, PO = 0 });
            }
        }
        /// <summary>
        /// Refund payments are looked up through sp_Refund 6, keyed by RefundOrderID rather than
        /// OrderID.
        /// </summary>
        public async Task<List<RefundPayments>> GetAllRefundPayments(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<RefundPayments>("sp_Refund", commandType: CommandType.StoredProcedure, param: new { id1 = 6, PO = 0, RefundOrderID = _OrderID })).ToList();
            }
        }
        /// <summary>
        /// First card detail row for the order, or null. GetAllCardDetailRep returns all matching
        /// rows as report objects, filtered by IsRefund.
        /// </summary>
        public async Task<CardDetailClass> GetAllCardDetail(int _OrderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<CardDetailClass>("sp_CardDetails", commandType: CommandType.StoredProcedure, param: new { id1 = 5, OrderID = _OrderID });
            }
        }
        public async Task<List<CardDetailClassRep>> GetAllCardDetailRep(int _OrderID, bool Ref)
        {

            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<CardDetailClassRep>("sp_CardDetails", commandType: CommandType.StoredProcedure, param: new { id1 = 6, OrderID = _OrderID, IsRefund = Ref })).ToList();
            }
        }
        /// <summary>
        /// Links a customer to an existing order and its splits in one transaction, returning the
        /// sp_Order 70 row count, or 0 when a check fails. Splits with PaymentID 3 are first
        /// checked against the customer's points. A failed check rolls back any splits this call
        /// already wrote and returns 0; only the first two checks show a message.
        /// </summary>
        public async Task<int> UpdateCustomerLink(Order _Order, Customer _Customer, List<SplitPayment> _split, double conPoints, Form _Parent)
        {
            int result = 0;
            using (SqlConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                using (SqlTransaction tr = db.BeginTransaction())
                {
                    try
                    {
                        // A local reader that hides the _TextFiles field, so this method leaves
                        // the field as it was.
                        IReadWriteRepisotory _TextFiles = new ReadWriteData();
                        // Splits are handled in list order, and each is written before the next is
                        // checked, so a failed check on a later split also rolls back the earlier
                        // sp_Order 71 writes of this call.
                        foreach (var item in _split)
                        {
                            if (_Customer != null)
                            {
                                if (item.PaymentID == 3)
                                {

                                    if (!_Customer.ActivePoints)
                                    {
                                        ShowMessage.Message("Loyalty points not active on this customer", _Parent);
                                        tr.Rollback();
                                        return result;
                                    }
                                    else
                                    {
                                        // A customer with zero or negative points is refused
                                        // before any conversion.
                                        if (_Customer.Points <= 0)
                                        {
                                            ShowMessage.Message("Not enough points! Customer Available Points :" + _Customer.Points, _Parent);
                                            tr.Rollback();
                                            return result;
                                        }

                                        // Available points are turned into money by dividing by
                                        // "PoundInPoints". With 450 points and 100, that gives
                                        // 4.50, so a 5.00 split fails the next check and returns 0
                                        // with no message, while a 4.00 split passes.
                                        conPoints = _Customer.Points / _TextFiles.ReadDouble("PoundInPoints");
                                        if (conPoints < item.Amount)
                                        {
                                            tr.Rollback();
                                            return result;
                                        }

                                        // After a passing check, the split's Amount, not the
                                        // converted balance, goes to sp_Order 71 as Points.
                                        // conPoints is not reset per split, so a later split of
                                        // another type sends the last value it held, which starts
                                        // as the caller's argument.
                                        conPoints = item.Amount;
                                    }
                                }
                            }

                            await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 71, OrderID = _Order.OrderID, CustomerID = _Customer.CustomerID, Amount = item.Amount, Points = conPoints, item.PaymentID, OrderDetailID = 0 }, transaction: tr);
                        }
                        // Runs once, after all splits, and its row count is the method's result.
                        result = await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 70, OrderID = _Order.OrderID, CustomerID = _Customer.CustomerID, BillNo = 0 }, transaction: tr);

                        tr.Commit();
                        return result;
                    }
                    catch (Exception )
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Web order update with id1 29, outside any transaction; UpdateWeb has the same shape with
        /// id1 25.
        /// </summary>
        public async Task<int> UpdateStatusWeb(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 29, orderID, PO = 0 });
            }
        }
        /// <summary>
        /// Lists web orders with id1 22. The reader taking orderID uses 85, and the Ref readers
        /// (91, 92, 93) pair with GetAllWeb(int), GetAllOrdDetWeb and GetAllPayWeb.
        /// </summary>
        public async Task<List<OrderWeb>> GetAllWeb()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 22, OrderID = 0, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderWeb>> GetAllWeb(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 85, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderWeb>> GetAllWebRef(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 91, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderDetailWeb>> GetAllOrdDetWeb(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetailWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 23, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderDetailWeb>> GetAllOrdDetWebRef(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetailWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 92, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<SplitPaymentWeb>> GetAllPayWeb(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPaymentWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 24, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<List<SplitPaymentWeb>> GetAllPayWebRef(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<SplitPaymentWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 93, OrderID = orderID, PO = 0 })).ToList();
            }
        }
        public async Task<int> UpdateWeb(int orderID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 25, orderID, PO = 0 });
            }
        }
        public async Task<List<OrderWeb>> GetAllWebStatusUpd()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderWeb>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 28, OrderID = 0, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderStatus>> GetAllOrderStatus()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderStatus>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 86, OrderID = 0, PO = 0 })).ToList();
            }
        }
        public async Task<List<OrderStatus>> GetAllOrderStatusJob()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderStatus>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 21, OrderID = 0, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Reads one line's batch links with the same sp_OrderStock 2 call that CancelledOrder and
        /// Refund use before crediting batches. An empty list means no batch link is recorded for
        /// that line.
        /// </summary>
        public async Task<List<OrderStock>> GetAllOrderStock(int orderDetID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderStock>("sp_OrderStock", commandType: CommandType.StoredProcedure, param: new
                {
                    id1 = 2,
                    OrderDetailID = orderDetID
                })).ToList();
            }
        }
        /// <summary>
        /// Sends the order's OrderID, CustomerID and ScID to sp_OrderStand 7 with OrderDetailID 0,
        /// outside any transaction, and returns the reported row count.
        /// </summary>
        public async Task<int> DeleteStandOrd(Order ordSt)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_OrderStand", commandType: CommandType.StoredProcedure, param: new
                {
                    id1 = 7,
                    OrderID = ordSt.OrderID,
                    OrderDetailID = 0,
                    CustomerID = ordSt.CustomerID,
                    ScheduleID = ordSt.ScID
                });
            }
        }
        /// <summary>
        /// Updates only the three fitter fields that Insert also writes when the order is created;
        /// PO is sent as 0, as in the readers.
        /// </summary>
        public async Task<int> updateFitter(Order _Order)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.ExecuteAsync("sp_Order", commandType: CommandType.StoredProcedure, param: new
                {
                    id1 = 98,
                    _Order.FitterName,
                    _Order.FittingDate,
                    _Order.IsFitterCollect,
                    PO = 0,
                    _Order.OrderID
                });
            }
        }
        public async Task<List<OrderDetail>> GetAllForReDiscount(int ordID)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return (await db.QueryAsync<OrderDetail>("sp_Order", commandType: CommandType.StoredProcedure, param: new { id1 = 104, OrderID = ordID, PO = 0 })).ToList();
            }
        }
        /// <summary>
        /// Returns the first Teya record for the order with the given refund flag, or null. The
        /// flag matches the IsRefund false records written by Insert and the true ones written by
        /// Refund.
        /// </summary>
        public async Task<TeyaDetailClass> GetAllTeyaDetails(int orderID, bool isRefund)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed) db.Open();
                return await db.QueryFirstOrDefaultAsync<TeyaDetailClass>("spTeya", commandType: CommandType.StoredProcedure, param: new
                {
                    action = "selectAll",
                    OrderId = orderID,
                    IsRefund = isRefund
                });
            }
        }
    }
}
