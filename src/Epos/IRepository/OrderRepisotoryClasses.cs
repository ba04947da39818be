using Common;
using Common.CustomerClasses;
using Common.OrderClasses;
using Common.Order_Classes;

namespace IRepository.OrderRepisotoryClasses
{
    public interface IRepisotoryOrder
    {
        Task<List<OrderStatus>> GetAllOrderStatus();
        /// <summary>
        /// para defaults to null, so callers may leave out the ParametersClass.
        /// </summary>
        Task<int> CustomerCredit(CustomerPaid _CustomerPaid, SplitPayment _SplitPay, double lesspoints, Customer _Customer, ParametersClass para = null);
    }
}
