using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// A depth interval in source units (m); the bottom may be open.
    /// </summary>
    public interface IDepthInterval
    {
        double Top { get; }
        double? Bottom { get; }
        IDepthInterval ParentDepthInterval { get; }
    }

    /// <summary>
    /// Lookups in lists of depth intervals.
    /// </summary>
    public static class DepthInterval
    {
        /// <summary>
        /// The first interval of the list holding the depth (bounds included); an open bottom holds
        /// every depth below the top. Null when none does.
        /// </summary>
        public static IDepthInterval Find(DMObjectList aList, double aDepth)
        {
            foreach (IDepthInterval di in aList)
                if (di.Top <= aDepth && (di.Bottom == null || aDepth <= di.Bottom.Value))
                    return di;
            return null;
        }
    }

    /// <summary>
    /// A point at a depth inside a parent interval.
    /// </summary>
    public interface IDepthPoint
    {
        double Depth { get; }
        IDepthInterval ParentDepthInterval { get; }
    }

    /// <summary>
    /// An object with a well profile: true vertical depth and horizontal displacement by measured depth.
    /// </summary>
    public interface IDeviated
    {
        double GetTVD(double aDepth);
        double GetHD(double aDepth);
    }

    /// <summary>
    /// Pressure loss accumulated down to the section of the given PLData.
    /// </summary>
    public interface ICumulativePressureLoss
    {
        double? GetValue(PLData aRecipient);
    }

    public interface IAnnularSectionOwner
    {
        double TopOfFirstSection { get; }
        double OpenHoleWashout { get; }
    }

    public interface IOpenHoleWashoutSource
    {
        double OpenHoleWashout { get; }
    }

    /// <summary>
    /// Gives a well construction the data of the moment it is built for.
    /// </summary>
    public interface IWellConstructionOwner
    {
        void FillWCDetails(CalcLibrary.WellDesign.WellConstruction aWC);
        void FillPipeSections(DMCalcObjectList aList);
        void FillSurfaceEquipment(DMCalcObjectList aList);
        void FillProfile(DMCalcObjectList aList);
        void FillLithology(DMCalcObjectList aList);
        double GetTVD(double aDepth);
        double OpenHoleWashout { get; }
        double RKB { get; }
        double SeaDepth { get; }
    }

    public interface IPressureLossCalculator
    {
        void Execute(double aOD, double aID, double aLength, bool aRiserAnnulas, PLData aPLData);
    }

    public interface IHoleCleaningCalculator
    {
        void Execute(double aOD, double aID, bool aRiserAnnulas, HCData aHCData);
    }

    public interface IColumnPipe
    {
        bool CanBeUsedPipeInColumn(Pipe pipe);
    }

    public interface ICasingStringOwner
    {
        double? GetLimitingDepthForDiameter(double diameter);
        double? GetLimitingDepthForDiameter(ref double diameter);
    }

    /// <summary>
    /// An object with start and end date attributes.
    /// </summary>
    public interface ITimeInterval
    {
        Kernel.Description.Attribute Start { get; }
        Kernel.Description.Attribute End { get; }
    }

    public interface ICurrencySource
    {
        Currency Currency { get; }
    }

    public interface IProductPackagePair
    {
        DMLink ProductLink { get; }
        DMLink PackageLink { get; }
    }

    public interface IProductPackagePrice : IProductPackagePair
    {
        Links.PriceLink PriceLink { get; }
    }

    /// <summary>
    /// An object whose prices are taken on a date.
    /// </summary>
    public interface IPriceOnDate
    {
        System.DateTime PriceDate { get; }
    }

    /// <summary>
    /// Owner of the product prices; the nearest one up the owner chain prices products.
    /// </summary>
    public interface IProductPriceSource
    {
        DMObjectList ProductPrices { get; }
        ProductPrice GetProductPrice(Product aProduct, ProductPackage aPackage);
    }

    public interface IUsedProductOwner
    {
        double GetInitialFluidVolume();
        double GetConcentration(UsedProduct aUsedProduct);
        double GetTotalConcentration(UsedProduct aUsedProduct);
    }

    public interface IFluidVolume
    {
        double GetInitialFluidVolume();
    }

    public enum MaintenanceType
    {
        Unknown,
        DesiredDensity,
        FinalDensity
    }

    public enum CostSystemType
    {
        Standart,
        P105090
    }

    /// <summary>
    /// Relationship codes used as constants.
    /// </summary>
    public static class RelationShips
    {
        public const string MAFluidReceive = "MAFluidReceive";
        public const string MAFluidReceive_MudType = "MAFluidReceive_MudType";
        public const string MAFluidReceive_MudPackage = "MAFluidReceive_MudPackage";
        public const string MAFluidReceive_MudPrice = "MAFluidReceive_MudPrice";
        public const string MAFluidReceive_MudBase = "MAFluidReceive_MudBase";
        public const string MAFluidReceive_ProductsContent = "MAFluidReceive_ProductsContent";
        public const string MAFluidReceive_Destribution = "MAFluidReceive_Destribution";
        public const string OptionalConcentration_Product = "OptionalConcentration_Product";
        public const string PitVolume_Pit = "PitVolume_Pit";
    }
}
