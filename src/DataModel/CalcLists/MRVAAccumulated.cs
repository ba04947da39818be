/*
 * Computes an owning MudReport's accumulated volume accounting. It adds the daily accounting of
 * this report and of earlier reports, walking backwards while they share its drilling interval.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_AccumulatedVA")]
    public class MRVAAccumulated : DMCalcObjectList
    {
        public MRVAAccumulated(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        protected override void InternalCalculate()
        {
            // On the first calculation the item is created. Later calculations clear
            // AccumulatedVolumeAccounting before adding again, so totals are not counted twice.
            if (First == null)
                New();
            else
                Owner.AccumulatedVolumeAccounting.Clear();
            for (int i = Owner.Index; i >= 0; i-- )
            {
                MudReport lMR = Owner.List[i] as MudReport;
                // The walk stops at the first earlier report from another interval, and that
                // report's total circulation volume becomes the initial volume. Example: owner at
                // index 4 with the interval changing between reports 1 and 2 adds reports 4, 3 and
                // 2 and takes the initial volume from report 1. If index 0 is reached, no initial
                // volume is set here.
                if (lMR.DrillingInterval != Owner.DrillingInterval)
                {
                    Owner.AccumulatedVolumeAccounting.sInitialVolume = lMR.CirculationSystem.sTotalCirculationVolume;
                    break;
                }
                lMR.DailyVolumeAccounting.AddTo(Owner.AccumulatedVolumeAccounting);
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
