using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    /// <summary>
    /// The products a cost option uses, one row per product and package, in packages: fluid mixing,
    /// fluid maintenance, received fluids and credited fluids.
    /// </summary>
    [RealisationOf("CostOption_TotalMaterialEstimate")]
    public class CostOption_TotalMaterialEstimate : DMCalcObjectList
    {
        public CostOption_TotalMaterialEstimate(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        public CostOption Owner
        {
            get { return base.Owner as CostOption; }
        }

        /// <summary>
        /// The row of the item's product and package; both must be set.
        /// </summary>
        TotalProductUsage Add(ProductPackageQuantityCost aItem)
        {
            ObjectRSNotSpecifiedException.Check(aItem.ProductLink);
            ObjectRSNotSpecifiedException.Check(aItem.PackageLink);
            return ProductPackagePair.Add(this, aItem.Product, aItem.Package) as TotalProductUsage;
        }

        /// <summary>
        /// An item whose quantity cannot be calculated fails the whole estimate with its message.
        /// </summary>
        protected override void InternalCalculate()
        {
            TotalProductUsage tpu;
            FluidMixing mixing = Owner.FluidMixing;
            if (mixing != null)
            {
                foreach (FluidAmount fa in new FluidAmount[] { mixing.BaseOilFluid, mixing.BaseWaterFluid, mixing.WeightingMaterial })
                    if (fa != null)
                        Add(fa).sMixUsage += (double)fa.GetQuantity();
                foreach (ProductConcentration pc in mixing.ProductsConcentration)
                {
                    tpu = Add(pc);
                    tpu.sMixConc += pc.sConcentration;
                    tpu.sMixUsage += (double)pc.GetQuantity();
                }
            }
            FluidMaintenance maintenance = Owner.FluidMaintenance;
            if (maintenance != null)
            {
                if (maintenance.WeightingMaterial != null)
                    Add(maintenance.WeightingMaterial).sMaintUsage += (double)maintenance.WeightingMaterial.GetQuantity();
                foreach (ProductConcentration pc in maintenance.TreatmentProducts)
                {
                    tpu = Add(pc);
                    tpu.sMaintConc += pc.sConcentration;
                    tpu.sMaintUsage += (double)pc.GetQuantity();
                }
                foreach (ProductVolume pv in maintenance.DilutionProducts)
                    Add(pv).sMaintUsage += (double)pv.GetQuantity();
            }
            foreach (FluidAmount fa in Owner.RecievedFluids)
                Add(fa).sFRUsage += (double)fa.GetQuantity();
            foreach (FluidAmount fa in Owner.CreditFluids)
                Add(fa).sFCUsage += (double)fa.GetQuantity();
        }
    }
}
