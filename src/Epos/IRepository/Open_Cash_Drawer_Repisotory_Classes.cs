using Common.Cash_Drawer_Classes;

namespace IRepository.Open_Cash_Drawer_Repisotory_Classes
{
    public interface IRepisotoryCashDrawerHistory
    {
        /// <summary>
        /// The contract only adds entries; it declares no update or delete.
        /// </summary>
        Task<int> Insert(CashDrawerHistoryClass cashDrawerHistory);
    }
}
