using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// One cost estimate (P10, P50 or P90) of a design interval: the fluids, products and charges it
    /// counts, and the cost breakdown rows (CostDetails) that price them.
    /// </summary>
    [RealisationOf("CostOption")]
    public class CostOption : DMObjectEx
    {
        public CostOption(DMObjectList aList) : base(aList) { }

        #region Lists
        public DesignInterval DesignInterval { get { return Owner as DesignInterval; } }
        public DMCalcObjectList TotalMaterialEstimate { get { return Childs("CostOption_TotalMaterialEstimate") as DMCalcObjectList; } }
        public DMObjectList CostDetails { get { return Childs("CostOption_CostDetails"); } }
        public DMObjectList AdditionalCosts { get { return Childs("CostOption_AdditionalCosts"); } }
        public DMObjectList ContingencyMaterials { get { return Childs("CostOption_ContingencyMaterials"); } }
        public DMObjectList CreditFluids { get { return Childs("CostOption_CreditFluids"); } }
        public DMObjectList RecievedFluids { get { return Childs("CostOption_RecievedFluids"); } }
        public FluidMixing FluidMixing { get { return Childs("CostOption_FluidMixing").First as FluidMixing; } }
        public FluidMaintenance FluidMaintenance { get { return Childs("CostOption_FluidMaintenance").First as FluidMaintenance; } }
        #endregion

        #region Manual costs
        public double MMaintCost { get { return GetDouble("MMaintCost", true) ?? 0; } }
        public double MMixingCost { get { return GetDouble("MMixingCost", true) ?? 0; } }
        public double MAdditionalCost { get { return GetDouble("MAdditionalCost", true) ?? 0; } }
        #endregion

        #region Volumes
        public double GetFluidMixingVolume()
        {
            return FluidMixing == null ? 0 : FluidMixing.GetInitialFluidVolume();
        }

        public double GetFluidMaintenanceFinalVolume()
        {
            return FluidMaintenance == null ? 0 : FluidMaintenance.GetFinalFluidVolume();
        }

        /// <summary>
        /// Volume the maintenance adds: final volume less the initial one.
        /// </summary>
        public double GetFluidMaintenanceAppliedVolume()
        {
            return FluidMaintenance == null ? 0 : FluidMaintenance.GetFinalFluidVolume() - FluidMaintenance.GetInitialFluidVolume();
        }

        public double GetRecievedFluidsVolume()
        {
            return FluidAmount.GetSumVolume(RecievedFluids);
        }

        public double GetCreditFluidsVolume()
        {
            return FluidAmount.GetSumVolume(CreditFluids);
        }
        #endregion

        /// <summary>
        /// The cost of the option is the total with additional costs; a part that cannot be priced
        /// makes it fail with that part's message.
        /// </summary>
        public object GetCost()
        {
            foreach (CostDetails cd in CostDetails)
                if (cd.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                {
                    if (!cd.IsCalculated)
                        throw new ApplicationException(cd.CalculationErrorMessage);
                    return cd.GetCost();
                }
            throw new ObjectCustomException(this, "Cost details are not filled");
        }

        /// <summary>
        /// A new option gets one cost breakdown row per cost kind.
        /// </summary>
        protected override void InternalFillNew()
        {
            base.InternalFillNew();
            for (byte i = DMConstants.cdt_ReceivedFluidsCost; i <= DMConstants.cdt_TotalWithAdditionalCost; i++)
                (CostDetails.New() as CostDetails).CostDetailsType = i;
        }
    }
}
