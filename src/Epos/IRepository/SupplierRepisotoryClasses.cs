using Common.SupplierClasses;

namespace IRepository.SupplierRepisotoryClasses
{
    /// <summary>
    /// SupplierData's Insert returns the new SupplierID; Update returns ExecuteAsync's row count.
    /// </summary>
    public interface IRepisotorySupplier
    {
        Task<int> Insert(SupplierClass _Supplier);
        Task<int> Update(SupplierClass _Supplier);
    }
}
