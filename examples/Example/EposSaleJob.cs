/*
 * Saves one cash sale through OrderData and reads it back by the order ID it returns, printing the
 * order, each line and each payment. Every asynchronous call is blocked on with
 * GetAwaiter().GetResult(), so the steps run strictly in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.CustomerClasses;
using Common.OrderClasses;
using DataModel.Order_Data_Classes;

namespace Example
{
    /// <summary>
    /// Point of sale: saves a cash sale of two lines through OrderData (database NewRetailDer on the
    /// local MariaDB, see src/Epos/Database) and prints the order, its lines and its payment as
    /// read back.
    /// </summary>
    static class EposSaleJob
    {
        public static void Run()
        {
            var lines = new BindingList<OrderDetail>
            {
                new OrderDetail { ProductName = "Coffee", Qty = 2, Price = 2.40, Total = 4.80 },
                new OrderDetail { ProductName = "Croissant", Qty = 1, Price = 1.95, Total = 1.95 },
            };
            // Totals are set by hand to match the lines: 4.80 + 1.95 = 6.75, and 10 paid less 6.75
            // gives change 3.25.
            var order = new Order { StatusID = 1, UserID = 1, TotalAmt = 6.75, TotalPaid = 10, Change = 3.25 };
            var payments = new List<SplitPayment> { new SplitPayment { PaymentID = 1, Amount = 6.75, Total = 6.75 } };

            var data = new OrderData();
            // The reads below use the ID this call returns, so it must finish first.
            int orderID = data.Insert(order, lines, payments, new Customer(), 0, 0, null, null, false, null).GetAwaiter().GetResult();

            Order saved = data.GetAllOrdersByOrderID(orderID).GetAwaiter().GetResult();
            Console.WriteLine("Point of sale: order {0} total {1:0.00} paid {2:0.00} change {3:0.00}", saved.OrderID, saved.TotalAmt, saved.TotalPaid, saved.Change);
            foreach (OrderDetail line in data.GetAllOrdersDetail(orderID).GetAwaiter().GetResult())
                Console.WriteLine("  {0} x {1} at {2:0.00} = {3:0.00}", line.Qty, line.ProductName, line.Price, line.Total);
            foreach (SplitPayment payment in data.GetAllPayments(orderID).GetAwaiter().GetResult())
                Console.WriteLine("  paid {0:0.00} by payment type {1}", payment.Amount, payment.PaymentID);
        }
    }
}
