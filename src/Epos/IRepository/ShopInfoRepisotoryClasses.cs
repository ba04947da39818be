using Common.ShopInfoClasses;

namespace IRepository.ShopInfoRepisotoryClasses
{
    public interface IShpInfoRepisotory
    {
        /// <summary>
        /// Synchronous, unlike the Task-returning repository calls in the other contracts.
        /// </summary>
        ShopInfo GetAllShopInfo();
    }
}
