using Kernel;
using Kernel.Data;
namespace DataModel
{
    /// <summary>
    /// A well: owns its design (DWD) and its actual data (AWD). Products are priced by the contract
    /// the well is drilled under.
    /// </summary>
    [RealisationOf("Well")]
    public class Well : DMObject, IProductPriceSource, ICurrencySource
    {
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects("DM_Wells");
        }
        public Country Country
        {
            get { return GetLink("Well_Country").Object as Country; }
            set { GetLink("Well_Country").Object = value; }
        }
        public State State
        {
            get { return GetLink("Well_State").Object as State; }
            set { GetLink("Well_State").Object = value; }
        }
        public Organization RepresentativeOffice
        {
            get { return GetLink("Well_RepresentativeOffice").Object as Organization; }
            set { GetLink("Well_RepresentativeOffice").Object = value; }
        }
        public Contract Contract
        {
            get { return GetLink("Well_Contract").Object as Contract; }
            set { GetLink("Well_Contract").Object = value; }
        }
        public DWD DWD { get { return Childs("Well_DWD").First as DWD; } }

        /// <summary>
        /// The currency of the well's contract; null when no contract is set.
        /// </summary>
        public Currency Currency { get { return Contract == null ? null : Contract.Currency; } }

        #region IProductPriceSource Members
        /// <summary>
        /// The prices of the well's contract; throws when no contract is set.
        /// </summary>
        public DMObjectList ProductPrices
        {
            get
            {
                ObjectRSNotSpecifiedException.Check(this, "Well_Contract");
                return Contract.ProductPrices;
            }
        }
        public ProductPrice GetProductPrice(Product aProduct, ProductPackage aPackage)
        {
            return ProductPriceSource.GetProductPrice(this, aProduct, aPackage);
        }
        #endregion

        public Well(DMObjectList aList) : base(aList) { }
    }
}
