/*
 * Defines the drilling product record. Typed properties read and write named attributes and links,
 * and static helpers convert between volume, weight and concentration using the specific gravity.
 * Each weight and volume conversion first calls CheckAttributeBusinesRulles for SpecificGravity
 * before using it. Dry, liquid, mud-base and hole-mud flags come from comparing linked ProductType
 * and ProductsGroup IDs with DMConstants. Two methods load or open a PDF bulletin through Windows
 * Forms dialogs. MudBaseProduct and HoleMudProduct have no members.
 */
using System;

using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Description.Domain;
using System.Windows.Forms;

namespace DataModel
{
    public class MudBaseProduct
    {
    }
    public class HoleMudProduct
    {
    }
    /// <summary>
    /// Класс описывает продукт используемый в бурении (в глинистом растворе)
    /// </summary>
    [RealisationOf("Product")]
    public class Product : DMObjectEx
    {
        /// <summary>
        /// Gives density as specific gravity times 1000, so an SG of 1.2 gives 1200, returned boxed
        /// as an object.
        /// </summary>
        public object GetDensity()
        {
            CheckAttributeBusinesRulles("SpecificGravity", true);
            return SpecificGravity * 1000;
        }

        #region Properties

        /// <summary>
        /// Упаковки продукта
        /// </summary>
        public DMObjectList Packages { get { return Childs("Product_ProductPackages"); } }
        /// <summary>
        /// Поставщик продукта
        /// </summary>
        public Organization Supplier
        {
            get { return GetLink("Product_Supplier").Object as Organization; }
            set { GetLink("Product_Supplier").Object = value; }
        }

        /// <summary>
        /// Тип продукта
        /// </summary>
        public DataModel.ProductType ProductType
        {
            get { return GetLink("Product_ProductType").Object as DataModel.ProductType; }
            set { GetLink("Product_ProductType").Object = value; }
        }

        /// <summary>
        /// Производитель
        /// </summary>
        public Organization Manufacturer
        {
            get { return GetLink("Product_Manufacturer").Object as Organization; }
            set { GetLink("Product_Manufacturer").Object = value; }
        }

        /// <summary>
        /// Группа продуктов
        /// </summary>
        public DataModel.ProductsGroup ProductsGroup
        {
            get { return GetLink("Product_ProductsGroup").Object as ProductsGroup; }
            set { GetLink("Product_ProductsGroup").Object = value; }
        }

        /// <summary>
        /// Reads the stored Density attribute directly, while GetDensity computes a value from
        /// SpecificGravity, so the two can differ.
        /// </summary>
        public double sDensity { get { return (double)GetDouble("Density", true); } }

        #endregion Properties
        
        

        #region public static члены

        /// <summary>
        /// Список объектов Продукт
        /// </summary>
        /// <param name="dm">ДатаМенеджер</param>
        /// <returns>Список всех объектов Продукт</returns>
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects(@"DM_Products");
        }

        /// <summary>
        /// Weight is volume times SG times 1000. For example, 2 volume units at SG 1.5 give 3000.
        /// </summary>
        public static double GetWeight(Product product, double volume)
        {
            product.CheckAttributeBusinesRulles("SpecificGravity", true);
            return volume * product.SpecificGravity * 1000;
        }
        /// <summary>
        /// The inverse of GetWeight: weight divided by SG divided by 1000, so 3000 at SG 1.5 gives
        /// 2. With an SG of 0, double division gives infinity, or NaN for a weight of 0, rather
        /// than throwing.
        /// </summary>
        public static double GetVolume(Product product, double weight)
        {
            product.CheckAttributeBusinesRulles("SpecificGravity", true);
            return weight / product.SpecificGravity / 1000;
        }

        /// <summary>
        /// A concentration of zero returns at once and skips the gravity check. Otherwise the
        /// result is SG times 1000 times the concentration, so 0.05 at SG 1.2 gives 60.
        /// </summary>
        public static double GetDryConcentration(Product product, double liquidConcentration)
        {
            if (liquidConcentration == 0) return 0;
            product.CheckAttributeBusinesRulles("SpecificGravity", true);
            return product.SpecificGravity * 1000 * liquidConcentration;

        }
        #endregion public static члены
        //=============================
        #region Обработка типа товара

        /// <summary>
        /// Сухой продукт - нет
        /// </summary>
        public bool IsDry
        {
            // False when no type is linked; true only when the type's ID equals productType_Dry
            // (1000).
            get { return ProductType != null && ProductType.ID == DMConstants.productType_Dry; }
        }

        /// <summary>
        /// Жидкий продукт - нет
        /// </summary>
        public bool IsLiquid
        {
            get { return ProductType != null && ProductType.ID == DMConstants.productType_Liquid; }
        }

        /// <summary>
        /// False with no group linked; true only for groups 19000 and 20000. The non-short-circuit
        /// | gives the same result as || on these two bools.
        /// </summary>
        public bool IsMudBaseProduct
        {
            get
            {
                if (ProductsGroup == null)
                    return false;

                return ProductsGroup.ID == DMConstants.pg_BaseFluidsOil | ProductsGroup.ID == DMConstants.pg_BaseFluidsWater;
            }
        }

        /// <summary>
        /// False with no group linked; true only for groups 17000 and 18000.
        /// </summary>
        public bool IsHoleMudProduct
        {
            get
            {
                if (ProductsGroup == null)
                    return false;

                return ProductsGroup.ID == DMConstants.pg_OilBaseFluidTypes | ProductsGroup.ID == DMConstants.pg_WaterBaseFluidTypes;
            }
        }

        #endregion


        #region Доступ к атрибутам
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
        /// <summary>
        /// ИД группы продуктов
        /// </summary>
        public long GroupID
        {
            // Takes the group's ID from the link's ObjectID, without going through the Object that
            // the ProductsGroup property returns.
            get { return GetLink("Product_ProductsGroup").ObjectID; }
        }
        /// <summary>
        /// Файл бюллетеня
        /// </summary>
        public FileData Bulletin { get { return GetValue("Bulletin") as FileData; } }

        /// <summary>
        /// SpecificGravity
        /// </summary>
        public double SpecificGravity
        {
            get { return (double)GetDouble("SpecificGravity", false); }
            set { SetValue("SpecificGravity", value); }
        }
        /// <summary>
        /// Тип концентрации
        /// 0 - Вес. 1 - Объем
        /// </summary>
        public byte ConcentrationType
        {
            get
            {
                // Per the summary above, 1 means volume. ConcentrationMuAbbr,
                // GetConcentrationDomain and GetConcentration treat every other value, including
                // 0, as weight.
                return (byte)GetByte("ConcentrationType", true);
            }
        }
        public string ConcentrationMuAbbr
        {
            get
            {
                // The domain is looked up by ID. An empty string comes back when the lookup
                // carries no Domain; otherwise the result is the abbreviation of that domain's
                // unit.
                long lDomainId =(ConcentrationType == 1) ?
                    DMConstants.domain_LiquidProductConcentration : DMConstants.domain_Concentration;
                Domain lDomain = DataManager.GetDomain(lDomainId)._Domain;
                if(lDomain == null)
                    return "";
                return DataManager.GetMUAbreviation(lDomain.ID);
            }

        }

        #endregion
        /// <summary>
        /// Конструктор(!)
        /// </summary>
        /// <param name="aList">Список</param>
        public Product(DMObjectList aList)
            : base(aList)
        {
        }


        /// <summary>
        /// Shows a single-file PDF picker and uploads the chosen file into the Bulletin attribute.
        /// Cancelling does nothing. Upload errors are shown in a message box instead of
        /// propagating, and the finally block restores the previous cursor.
        /// </summary>
        public void Load_Bulletin()
        {
            using (OpenFileDialog lOpenDialog = new OpenFileDialog())
            {
                lOpenDialog.Multiselect = false;
                lOpenDialog.ShowReadOnly = true;
                lOpenDialog.CheckFileExists = true;
                lOpenDialog.CheckPathExists = true;
                lOpenDialog.Filter = "Adobe files (*.pdf)|*.pdf";
                lOpenDialog.Title = String.Format("Loading of the bulletin for product '{0}'", Name);
                if (lOpenDialog.ShowDialog() == DialogResult.OK)
                {
                    Cursor lCurrent = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        try
                        {
                            Bulletin.UploadFile(lOpenDialog.FileName);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        Cursor.Current = lCurrent;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the stored bulletin with the same wait cursor and error box as Load_Bulletin. Any
        /// exception, including one raised when Bulletin is null, ends in the message box.
        /// </summary>
        public void Show_Bulletin()
        {
            Cursor lCurrent = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                try
                {
                    Bulletin.OpenFile();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = lCurrent;
            }
        }

        /// <summary>
        /// Makes the same domain choice as ConcentrationMuAbbr but returns the Domain itself, which
        /// may be null, instead of its unit abbreviation.
        /// </summary>
        public static Domain GetConcentrationDomain(Product aProduct)
        {
            long lDomainId = (aProduct.ConcentrationType == 1) ?
                DMConstants.domain_LiquidProductConcentration : DMConstants.domain_Concentration;
            Domain lDomain = aProduct.DataManager.GetDomain(lDomainId)._Domain;
            return lDomain;
        }
        /// <summary>
        /// For volume type (1) the result is the plain ratio, so 2 in 100 gives 0.02. Otherwise it
        /// is SG times volume divided by total times 1000, so SG 2.5 with 2 in 100 gives 50. The
        /// gravity rules are not checked first here, and a zero total volume gives infinity or NaN.
        /// </summary>
        public static double GetConcentration(Product aProduct, double aProductVolume, double aTotalVolume)
        {
            if (aProduct.ConcentrationType == 1)
                return aProductVolume / aTotalVolume;
            return aProductVolume * aProduct.SpecificGravity / aTotalVolume * 1000;

        }

    }
}
