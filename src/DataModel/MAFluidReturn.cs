/*
 * Action detail that returns a volume of fluid. It moves sVolume into the active system or into a
 * named pit, adds the volume to the returned mud accounting, and records it as returned mud usage.
 * Quantity, cost and price are computed by the ProductPackagePair and ProductPackagePrice helpers
 * through the fluid, package and price links that this class exposes.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel.Links;
using DataModel.CalcLists;

namespace DataModel {
    [RealisationOf("MAFluidReturn")]
    public class MAFluidReturn : CustomActionDetail, IProductPackagePrice, IProductPackagePair {
        public MAFluidReturn(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Converts the returned volume into a package quantity for the linked fluid and package.
        /// </summary>
        public object GetQuantity() {
            return ProductPackagePair.GetQuantity(this, this.sVolume);
        }

        /// <summary>
        /// When AddToCost is false the cost is 0; otherwise the quantity from GetQuantity is
        /// priced.
        /// </summary>
        public object GetCost() {
            return this.AddToCost ?
                ProductPackagePrice.GetCost(this, (double)GetQuantity()) : 0;
        }

        public object GetPrice() {
            return ProductPackagePrice.GetPrice(this);
        }

        public double sVolume {
            get { return GetDouble("Volume", true).Value; }
            set { SetValue("Volume", value, true); }
        }

        public bool AddToCost {
            get { return GetBoolean("AddToCost").Value; }
            set { SetValue("AddToCost", value); }
        }

        public double Cost {
            get { return GetDouble("Cost", true).Value; }
        }

        public double Quantity {
            get { return GetDouble("Quantity", true).Value; }
        }

        public Pit Pit {
            get { return this.GetLink("MAFluidReturn_Pit").Object as Pit; }
            set { this.GetLink("MAFluidReturn_Pit").Object = value; }
        }

        public Product Fluid {
            get { return this.GetLink("MAFluidReturn_Mud").Object as Product; }
            set { this.GetLink("MAFluidReturn_Mud").Object = value; }
        }

        public ProductPackage FluidPackage {
            get { return this.GetLink("MAFluidReturn_MudPackage").Object as ProductPackage; }
            set { this.GetLink("MAFluidReturn_MudPackage").Object = value; }
        }

        public ProductPrice FluidPrice {
            get { return this.GetLink("MAFluidReturn_MudPrice").Object as ProductPrice; }
        }

        /// <summary>
        /// A return with no pit, or to an active pit, goes into the active system, and the active
        /// tank levels are then recalculated. Any other pit is found by name among the system's
        /// pits, so it is the system's own pit object that changes volume, not the linked one.
        /// </summary>
        public override void ApplyToCS(CirculationSystem aSystem) {
            if (this.Pit == null ||
                this.Pit.PitStatus.ID == PitStatus.Active) {
                aSystem.ActiveSytem.TransfereVolume(sVolume, null, Owner);
                aSystem.RecalculateActiveTanksLevel();
            } else {
                global::DataModel.Pit.Find(
                    aSystem.Pits,
                    this.Pit.Name).TransfereVolume(sVolume, null, Owner);
            }
        }

        public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting) {
            aVolumeAccounting.sMudReturned += this.sVolume;
        }

        /// <summary>
        /// A usage is recorded only when a fluid and a package are set and the volume is positive.
        /// The stored Quantity goes into the charged column when AddToCost is true and into the
        /// free column otherwise, with zero price and zero cost.
        /// </summary>
        public override void AddToReturnedMuds(DMObjectList aReturnedMuds) {
            if (this.Fluid != null && this.FluidPackage != null && sVolume > 0)
                DailyProductUsage.Add(aReturnedMuds,
                    this.Fluid, this.FluidPackage,
                    this.AddToCost ? Quantity : 0,
                    this.AddToCost ? 0 : Quantity,
                    0, 0);
        }

        /// <summary>
        /// For example, "Return 12 (m3) of X from Active System", where the unit text comes from
        /// the data manager's abbreviation for the volume domain.
        /// </summary>
        public override string GetName() {
            return string.Format("Return {0} ({1}) of {2} from {3}",
                GetAsString("Volume"),
                this.DataManager.GetMUAbreviation(DMConstants.domain_Volume),
                ProductPackagePrice.GetProductName(this),
                this.Pit == null ? "Active System" : this.Pit.Name);
        }

        public PriceLink PriceLink {
            get {
                return GetLink("MAFluidReturn_MudPrice") as PriceLink;
            }
        }

        public DMLink ProductLink {
            get { return this.GetLink("MAFluidReturn_Mud"); }
        }

        public DMLink PackageLink {
            get { return this.GetLink("MAFluidReturn_MudPackage"); }
        }

    }
}
