/*
 * Computes a MudReport's daily volume accounting. It starts from the previous report's total
 * circulation volume, adds each mud operation's contribution, then adds the circulation system's
 * unheld volumes.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_DailyVA")]
    public class MudReport_DailyVA : DMCalcObjectList
    {
        public MudReport_DailyVA(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        {}

        protected override void InternalCalculate()
        {
            if (First == null)
                New();
            else
                Owner.DailyVolumeAccounting.Clear();
            // The first report in the list starts from 0.
            Owner.DailyVolumeAccounting.sInitialVolume = Owner.Index == 0 ? 0 : (Owner.List[Owner.Index-1] as MudReport).CirculationSystem.sTotalCirculationVolume;
            foreach (MudAction ma in Owner.MudOperations)
            {
                ma.Detail.AddToVolumeAccounting(Owner.DailyVolumeAccounting);
            }
            // Reads UnholdVolumes from the owner's circulation system, which
            // MudReport_CirculationData clears and rebuilds.
            Owner.CirculationSystem.UnholdVolumes.AddTo(Owner.DailyVolumeAccounting);
        }

        #region Properties
        public MudReport Owner
        {
            get { return base.Owner as MudReport; }
        }
        #endregion
    }
}
