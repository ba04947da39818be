/*
 * Lists chemical usage for a MudReport. Each mud operation first adds its product costs. Then
 * unheld products outside the oil-base and water-base fluid type groups are added.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_UsedChemicals")]
    public class MudReport_UsedChemicals : DMCalcObjectList
    {
        public MudReport_UsedChemicals(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        protected override void InternalCalculate()
        {
            foreach (MudAction ma in Owner.MudOperations)
            {
                ma.Detail.AddToProductsCost(this);
            }
            foreach (ProductAmountEx pae in Owner.CirculationSystem.UnholdedProducts)
            {
                // This is the complement of the test in MudReport_ReceivedMuds, so base-fluid
                // products are counted there and not here.
                if (pae.Product.GroupID != DMConstants.pg_OilBaseFluidTypes && pae.Product.GroupID != DMConstants.pg_WaterBaseFluidTypes)
                {
                    // Entries are keyed by product and package. A quantity goes to FromNAWithCost
                    // when AddToCost is set and to FromNAFree otherwise.
                    DailyProductUsage pu = ProductPackagePair.Add(this, pae.Product, pae.Package) as DailyProductUsage;
                    if (pae.AddToCost)
                        pu.FromNAWithCost += pae.sQuantity;
                    else
                        pu.FromNAFree += pae.sQuantity;
                }
            }
        }

        #region Properties

        public MudReport Owner
        {
            get { return base.Owner as MudReport; }
        }
        #endregion
    }
}
