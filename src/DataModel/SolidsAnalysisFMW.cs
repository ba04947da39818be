/*
 * Computes a formate mud solids analysis from the filtrate specific gravity and the selected
 * formate system, plus mud weight and DSSG from the owner's owner. Filtrate water, salt volume,
 * salt weight and concentration come from FormateMud for the system and FiltrateSG. The corrected
 * LGS comes from mud weight, FiltrateSG and DSSG, and it drives the brine, water, salt and total
 * solids volumes. Each getter recomputes what it depends on.
 */
using System;
using FormateMud = CalcLibrary.SolidsAnalysis.FormateMud;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("SolidsAnalysisFMW")]
    public class SolidsAnalysisFMW : DMObject
    {
        public Object GetFiltrateWaterVolP()
        {
            // The stored byte is cast to FormateMud.WeightedSystem and, together with FiltrateSG,
            // feeds each filtrate figure.
            return FormateMud.WaterContent((FormateMud.WeightedSystem)FormateSystem, FiltrateSG);
        }
        public Object GetFiltrateSaltVolP()
        {
            // Salt volume is derived only from the filtrate water volume percent.
            return FormateMud.SaltContent((double)GetFiltrateWaterVolP());
        }
        public Object GetFiltrateSaltWeightP()
        {
            return FormateMud.SaltWeightPercent((FormateMud.WeightedSystem)FormateSystem, FiltrateSG);
        }
        public Object GetFiltrateSaltConc()
        {
            return FormateMud.SaltConcentration((FormateMud.WeightedSystem)FormateSystem, FiltrateSG);
        }

        public Object GetLGSCorrected()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");

            // Uses no brine density or oil content, only mud weight, FiltrateSG and DSSG, unlike
            // the FMUW analysis.
            return FormateMud.LGSCorrectedVolume(Owner.Owner.MudWeight, FiltrateSG, Owner.Owner.DSSG.Value);
        }
        public Object GetLGSConc()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");

            return FormateMud.LGSConcentration((double)(GetLGSCorrected()), Owner.Owner.DSSG.Value);
        }
        public Object GetBrineVolP()
        {
            // Brine volume percent depends only on the corrected LGS here.
            return FormateMud.BrineContentInMud((double)GetLGSCorrected());
        }
        public Object GetWaterVolP()
        {
            // Combines the brine volume percent with the filtrate water volume percent.
            return FormateMud.WaterContentInMud((double)GetBrineVolP(), (double)GetFiltrateWaterVolP());
        }
        public Object GetSaltVolP()
        {
            // Passes 0 where the FMUW analysis passes the owner's oil content.
            return FormateMud.SaltContentInMud((double)GetLGSCorrected(), (double)GetWaterVolP(), 0);
        }
        public Object GetTotalSolids()
        {
            return FormateMud.TotalSolidsContent((double)GetLGSCorrected(), (double)GetSaltVolP());
        }


        public Double FiltrateSG
        {
            // Getters take .Value, so an unset FiltrateSG or WaterDensity throws.
            get { return GetDouble("FiltrateSG", true).Value; }
            set { SetValue("FiltrateSG", value, true); }
        }
        public Byte FormateSystem
        {
            // Read with false as the flag and written without one, as SaltType is in the FMUW
            // analysis.
            get { return GetByte("FormateSystem", false).Value; }
            set { SetValue("FormateSystem", value); }
        }
        public Double WaterDensity
        {
            get { return GetDouble("WaterDensity", true).Value; }
            set { SetValue("WaterDensity", value, true); }
        }
        /// <summary>
        /// Stored value, null when unset, which the FMW business rule lets pass; GetLGSCorrected
        /// computes the value instead.
        /// </summary>
        public double? LGSCorrected
        {
            get
            {
                return GetDouble("LGSCorrected", true);
            }
        }
        public MPWaterBase Owner
        {
            get { return base.Owner as MPWaterBase; }
        }

        public SolidsAnalysisFMW(DMObjectList aList) :
            base(aList)
        { }
    }
}
