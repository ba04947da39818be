using Kernel;
using Kernel.Data;
using DataModel.Links;

namespace DataModel
{
    /// <summary>
    /// A volume of a fluid product in a package at a price; the package quantity comes from the volume.
    /// </summary>
    [RealisationOf("FluidAmount")]
    public class FluidAmount : ProductPackageQuantityCost
    {
        public FluidAmount(DMObjectList aList) : base(aList) { }

        public double sVolume
        {
            get { return GetDouble("Volume", true) ?? 0; }
            set { SetValue("Volume", value, true); }
        }

        /// <summary>
        /// A zero volume gives quantity 0.0 without a package lookup.
        /// </summary>
        protected override object CalcQuantity()
        {
            CheckAttributeBusinesRulles("Volume", true);
            if (sVolume == 0)
                return 0.0;
            return ProductPackagePair.GetQuantity(this, sVolume);
        }

        public override DMLink ProductLink { get { return GetLink("FluidAmount_Product"); } }
        public override DMLink PackageLink { get { return GetLink("FluidAmount_ProductPackage"); } }
        public override PriceLink PriceLink { get { return GetLink("FluidAmount_ProductPrice") as PriceLink; } }

        /// <summary>
        /// Sum of the volumes of a list of fluid amounts.
        /// </summary>
        public static double GetSumVolume(DMObjectList aList)
        {
            double result = 0;
            foreach (FluidAmount fa in aList)
                result += fa.sVolume;
            return result;
        }
    }

    /// <summary>
    /// A volume of a dilution product in a package at a price.
    /// </summary>
    [RealisationOf("ProductVolume")]
    public class ProductVolume : FluidAmount
    {
        public ProductVolume(DMObjectList aList) : base(aList) { }

        public override DMLink ProductLink { get { return GetLink("ProductVolume_Product"); } }
        public override DMLink PackageLink { get { return GetLink("ProductVolume_ProductPackage"); } }
        public override PriceLink PriceLink { get { return GetLink("ProductVolume_ProductPrice") as PriceLink; } }

        /// <summary>
        /// Sum of volume times product density (the mass of the products). Rules on Volume are checked
        /// for every row.
        /// </summary>
        public static double GetSumVolumeMulDen(DMObjectList list)
        {
            double Result = 0;
            foreach (ProductVolume pv in list)
            {
                pv.CheckAttributeBusinesRulles("Volume", true);
                if (pv.sVolume != 0)
                {
                    ObjectRSNotSpecifiedException.Check(pv, "ProductVolume_Product");
                    Result += pv.sVolume * (double)pv.Product.GetDensity();
                }
            }
            return Result;
        }
    }

    /// <summary>
    /// A product or base fluid of a fluid preparation.
    /// </summary>
    [RealisationOf("FPComponent")]
    public class FPComponent : ProductAmountEx
    {
        public FPComponent(DMObjectList aList) : base(aList) { }

        public bool AddToConc
        {
            get { return GetBoolean("AddToConc").Value; }
            set { SetValue("AddToConc", value); }
        }
    }

    /// <summary>
    /// Mixing of a new fluid of the given volume: base fluids, weighting material and product
    /// concentrations.
    /// </summary>
    [RealisationOf("FluidMixing")]
    public class FluidMixing : DMObjectEx, IFluidVolume
    {
        public FluidMixing(DMObjectList aList) : base(aList) { }

        public double sVolume
        {
            get { return GetDouble("Volume", true) ?? 0; }
            set { SetValue("Volume", value, true); }
        }

        public FluidAmount BaseOilFluid { get { return Childs("FluidMixing_BaseOilFluid").First as FluidAmount; } }
        public FluidAmount BaseWaterFluid { get { return Childs("FluidMixing_BaseWaterFluid").First as FluidAmount; } }
        public FluidAmount WeightingMaterial { get { return Childs("FluidMixing_WeightingMaterial").First as FluidAmount; } }
        public DMObjectList ProductsConcentration { get { return Childs("FluidMixing_ProductsConcentration"); } }

        #region IFluidVolume Members
        /// <summary>
        /// Product concentrations apply to the mixed volume.
        /// </summary>
        public double GetInitialFluidVolume()
        {
            CheckAttributeBusinesRulles("Volume", true);
            return sVolume;
        }
        #endregion
    }
}
