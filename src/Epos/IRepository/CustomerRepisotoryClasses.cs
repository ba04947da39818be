using Common.CustomerClasses;

namespace IRepository.CustomerRepisotoryClasses
{
    /// <summary>
    /// Delete takes only the customer id, while Insert and Update take the whole Customer.
    /// </summary>
    public interface IRepisotoryCustomer
    {
        Task<List<Customer>> GetAllCustomerbyID(int CustomerID);
        Task<int> Insert(Customer _Customer);
        Task<int> Update(Customer _Customer);
        Task<int> Delete(int CustomerID);
    }

    /// <summary>
    /// Events only: the list view exposes them and its owner attaches the handlers.
    /// </summary>
    public interface IRepisotoryCustomerList
    {
        event EventHandler AddCustomerEvent;
        event EventHandler EditCustomerEvent;
        event EventHandler DeleteCustomerEvent;
        event EventHandler VoucherEvent;
        event EventHandler PrintCustomerEvent;
        event EventHandler PayCustomerEvent;
    }

    public interface IRepisotoryCustomerForm
    {
        event EventHandler SaveCustomer;
    }

    public interface IRepisotoryCustomerPaid
    {
        event EventHandler Save;
    }
}
