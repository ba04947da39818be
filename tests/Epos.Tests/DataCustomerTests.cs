using System;
using System.Threading.Tasks;
using Common.CustomerClasses;
using Common.OrderClasses;
using DataModel.Customer_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Order_Data_Classes;
using IRepository.CustomerRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Customers and their accounts, through the customer presenters on the local MariaDB.
    /// </summary>
    public class DataCustomerTests
    {
        /// <summary>
        /// Stands in for the paid form. Raise fires Save as the form's button would, so a
        /// CustomerPaidEvent must be built on this view first; with no handler the call throws.
        /// </summary>
        class PaidView : IRepisotoryCustomerPaid
        {
            public event EventHandler Save;
            public void Raise() => Save(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only DeleteCustomerEvent is ever raised. The other events are here because the interface
        /// requires them.
        /// </summary>
        class ListView : IRepisotoryCustomerList
        {
            public event EventHandler AddCustomerEvent;
            public event EventHandler EditCustomerEvent;
            public event EventHandler DeleteCustomerEvent;
            public event EventHandler VoucherEvent;
            public event EventHandler PrintCustomerEvent;
            public event EventHandler PayCustomerEvent;
            public void Delete() => DeleteCustomerEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// The column name is pasted into the SQL text, so pass only a fixed column name. The
        /// customer ID goes in as a parameter.
        /// </summary>
        static double Column(string column, int customerID) =>
            Db.Scalar<double>("SELECT " + column + " FROM tblCustomer WHERE CustomerID = @customerID", new { customerID });

        /// <summary>
        /// An order left on the customer's account: returns its account payment.
        /// </summary>
        static async Task<SplitPayment> OnAccount(int customerID, double amount)
        {
            // Stock is off because the order has no lines to draw from batches.
            Db.Settings(activeStock: false);
            var customer = new Customer { CustomerID = customerID };
            // Status 13 is what the order keeps while part of it is still owed. The test below
            // expects 1 once it is fully paid.
            var order = new Order { StatusID = 13, CustomerID = customerID, TotalAmt = amount };
            // Payment 5 leaves the whole amount on the customer's account.
            var split = new SplitPayment { PaymentID = 5, Amount = amount, Total = amount };
            int orderID = await new OrderData().Insert(order, new System.ComponentModel.BindingList<OrderDetail>(), new System.Collections.Generic.List<SplitPayment> { split }, customer, 0, 0, null, null, false, null);
            // The account payment not yet settled is what the paid presenter works against.
            return await new OrderData().GetAllPaymentsNotPaid(orderID);
        }

        [Fact]
        public async Task AccountPayment_InCashEarnsPointsAndInPointsSpendsThem()
        {
            int customerID = Db.Customer(activePoints: true, points: 1000);
            var split = await OnAccount(customerID, 20);
            // The whole 20.00 is owed on the account.
            Assert.Equal(20, Column("CreditAmount", customerID));

            // 12.00 cash: the account owes 8.00 and 12 points are earned (1 a pound).
            var view = new PaidView();
            // Balance is Total minus Paid: 20 − 12 = 8.
            var cash = new CustomerPaidEvent(view, new CustomerPaid { CustomerID = customerID, PaymentID = 1, Total = 20, Paid = 12, Balance = 8 }, split);
            view.Raise();
            // The presenter finishes in its own time. WaitFor polls until it reports Send.
            Assert.True(Ui.WaitFor(() => cash.Send));
            Assert.Equal(8, Column("CreditAmount", customerID));
            Assert.Equal(1012, Column("Points", customerID));
            Assert.Equal(13, (await new OrderData().GetAllOrdersByOrderID(split.OrderID)).StatusID);

            // The rest in points: 8.00 is 800 points at 100 a pound; the order is then paid.
            var pointsView = new PaidView();
            // Payment 3 is points. Paying in points earns none, so 1012 − 800 = 212, not 220.
            var points = new CustomerPaidEvent(pointsView, new CustomerPaid { CustomerID = customerID, PaymentID = 3, Total = 8, Paid = 8, Balance = 0 }, split);
            pointsView.Raise();
            Assert.True(Ui.WaitFor(() => points.Send));
            // conPoints holds the 8.00 covered, not the 800 points taken.
            Assert.Equal(8, points.conPoints);
            Assert.Equal(212, Column("Points", customerID));
            Assert.Equal(0, Column("CreditAmount", customerID));
            Assert.Equal(1, (await new OrderData().GetAllOrdersByOrderID(split.OrderID)).StatusID);
        }

        [Fact]
        public void CustomerList_DeletesOnlyAfterYes()
        {
            int customerID = Db.Customer();
            var view = new ListView();
            var presenter = new CustomerDataEvent(view, new Customer { CustomerID = customerID });

            // Any message box the presenter shows is closed, so the test cannot block on it.
            using (Ui.DismissMessageBox())
            {
                // Answering No must leave the customer row in place.
                using (Ui.Answer<Form_YesNo>("btnNo"))
                    view.Delete();
                Assert.Equal(1, Db.Scalar<int>("SELECT COUNT(*) FROM tblCustomer WHERE CustomerID = @customerID", new { customerID }));

                using (Ui.Answer<Form_YesNo>("btnYes"))
                    view.Delete();
                // Count only after the presenter reports the delete is done.
                Assert.True(Ui.WaitFor(() => presenter.SendPara));
            }
            Assert.Equal(0, Db.Scalar<int>("SELECT COUNT(*) FROM tblCustomer WHERE CustomerID = @customerID", new { customerID }));
        }
    }
}
