using Common.OrderClasses;
using Common.Order_Classes;
using Common.ShopInfoClasses;

namespace POSReports.Order_Receipt_Classes
{
    /// <summary>
    /// Report copies of the screen rows: the same columns, read for printed receipts.
    /// </summary>
    public class ShopInfoRep : ShopInfo
    {
    }

    public class OrderClass : Order
    {
    }

    public class OrderDetailRep : OrderDetail
    {
    }

    public class SplitPaymentRep : SplitPayment
    {
    }

    public class CardDetailClassRep : CardDetailClass
    {
    }
}
