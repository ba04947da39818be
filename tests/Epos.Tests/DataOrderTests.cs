/*
 * Exercises OrderData against the local MariaDB. Each test seeds its own settings, products, stock
 * batches, customers and vouchers through Db, then calls OrderData. It reads the outcome back
 * through OrderData's getters and through direct queries on tblCustomer, tblVoucher, tblProducts
 * and tblStock. Sales go through Sell, so the order's totals always match its lines and payments.
 * Tests that check stock call Db.Settings first, because the sale, refund and cancellation paths
 * read ActiveStock and the points rates that Db.Settings writes.
 */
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
        /// <summary>
        /// Sets Total to qty × price, so Line(productID, 6, 2) carries 12, which Sell then sums
        /// into the order's TotalAmt.
        /// </summary>
        static OrderDetail Line(int productID, int qty, double price) =>
            new OrderDetail { ProductID = productID, ProductName = "Test item", Qty = qty, Price = price, Total = qty * price };

        /// <summary>
        /// Amount and Total are both the paid amount. The tests use payment IDs 1 cash, 2 card, 3
        /// points, 4 voucher and 5 account, as their own comments describe.
        /// </summary>
        static SplitPayment Pay(int paymentID, double amount) => new SplitPayment { PaymentID = paymentID, Amount = amount, Total = amount };

        /// <summary>
        /// TotalAmt is the sum of the line totals and TotalPaid the sum of the split amounts. A
        /// sale of 12.00 paid 5 + 4 + 2 + 1 is therefore fully paid. lessPoints, addPoints and the
        /// voucher pass straight through, and the trailing Insert arguments are fixed as null,
        /// false and null.
        /// </summary>
        static Task<int> Sell(Customer customer, IEnumerable<OrderDetail> lines, List<SplitPayment> splits, double lessPoints = 0, double addPoints = 0, Voucher voucher = null)
        {
            var order = new Order { StatusID = 1, UserID = 1, CustomerID = customer.CustomerID, TotalAmt = lines.Sum(l => l.Total), TotalPaid = splits.Sum(s => s.Amount) };
            // Insert takes a BindingList, so the enumerable is materialised into one before the
            // call.
            return new OrderData().Insert(order, new BindingList<OrderDetail>(lines.ToList()), splits, customer, lessPoints, addPoints, voucher, null, false, null);
        }

        [Fact]
        public async Task Checkout_TakesPaymentsPointsVoucherAndStockBatchByBatch()
        {
            // With ActiveStock on, the sale takes quantities out of the product's tblStock batches
            // and its StockOnHand.
            Db.Settings(activeStock: true);
            // Ten on hand, held as three batches of 3, 3 and 4, inserted in that ID order, which
            // Db.Batches keeps.
            int productID = Db.Product(10, 3, 3, 4);
            var customer = new Customer { CustomerID = Db.Customer(activePoints: true, points: 1000), ActivePoints = true };
            // Db.Insert returns LAST_INSERT_ID, so voucherID is the new voucher's key, with a
            // balance of 20.
            int voucherID = Db.Insert("INSERT INTO tblVoucher (Amount, Balance) VALUES (20, 20)");
            // Six at 2.00 is 12.00, which the four splits below add up to exactly.
            var line = Line(productID, 6, 2);

            // 5.00 in points (500 points at 100 a pound), 4.00 from the voucher, 2.00 cash and 1.00
            // card earning the sale's 3 points once.
            int orderID = await Sell(customer, new[] { line }, new List<SplitPayment> { Pay(3, 5), Pay(4, 4), Pay(1, 2), Pay(2, 1) }, 5, 3, new Voucher { ID = voucherID });

            var data = new OrderData();
            Assert.Equal(12, (await data.GetAllOrdersByOrderID(orderID)).TotalAmt);
            var lines = await data.GetAllOrdersDetail(orderID);
            Assert.Equal(6, Assert.Single(lines).Qty);
            // The payment IDs are sorted before comparing, so the test does not depend on the
            // order the rows come back in.
            Assert.Equal(new[] { 1, 2, 3, 4 }, (await data.GetAllPayments(orderID)).Select(p => p.PaymentID).OrderBy(p => p).ToArray());
            // 1000 − 500 points spent (5.00 at 100 a pound) + 3 earned = 503.
            Assert.Equal(503, Db.Scalar<double>("SELECT Points FROM tblCustomer WHERE CustomerID = @id", new { id = customer.CustomerID }));
            // The 4.00 voucher split takes 20 down to 16.
            Assert.Equal(16, Db.Scalar<double>("SELECT Balance FROM tblVoucher WHERE ID = @voucherID", new { voucherID }));
            // Six taken first in first out: both batches of 3 emptied, the batch of 4 untouched.
            Assert.Equal(new[] { 0, 0, 4 }, Db.Batches(productID));
            // 10 on hand − 6 sold = 4.
            Assert.Equal(4, Db.Scalar<double>("SELECT StockOnHand FROM tblProducts WHERE ProductID = @productID", new { productID }));
            // One stock record per batch drawn from, each with the 3 it took.
            Assert.Equal(new[] { 3, 3 }, (await data.GetAllOrderStock(lines[0].OrderDetailID)).Select(s => s.Qty).ToArray());
            // The caller's line still says what was sold.
            Assert.Equal(6, line.Qty);
        }

        [Fact]
        public async Task OrderWithoutPayments_IsSavedUpdatedAndDeleted()
        {
            var data = new OrderData();
            var customer = new Customer { CustomerID = Db.Customer() };
            var order = new Order { StatusID = 1, UserID = 1, CustomerID = customer.CustomerID, TotalAmt = 4 };
            // Product 0 has no product row, and this Insert overload takes no payments; the line's
            // 2 × 2 matches TotalAmt 4.
            int orderID = await data.Insert(order, new BindingList<OrderDetail> { Line(0, 2, 2) }, customer);
            Assert.Equal(2, Assert.Single(await data.GetAllOrdersDetail(orderID)).Qty);

            order.OrderID = orderID;
            order.TotalAmt = 9;
            // Details and payments are passed as null, so only the order row's new TotalAmt of 9
            // is checked.
            await data.Update(order, null, null, customer, null, 0, 0, "");
            Assert.Equal(9, (await data.GetAllOrdersByOrderID(orderID)).TotalAmt);

            await data.Delete(orderID, customer);
            // A deleted order reads back as null rather than throwing, and its detail rows go with
            // it.
            Assert.Null(await data.GetAllOrdersByOrderID(orderID));
            Assert.Empty(await data.GetAllOrdersDetail(orderID));
        }

        [Fact]
        public async Task StandingAndDeliveryOrders_AreKeptPerCustomer()
        {
            var data = new OrderData();
            // The customer sits on two schedules, which DeleteStandOrd later takes the standing
            // order off.
            var customer = new Customer { CustomerID = Db.Customer(), ScheduleID = new List<int> { 1, 2 } };
            var standing = new Order { CustomerID = customer.CustomerID, TotalAmt = 4 };
            // An order without IsDelivery is saved as a standing order.
            int standingID = await data.InsertStand(standing, new BindingList<OrderDetail> { Line(0, 2, 2) }, customer);
            var delivery = new Order { CustomerID = customer.CustomerID, IsDelivery = true, DeliveryDate = "2026-01-31" };
            var deliveryLine = Line(0, 1, 5);
            // A unique product name lets the requirement row for this line be found among rows
            // left by other tests.
            deliveryLine.ProductName = Guid.NewGuid().ToString("N");
            int deliveryID = await data.InsertStand(delivery, new BindingList<OrderDetail> { deliveryLine }, customer);

            var standingOnes = (await data.GetAllExistStOrders(customer.CustomerID)).Select(o => o.OrderID).ToList();
            Assert.Contains(standingID, standingOnes);
            Assert.DoesNotContain(deliveryID, standingOnes);
            var deliveries = await data.GetAllExistDelOrders(customer.CustomerID);
            Assert.Equal("2026-01-31", deliveries.Single(o => o.OrderID == deliveryID).DeliveryDate);
            Assert.DoesNotContain(deliveries, o => o.OrderID == standingID);
            // GetAllOrders lists standing and delivery orders together, so both IDs are found.
            Assert.Equal(2, (await data.GetAllOrders(customer.CustomerID)).Count(o => o.OrderID == standingID || o.OrderID == deliveryID));
            Assert.Equal(2, Assert.Single(await data.GetAllExistStOrderDetails(standingID)).Qty);
            // Requirements count only the orders dated in the period asked for.
            Assert.Empty(await data.GetAllRequirementDetails("2000-01-01", "2000-01-31"));
            // The delivery line's total is 1 × 5 = 5.
            Assert.Contains(await data.GetAllRequirementDetails("2026-01-31", "2026-01-31"), d => d.ProductName == deliveryLine.ProductName && d.Total == 5);

            // Taken off both schedules, the standing order goes.
            await data.DeleteStandOrd(new Order { OrderID = standingID, CustomerID = customer.CustomerID });
            Assert.DoesNotContain(await data.GetAllOrders(customer.CustomerID), o => o.OrderID == standingID);
            Assert.Contains(await data.GetAllOrders(customer.CustomerID), o => o.OrderID == deliveryID);
        }

        [Fact]
        public async Task CancellingAnOrder_PutsStockAndAccountBackOnce()
        {
            Db.Settings(activeStock: true);
            // Ten on hand in two batches of 5.
            int productID = Db.Product(10, 5, 5);
            var customer = new Customer { CustomerID = Db.Customer() };
            // Two lines from the same batch, paid on the customer's account.
            int orderID = await Sell(customer, new[] { Line(productID, 1, 2), Line(productID, 2, 2) }, new List<SplitPayment> { Pay(5, 6) });
            // Both lines draw on the first batch: 5 − 1 − 2 = 2, leaving the second at 5.
            Assert.Equal(new[] { 2, 5 }, Db.Batches(productID));
            // The account split of 6.00 is added to the customer's CreditAmount.
            Assert.Equal(6, Db.Scalar<double>("SELECT CreditAmount FROM tblCustomer WHERE CustomerID = @id", new { id = customer.CustomerID }));

            var order = new Order { OrderID = orderID, StatusID = 2, CustomerID = customer.CustomerID };
            // StatusID 2 is the cancelled status that GetAllOrdersByOrderID reads back below.
            await new OrderData().CancelledOrder(order, new CancelOrderReason { OrderID = orderID, UserID = 1, Reason = "Test", CancelTime = "10:00" });

            Assert.Equal(new[] { 5, 5 }, Db.Batches(productID));
            // StockOnHand returns from 7 to 10, putting the three sold back exactly once.
            Assert.Equal(10, Db.Scalar<double>("SELECT StockOnHand FROM tblProducts WHERE ProductID = @productID", new { productID }));
            Assert.Equal(0, Db.Scalar<double>("SELECT CreditAmount FROM tblCustomer WHERE CustomerID = @id", new { id = customer.CustomerID }));
            Assert.Equal(2, (await new OrderData().GetAllOrdersByOrderID(orderID)).StatusID);

            // 6.00 voucher and 2.00 cash: only the 2 points the cash earned are taken back.
            var saver = new Customer { CustomerID = Db.Customer(activePoints: true, points: 20), ActivePoints = true };
            // A single 8.00 line paid 6.00 by voucher and 2.00 cash, earning 2 points; no voucher
            // object is passed.
            int paidID = await Sell(saver, new[] { Line(0, 1, 8) }, new List<SplitPayment> { Pay(4, 6), Pay(1, 2) }, 0, 2);
            // 20 + 2 earned = 22; cancelling takes the 2 back to 20.
            Assert.Equal(22, Db.Scalar<double>("SELECT Points FROM tblCustomer WHERE CustomerID = @id", new { id = saver.CustomerID }));
            await new OrderData().CancelledOrder(new Order { OrderID = paidID, StatusID = 2, CustomerID = saver.CustomerID }, new CancelOrderReason { OrderID = paidID, UserID = 1, Reason = "Test", CancelTime = "10:00" });
            Assert.Equal(20, Db.Scalar<double>("SELECT Points FROM tblCustomer WHERE CustomerID = @id", new { id = saver.CustomerID }));
        }

        [Fact]
        public async Task Refunds_WholeAndPartial_PayBackAndRestock()
        {
            Db.Settings(activeStock: true);
            // Ten on hand in a single batch of 10.
            int productID = Db.Product(10, 10);
            // CustomerID 0 stands for a sale with no customer linked.
            var customer = new Customer { CustomerID = 0 };
            var data = new OrderData();

            // The damaged line of two does not go back to stock.
            int wholeID = await Sell(customer, new[] { Line(productID, 2, 3), Line(productID, 1, 3) }, new List<SplitPayment> { Pay(1, 9) });
            // The lines are read back so that they carry their OrderDetailIDs, which Refund needs.
            var sold = await data.GetAllOrdersDetail(wholeID);
            sold[1].Damage = true;
            // _Whole marks the refund as covering the whole order.
            var whole = new Order { OrderID = wholeID, TotalAmt = 9, Reason = "Faulty", _Whole = true };
            // Refund returns a positive value when the refund is saved.
            Assert.True(await data.Refund(whole, new BindingList<OrderDetail>(sold), new List<SplitPayment> { Pay(1, 9) }, customer, null, null, "") > 0);
            Assert.Equal(new[] { 9 }, Db.Batches(productID));
            Assert.Equal(9, Assert.Single(await data.GetAllRefundPayments(wholeID)).Amount);
            // A whole refund leaves the order with RefundStatusID 2.
            Assert.Equal(2, (await data.GetAllOrdersByOrderID(wholeID)).RefundStatusID);

            // One of three given back: a refund line of 1, the sold line keeps 2.
            int partID = await Sell(customer, new[] { Line(productID, 3, 3) }, new List<SplitPayment> { Pay(1, 9) });
            var line = Assert.Single(await data.GetAllOrdersDetail(partID));
            // MainQty is the quantity sold and Qty the quantity refunded (1 at 3.00). ActualQty
            // and ActualRTotal are what stays sold: 2 at 6.00.
            line.MainQty = 3; line.Qty = 1; line.Total = 3; line.ActualQty = 2; line.ActualRTotal = 6;
            var part = new Order { OrderID = partID, TotalAmt = 3, Reason = "Changed mind" };
            await data.Refund(part, new BindingList<OrderDetail> { line }, new List<SplitPayment> { Pay(1, 3) }, customer, null, null, "");
            // The sale took 9 down to 6, and refunding one puts it at 7.
            Assert.Equal(new[] { 7 }, Db.Batches(productID));
            // The detail is split into a refund row of 1 and a kept row of 2.
            Assert.Equal(1, Assert.Single(await data.GetAllOrdersDetailRef(partID)).Qty);
            Assert.Equal(2, Assert.Single(await data.GetAllOrdersDetailNoRef(partID)).Qty);
        }

        [Fact]
        public async Task PartialRefund_OverTwoBatches_PutsBackWhatWasRefunded()
        {
            Db.Settings(activeStock: true);
            // After selling six, the batches stand at 0, 0 and 4.
            int productID = Db.Product(10, 3, 3, 4);
            var data = new OrderData();
            int orderID = await Sell(new Customer(), new[] { Line(productID, 6, 2) }, new List<SplitPayment> { Pay(1, 12) });

            // Four of six given back: the first batch gets its 3, the second 1.
            var line = Assert.Single(await data.GetAllOrdersDetail(orderID));
            // Four refunded at 2.00 is 8.00; the two kept are worth 4.00.
            line.MainQty = 6; line.Qty = 4; line.Total = 8; line.ActualQty = 2; line.ActualRTotal = 4;
            await data.Refund(new Order { OrderID = orderID, TotalAmt = 8, Reason = "Faulty" }, new BindingList<OrderDetail> { line }, new List<SplitPayment> { Pay(1, 8) }, new Customer(), null, null, "");
            // The four go back first in first out: 3 refill the first batch, 1 goes to the second,
            // and the third keeps its 4.
            Assert.Equal(new[] { 3, 1, 4 }, Db.Batches(productID));
            // Refund leaves the caller's line quantity as it was passed.
            Assert.Equal(4, line.Qty);
            Assert.Equal(4, Assert.Single(await data.GetAllOrdersDetailRef(orderID)).Qty);
            Assert.Equal(2, Assert.Single(await data.GetAllOrdersDetailNoRef(orderID)).Qty);
        }

        [Fact]
        public async Task CustomerLink_LinksTheOrderOrUndoesAllWhenPointsFallShort()
        {
            // Stock is off, so product 0 lines sell without any batches.
            Db.Settings(activeStock: false);
            var data = new OrderData();
            int orderID = await Sell(new Customer(), new[] { Line(0, 1, 5) }, new List<SplitPayment> { Pay(1, 5) });
            var customer = new Customer { CustomerID = Db.Customer() };
            // The payments read back from the sale are what UpdateCustomerLink checks against the
            // customer.
            await data.UpdateCustomerLink(new Order { OrderID = orderID }, customer, await data.GetAllPayments(orderID), 0, null);
            Assert.Equal(customer.CustomerID, (await data.GetAllOrdersByOrderID(orderID)).CustomerID);

            // 100 points are worth 1.00, short of a 5.00 points payment: nothing is linked.
            int pointsOrderID = await Sell(new Customer(), new[] { Line(0, 1, 5) }, new List<SplitPayment> { Pay(3, 5) });
            // Db.Customer is called positionally here: activePoints true with 100 points, matching
            // the Points set on the object.
            var poor = new Customer { CustomerID = Db.Customer(true, 100), ActivePoints = true, Points = 100 };
            // A result of 0 means no link; 100 points at 100 a pound is only 1.00 against a 5.00
            // points payment.
            Assert.Equal(0, await data.UpdateCustomerLink(new Order { OrderID = pointsOrderID }, poor, await data.GetAllPayments(pointsOrderID), 0, null));
            Assert.Equal(0, (await data.GetAllOrdersByOrderID(pointsOrderID)).CustomerID);
        }

        [Fact]
        public async Task WebSync_FlagsSentOrdersAndStatusChanges()
        {
            Db.Settings(activeStock: false);
            var data = new OrderData();
            // A new sale is listed for the web sync together with its one detail and one payment.
            int orderID = await Sell(new Customer(), new[] { Line(0, 1, 5) }, new List<SplitPayment> { Pay(2, 5) });
            Assert.Contains(await data.GetAllWeb(), o => o.OrderID == orderID);
            Assert.Single(await data.GetAllOrdDetWeb(orderID));
            Assert.Single(await data.GetAllPayWeb(orderID));

            // UpdateWeb marks the order as sent, so it leaves both the new-order list and the
            // status-change list.
            await data.UpdateWeb(orderID);
            Assert.DoesNotContain(await data.GetAllWeb(), o => o.OrderID == orderID);
            Assert.DoesNotContain(await data.GetAllWebStatusUpd(), o => o.OrderID == orderID);

            // Collecting and then cancelling the order puts it back on the status-change list
            // until UpdateStatusWeb clears it.
            await data.UpdateCollectedStatus(new Order { OrderID = orderID }, true);
            await data.CancelledOrder(new Order { OrderID = orderID, StatusID = 2 }, new CancelOrderReason { OrderID = orderID });
            Assert.Contains(await data.GetAllWebStatusUpd(), o => o.OrderID == orderID);
            await data.UpdateStatusWeb(orderID);
            Assert.DoesNotContain(await data.GetAllWebStatusUpd(), o => o.OrderID == orderID);
        }
    }
}
