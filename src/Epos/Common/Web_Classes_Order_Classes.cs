using Common.OrderClasses;

namespace Common.Web_Classes.Order_Classes
{
    /// <summary>
    /// An order waiting to be sent to the web shop.
    /// </summary>
    public class OrderWeb : Order
    {
    }

    public class OrderDetailWeb : OrderDetail
    {
    }

    public class SplitPaymentWeb : SplitPayment
    {
    }
}
