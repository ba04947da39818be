/*
 * Keeps a mud volume balance made of additions, an initial volume, gain and many kinds of loss,
 * each stored under its own name. The Get methods compute totals from the parts. TotalHandled and
 * FinalVolume build on the stored totals, not on the other Get results. Clear and AddTo reset the
 * stored parts or add them into another record.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("VolumeAccounting")]
    public class VolumeAccounting : DMObject
    {

        /// <summary>
        /// Sums the five kinds of addition. Example: MudMixed 10 and WaterAdded 5, with the rest at
        /// 0, give 15.
        /// </summary>
        public object GetTotalAdded()
        {
            return sMudMixed + sWaterAdded + sOilAdded + sChemicalsAdded + sMudRecieved;
        }

        /// <summary>
        /// Reads the stored TotalAdded, not GetTotalAdded, so it is only current once that value is
        /// stored. Example: stored TotalAdded 15, InitialVolume 100 and Gain 2 give 117.
        /// </summary>
        public object GetTotalHandled()
        {
            return sTotalAdded + sInitialVolume + sGain;
        }

        /// <summary>
        /// Sums 13 loss kinds. This includes MudDumped and MudReturned, which GetLosses leaves out.
        /// </summary>
        public object GetTotalLoss()
        {
            return sShakerLosses + sSCELosses + sCentrifuge + sMudDumped + sTripLosses + sLossesInHole +
                sMudReturned + sOilInCuttings + sSeepage + sSpills + sPitCleaning + sFormationLosses + sOtherLosses;
        }

        /// <summary>
        /// Uses the stored totals. Example: TotalHandled 117 and TotalLoss 7 give 110.
        /// </summary>
        public object GetFinalVolume()
        {
            return sTotalHandled - sTotalLoss;
        }

        /// <summary>
        /// The same 11 parts as GetLossesForDilution, leaving out MudDumped and MudReturned.
        /// </summary>
        public double GetLosses()
        {
            return sOilInCuttings + sSeepage + sShakerLosses + sCentrifuge + sSpills + sPitCleaning +
                sSCELosses + sTripLosses + sLossesInHole + sFormationLosses + sOtherLosses;
        }

        /// <summary>
        /// Each s property reads its value through Value, which throws InvalidOperationException
        /// when the stored value is null.
        /// </summary>
        public double sInitialVolume
        {
            get { return GetDouble("InitialVolume", true).Value; }
            set { SetValue("InitialVolume", value, true); }
        }

        public double sMudMixed
        {
            get { return GetDouble("MudMixed", true).Value; }
            set { SetValue("MudMixed", value, true); }
        }

        public double sWaterAdded
        {
            get { return GetDouble("WaterAdded", true).Value; }
            set { SetValue("WaterAdded", value, true); }
        }

        public double sOilAdded
        {
            get { return GetDouble("OilAdded", true).Value; }
            set { SetValue("OilAdded", value, true); }
        }

        public double sChemicalsAdded
        {
            get { return GetDouble("ChemicalsAdded", true).Value; }
            set { SetValue("ChemicalsAdded", value, true); }
        }

        public double sMudRecieved
        {
            get { return GetDouble("MudRecieved", true).Value; }
            set { SetValue("MudRecieved", value, true); }
        }

        public double sGain
        {
            get { return GetDouble("Gain", true).Value; }
            set { SetValue("Gain", value, true); }
        }

        /// <summary>
        /// TotalAdded, TotalHandled, Losses and TotalLoss have no setter here and are read only
        /// from storage.
        /// </summary>
        public double sTotalAdded
        {
            get { return GetDouble("TotalAdded", true).Value; }
        }

        public double sTotalHandled
        {
            get { return GetDouble("TotalHandled", true).Value; }
        }

        public double sMudReturned
        {
            get { return GetDouble("MudReturned", true).Value; }
            set { SetValue("MudReturned", value, true); }
        }

        public double sOilInCuttings
        {
            get { return GetDouble("OilInCuttings", true).Value; }
            set { SetValue("OilInCuttings", value, true); }
        }

        public double sSeepage
        {
            get { return GetDouble("Seepage", true).Value; }
            set { SetValue("Seepage", value, true); }
        }

        public double sMudDumped
        {
            get { return GetDouble("MudDumped", true).Value; }
            set { SetValue("MudDumped", value, true); }
        }

        public double sShakerLosses
        {
            get { return GetDouble("ShakerLosses", true).Value; }
            set { SetValue("ShakerLosses", value, true); }
        }

        public double sCentrifuge
        {
            get { return GetDouble("Centrifuge", true).Value; }
            set { SetValue("Centrifuge", value, true); }
        }

        public double sSpills
        {
            get { return GetDouble("Spills", true).Value; }
            set { SetValue("Spills", value, true); }
        }

        public double sPitCleaning
        {
            get { return GetDouble("PitCleaning", true).Value; }
            set { SetValue("PitCleaning", value, true); }
        }

        public double sSCELosses
        {
            get { return GetDouble("SCELosses", true).Value; }
            set { SetValue("SCELosses", value, true); }
        }

        public double sTripLosses
        {
            get { return GetDouble("TripLosses", true).Value; }
            set { SetValue("TripLosses", value, true); }
        }

        public double sLossesInHole
        {
            get { return GetDouble("LossesInHole", true).Value; }
            set { SetValue("LossesInHole", value, true); }
        }

        public double sFormationLosses
        {
            get { return GetDouble("FormationLosses", true).Value; }
            set { SetValue("FormationLosses", value, true); }
        }

        public double sOtherLosses
        {
            get { return GetDouble("OtherLosses", true).Value; }
            set { SetValue("OtherLosses", value, true); }
        }

        public double sLosses
        {
            get { return GetDouble("Losses", true).Value; }
        }

        public double sTotalLoss
        {
            get { return GetDouble("TotalLoss", true).Value; }
        }

        /// <summary>
        /// Zeroes all 20 settable parts. The four read-only totals are not written here.
        /// </summary>
        public void Clear()
        {
            sInitialVolume = 0;
            sMudMixed = 0;
            sWaterAdded = 0;
            sOilAdded= 0;
            sChemicalsAdded = 0;
            sMudRecieved = 0;
            sGain = 0;
            sShakerLosses = 0;
            sSCELosses = 0;
            sCentrifuge = 0;
            sMudDumped = 0;
            sTripLosses = 0;
            sLossesInHole = 0;
            sMudReturned = 0;
            sOilInCuttings = 0;
            sSeepage = 0;
            sSpills = 0;
            sPitCleaning = 0;
            sFormationLosses = 0;
            sOtherLosses = 0;
        }

        /// <summary>
        /// Adds 19 parts into the target; InitialVolume is left out, so the target keeps its own.
        /// Example: target MudMixed 4 plus this record's 6 gives 10.
        /// </summary>
        public void AddTo(VolumeAccounting aVolumeAccounting)
        {
            aVolumeAccounting.sMudMixed += sMudMixed;
            aVolumeAccounting.sWaterAdded += sWaterAdded;
            aVolumeAccounting.sOilAdded += sOilAdded;
            aVolumeAccounting.sChemicalsAdded += sChemicalsAdded;
            aVolumeAccounting.sMudRecieved += sMudRecieved;
            aVolumeAccounting.sGain += sGain;
            aVolumeAccounting.sShakerLosses += sShakerLosses;
            aVolumeAccounting.sSCELosses += sSCELosses;
            aVolumeAccounting.sCentrifuge += sCentrifuge;
            aVolumeAccounting.sMudDumped += sMudDumped;
            aVolumeAccounting.sTripLosses += sTripLosses;
            aVolumeAccounting.sLossesInHole += sLossesInHole;
            aVolumeAccounting.sMudReturned += sMudReturned;
            aVolumeAccounting.sOilInCuttings += sOilInCuttings;
            aVolumeAccounting.sSeepage += sSeepage;
            aVolumeAccounting.sPitCleaning += sPitCleaning;
            aVolumeAccounting.sSpills += sSpills;
            aVolumeAccounting.sFormationLosses += sFormationLosses;
            aVolumeAccounting.sOtherLosses += sOtherLosses;
        }

        /// <summary>
        /// Sums the same 11 parts as GetLosses, without MudDumped and MudReturned.
        /// </summary>
        public double GetLossesForDilution()
        {
            return sOilInCuttings + sSeepage + sShakerLosses + sCentrifuge + sSpills + sPitCleaning +
                sSCELosses + sTripLosses + sLossesInHole + sFormationLosses + sOtherLosses;
        }

        public VolumeAccounting(DMObjectList aList)
            : base(aList)
        { }
    }
}
