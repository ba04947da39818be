using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    /// <summary>
    /// Класс описывает тип продукта
    /// </summary>
    [RealisationOf("ProductType")]
    public class ProductType : DMObject
    {
        #region Доступ к атрибутам

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name
        {
            // The display name is stored in the "Name" attribute.
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        #endregion


        #region public static члены
        /// <summary>
        /// Список объектов ProductType
        /// </summary>
        /// <param name="dm">ДатаМенеджер</param>
        /// <returns>Список всех объектов ProductType</returns>
        public static DMObjectList Objects(DataManager dm)
        {
            // Returns every ProductType from the DM_ProductTypes list.
            return dm.GetObjects(@"DM_ProductTypes");
        }
        #endregion public static члены
        /// <summary>
        /// Конструктор(!)
        /// </summary>
        /// <param name="aList">Список</param>
        public ProductType(DMObjectList aList)
            : base(aList)
        {
        }
    }
}
