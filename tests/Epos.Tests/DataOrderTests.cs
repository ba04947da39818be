using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Common.CustomerClasses;
using Common.OrderClasses;
using Common.Refund_Classes;
using Common.VoucherClasses;
using DataModel.Order_Data_Classes;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Sales and what follows them, through OrderData on the local MariaDB.
    /// </summary>
    public class DataOrderTests
    {
        static OrderDetail Line(int productID, int qty, double price) =>
            new OrderDetail { ProductID = productID, ProductName = "Test item", Qty = qty, Price = price, Total = qty * price };

        static SplitPayment Pay(int paymentID, double amount) => new SplitPayment { PaymentID = paymentID, Amount = amount, Total = amount };

        static Task<int> Sell(Customer customer, IEnumerable<OrderDetail> lines, List<SplitPayment> splits, double lessPoints = 0, double addPoints = 0, Voucher voucher = null)
        {
            var order = new Order { StatusID = 1, UserID = 1, CustomerID = customer.CustomerID, TotalAmt = lines.Sum(l => l.Total), TotalPaid = splits.Sum(s => s.Amount) };
            return new OrderData().Insert(order, new BindingList<OrderDetail>(lines.ToList()), splits, customer, lessPoints, addPoints, voucher, null, false, null);
        }

        [Fact]
        public async Task Checkout_TakesPaymentsPointsVoucherAndStockBatchByBatch()
        {
            Db.Settings(activeStock: true);
            int productID = Db.Product(10, 3, 3, 4);
            var customer = new Customer { CustomerID = Db.Customer(activePoints: true, points: 1000), ActivePoints = true };
            int voucherID = Db.Insert("INSERT INTO tblVoucher (Amount, Balance) VALUES (20, 20)");
            var line = Line(productID, 6, 2);

            // 5.00 in points (500 points at 100 a pound), 4.00 from the voucher, 3.00 cash earning 3 points.
            int orderID = await Sell(customer, new[] { line }, new List<SplitPayment> { Pay(3, 5), Pay(4, 4), Pay(1, 3) }, 5, 3, new Voucher { ID = voucherID });

            var data = new OrderData();
            Assert.Equal(12, (await data.GetAllOrdersByOrderID(orderID)).TotalAmt);
            var lines = await data.GetAllOrdersDetail(orderID);
            Assert.Equal(6, Assert.Single(lines).Qty);
            Assert.Equal(new[] { 1, 3, 4 }, (await data.GetAllPayments(orderID)).Select(p => p.PaymentID).OrderBy(p => p).ToArray());
            Assert.Equal(503, Db.Scalar<double>("SELECT Points FROM tblCustomer WHERE CustomerID = @id", new { id = customer.CustomerID }));
            Assert.Equal(16, Db.Scalar<double>("SELECT Balance FROM tblVoucher WHERE ID = @voucherID", new { voucherID }));
            // Six taken first in first out: both batches of 3 emptied, the batch of 4 untouched.
            Assert.Equal(new[] { 0, 0, 4 }, Db.Batches(productID));
            Assert.Equal(4, Db.Scalar<double>("SELECT StockOnHand FROM tblProducts WHERE ProductID = @productID", new { productID }));
            Assert.Equal(new[] { 3, 3 }, (await data.GetAllOrderStock(lines[0].OrderDetailID)).Select(s => s.Qty).ToArray());
            // The caller's line still says what was sold.
            Assert.Equal(6, line.Qty);
        }
    }
}
