/*
 * Holds pumps, two named lookup types and product concentrations. A pump's display name joins its
 * stored number with its model name. ProductConcentration turns an entered concentration into a
 * dry concentration. From that it derives a volume based on the owner's initial fluid volume, and
 * from the volume a package quantity. Its static methods add up content, content times density,
 * and volume times density over a list, for use in mud calculations. Each ProductConcentration
 * needs an owner that implements IFluidVolume for its volume to be worked out.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Description.Domain;
using CalcLibrary;

namespace DataModel
{
    [RealisationOf("Pump")]
	public class Pump : DMObject {
        public Pump(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Gives "3. M" for number 3 with model M, or just "3" when no model is linked.
        /// </summary>
        public object GetName() {
            if (PumpModel == null) {
                return Number.ToString();
            } else
                return string.Format("{0}. {1}", Number, PumpModel.Name);
        }

        /// <summary>
        /// Derived from the list position, so it can differ from the stored Number attribute.
        /// </summary>
        public object GetNumber() {
            return this.Index + 1;
        }

        public string Name {
            get { return GetAsString("Name"); }
        }

        public int Number {
            get { return GetInt32("Number", false).Value; }
        }

        public PumpModel PumpModel {
            get {
                return this.GetLink("Pump_PumpModel").Object as PumpModel;
            }
            set {
                this.GetLink("Pump_PumpModel").Object = value;
            }
        }

    }


    [RealisationOf("PumpType")]
	public class PumpType : DMObject {
		public PumpType(DMObjectList aList ):base(aList ){}

        public string Name {
            get { return GetAsString("Name"); }
            set { this.SetValue("Name", value); }
        }

        public static DMObjectList Objects(DataManager dm) {
            return dm.GetObjects("DM_PumpTypes");
        }

	}

    [RealisationOf("PumpAction")]
    public class PumpAction : DMObject {
        public PumpAction(DMObjectList aList) : base(aList) { }

        public string Name {
            get { return GetAsString("Name"); }
            set { this.SetValue("Name", value); }
        }

        public static DMObjectList Objects(DataManager dm) {
            return dm.GetObjects("DM_PumpActions");
        }

    }

    [RealisationOf("ProductConcentration")]
    public class ProductConcentration : ProductPackageQuantityCost {

        public ProductConcentration(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Multiplies the dry concentration by the owner's initial fluid volume and lets Product
        /// convert that amount into a volume. A zero concentration returns 0.0 before the product
        /// link is required.
        /// </summary>
        public object GetVolume() {
            double conc = GetDryConcentration();
            if (conc == 0) return 0.0;
            ObjectRSNotSpecifiedException.Check(this, "ProductConcentration_Product");
            return global::DataModel.Product.GetVolume(Product, FluidVolumeOwner.GetInitialFluidVolume() * conc);
        }

        /// <summary>
        /// Business rules on Concentration are checked first. A product with a nonzero
        /// ConcentrationType has its value converted by Product.GetDryConcentration; otherwise the
        /// stored value is treated as already dry.
        /// </summary>
        public double GetDryConcentration() {
            CheckAttributeBusinesRulles("Concentration", true);
            if (sConcentration == 0)
                return 0; //если значение отсутствует , то выдаем ноль для расчетов
            ObjectRSNotSpecifiedException.Check(this, "ProductConcentration_Product");
            if ( Product.ConcentrationType != 0 )
                return global::DataModel.Product.GetDryConcentration(Product, sConcentration);
            return sConcentration;
        }

        /// <summary>
        /// The volume is computed before the Volume rules are checked, and a zero volume gives a
        /// quantity of 0.0 without consulting the package.
        /// </summary>
        protected override object CalcQuantity() {
            double volume = (double)GetVolume();
            CheckAttributeBusinesRulles("Volume", true);
            if (volume == 0) return 0.0;
            return ProductPackagePair.GetQuantity(this, volume);
        }

        public double? Volume {
            get { return GetDouble("Volume", false); }
        }

        public double Concentration {
            get { return GetDouble("Concentration", false).Value; }
            set { SetValue("Concentration", value, false); }
        }

        public double? sVolume {
            get { return GetDouble("Volume", true); }
        }


        public double sConcentration {
            get { return GetDouble("Concentration", true).Value; }
            set { SetValue("Concentration", value, true); }
        }

        /// <summary>
        /// Adds up concentration divided by specific gravity divided by 1000. For example, 50 with
        /// a specific gravity of 2.5 adds 0.02. Entries with zero concentration are skipped without
        /// requiring a product.
        /// </summary>
        public static double CommulativeContent(DMObjectList list) {
            double Result = 0;
            double conc;
            foreach (ProductConcentration pc in list) {
                conc = pc.GetDryConcentration();
                if (conc != 0) {
                    ObjectRSNotSpecifiedException.Check(pc, "ProductConcentration_Product");
                    pc.Product.CheckAttributeBusinesRulles("SpecificGravity", true);
                    Result += conc / pc.Product.SpecificGravity / 1000;
                }
            }
            return Result;
        }

        /// <summary>
        /// Same terms as CommulativeContent, each multiplied by the product's density.
        /// </summary>
        public static double GetSumContentMulDen(DMObjectList list) {
            double Result = 0;
            double cons;
            foreach (ProductConcentration pc in list) {
                cons = pc.GetDryConcentration();
                if (cons != 0) {
                    ObjectRSNotSpecifiedException.Check(pc, "ProductConcentration_Product");
                    pc.Product.CheckAttributeBusinesRulles("SpecificGravity", true);
                    Result += cons / pc.Product.SpecificGravity / 1000 * (double)pc.Product.GetDensity();
                }
            }
            return Result;
        }

        /// <summary>
        /// Adds up each item's volume times its product density. The Volume rules are checked after
        /// GetVolume, and zero-volume items add nothing.
        /// </summary>
        public static double GetSumVolumeMulDen(DMObjectList list) {
            double Result = 0;
            double vol;
            foreach (ProductConcentration pc in list) {
                vol = (double)pc.GetVolume();
                pc.CheckAttributeBusinesRulles("Volume", true);
                if (vol != 0) {
                    ObjectRSNotSpecifiedException.Check(pc, "ProductConcentration_Product");
                    Result += vol * (double)pc.Product.GetDensity();
                }
            }
            return Result;
        }

        /// <summary>
        /// The unit domain of Concentration comes from the linked product and is null when no
        /// product is set. GetConcMUAbr then returns an empty abbreviation.
        /// </summary>
        public override Kernel.Description.Domain GetDomain(Kernel.Description.Attribute aAttr) {
            if (aAttr.Code.Equals("Concentration")) {
                if (Product != null)
                    return global::DataModel.Product.GetConcentrationDomain(Product);
                else return null;
            }
            return base.GetDomain(aAttr);
        }

        public override DMLink ProductLink {
            get { return this.GetLink("ProductConcentration_Product"); }
        }

        public override DMLink PackageLink {
            get { return this.GetLink("ProductConcentration_ProductPackage"); }
        }

        public override global::DataModel.Links.PriceLink PriceLink {
            get { return this.GetLink("ProductConcentration_ProductPrice") as global::DataModel.Links.PriceLink; }
        }

        public string GetConcMUAbr() {
            if (Product != null) {
                Domain d = GetDomain(this.Descriptor.Attributes["Concentration"]);
                if (d == null) return "";
                return DataManager.GetMUAbreviation(d.ID);
            } else
                return "";
        }
        /// <summary>
        /// Throws ObjectCustomException when the owner does not implement IFluidVolume, which makes
        /// GetVolume and CalcQuantity fail for such owners.
        /// </summary>
        public IFluidVolume FluidVolumeOwner {
            get {
                if (!(Owner is IFluidVolume))
                    throw new ObjectCustomException(this.Owner, "Object not support interface IFluidVolume");
                return this.Owner as IFluidVolume;
            }
        }

    }
}
