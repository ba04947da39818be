/*
 * Lists muds received in a MudReport. Each mud operation first adds its own entries through
 * AddToReceivedMuds. Then unheld products in the oil-base or water-base fluid type groups are
 * added.
 */
using Kernel;
using Kernel.Data;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_ReceivedMuds")]
    public class MudReport_ReceivedMuds : DMCalcObjectList
    {
        public MudReport_ReceivedMuds(DataManager aDatamanger, DMObject aOwner, Kernel.Description.RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        protected override void InternalCalculate()
        {
            foreach (MudAction ma in Owner.MudOperations)
            {
                ma.Detail.AddToReceivedMuds(this);
            }
            foreach (ProductAmountEx pae in Owner.CirculationSystem.UnholdedProducts)
            {
                // This is the exact complement of the group test in MudReport_UsedChemicals, so
                // each unheld product lands in exactly one of the two lists.
                if (pae.Product.GroupID == DMConstants.pg_OilBaseFluidTypes || pae.Product.GroupID == DMConstants.pg_WaterBaseFluidTypes)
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
