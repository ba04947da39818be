/*
 * Computes a WBM solids analysis with CalcLibrary.SolidsAnalysis.WBM formulas. Chlorides and CEC
 * values come from the MPWaterBase owner; water, oil, mud weight, BOSG, DSSG and WMSG come from
 * that owner's owner. Chlorides give the salt water volume, which together with oil content gives
 * corrected solids. Corrected solids, WMSG, the average solids SG and DSSG give the LGS volume,
 * from which the HGS, bentonite and drilled solids follow. Volume percents become concentrations
 * through VolP_to_kgm3 with the matching SG, and BentoniteDet chooses how bentonite is derived.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;

namespace DataModel
{
    [RealisationOf("SolidsAnalysisWBM")]
    public class SolidsAnalysisWBMT : DMObject
    {
        public SolidsAnalysisWBMT(DMObjectList aList) :
            base(aList)
        { }
        public Object GetSaltWaterVolP()
        {
            // Chlorides is checked before use; the water content comes from the owner's owner.
            ObjectValueIsNullException.Check(Owner, "Chlorides");
            return CalcLibrary.SolidsAnalysis.WBM.SaltWaterContent(Owner.sChlorides.Value, Owner.Owner.WaterContent);
        }
        public Object GetCorrectedSolids()
        {
            // Corrected solids combine oil content with the salt water volume, so a chloride check
            // runs on every call.
            return CalcLibrary.SolidsAnalysis.WBM.CorrectedSolids(Owner.Owner.OilContent, (double)GetSaltWaterVolP());
        }
        public Object GetSaltWaterSG()
        {
            ObjectValueIsNullException.Check(Owner, "Chlorides");
            return CalcLibrary.SolidsAnalysis.WBM.SaltWaterSpGr(Owner.sChlorides.Value);
        }
        public Object GetSolidsAvgSG()
        {
            // BOSG is demanded only when OilContent is positive; with no oil a null BOSG passes as
            // 0, and unlike the FMUW analysis it is not scaled by 1000.
            if (Owner.Owner.OilContent > 0)
                ObjectValueIsNullException.Check(Owner.Owner, "BOSG");


            return CalcLibrary.SolidsAnalysis.WBM.SolidsAvgSpGr(Owner.Owner.MudWeight,
                                                                Owner.Owner.OilContent,
                                                                Owner.Owner.BOSG ?? 0,
                                                                (double)GetSaltWaterVolP(),
                                                                (double)GetSaltWaterSG());
        }
        /// <summary>
        /// DSSG is checked and passed as the low-gravity density.
        /// </summary>
        public Object GetLGSVolP()
        {
            // Both SGs are checked before any computation; GetCorrectedSolids and GetSolidsAvgSG
            // then add their own Chlorides and BOSG checks.
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");
            ObjectValueIsNullException.Check(Owner.Owner, "WMSG");

            return CalcLibrary.SolidsAnalysis.WBM.LGSContent((double)GetCorrectedSolids(),
                                                             Owner.Owner.WMSG.Value,
                                                             (double)GetSolidsAvgSG(), 
                                                             Owner.Owner.DSSG.Value);
        }
        public Object GetLGSConc()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");
            // Converts the LGS volume percent using DSSG; each call recomputes the full LGS chain.
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetLGSVolP(), Owner.Owner.DSSG.Value);
        }

        public Object GetHGSVolP()
        {
            // HGS is derived from corrected solids and LGS, then converted with WMSG in
            // GetHGSConc.
            return CalcLibrary.SolidsAnalysis.WBM.HGSContent((double)GetCorrectedSolids(), (double)GetLGSVolP());
        }
        public Object GetHGSConc()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "WMSG");
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetHGSVolP(), Owner.Owner.WMSG.Value);
        }

        public Object GetBentoniteVolP()
        {
            // CECMud is checked before either branch. With BentoniteConcUsingLGS the concentration
            // is computed first and turned back into a volume by its ratio to LGS: bentonite 30
            // over LGS 120, times an LGS volume of 4.5, gives 1.125. Otherwise the volume comes
            // from LGS volume and CECMud.
            ObjectValueIsNullException.Check(Owner, "CECMud");
            if (BentoniteDet == (byte)CalcLibrary.SolidsAnalysis.WBM.CapacityOption.BentoniteConcUsingLGS)
                return (double)GetBentoniteConc() / (double)GetLGSConc() * (double)GetLGSVolP();

            return CalcLibrary.SolidsAnalysis.WBM.BentoniteContent((double)GetLGSVolP(),
                                                                   Owner.sCECMud.Value);
        }
        public Object GetBentoniteConc()
        {
            // This method and GetBentoniteVolP call each other only in opposite branches, so they
            // do not loop as long as BentoniteDet holds one value: under the LGS option the
            // concentration is primary, otherwise the volume is.
            if (BentoniteDet == (byte)CalcLibrary.SolidsAnalysis.WBM.CapacityOption.BentoniteConcUsingLGS)
            {
                ObjectValueIsNullException.Check(Owner, "CECShale");
                return CalcLibrary.SolidsAnalysis.WBM.BentoniteContent_1((double)GetLGSConc(),
                                                                         Owner.sCECMud.Value,
                                                                         Owner.sCECShale.Value);
            }

            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");
            // In the CEC path the concentration is simply the bentonite volume converted with
            // DSSG.
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetBentoniteVolP(), Owner.Owner.DSSG.Value);
        }

        public Object GetDSolidsVolP()
        {
            // Uses LGS and bentonite volume, so the result follows whichever bentonite option is
            // set.
            return CalcLibrary.SolidsAnalysis.WBM.DrilledSolidsContent((double)GetLGSVolP(), (double)GetBentoniteVolP());
        }
        public Object GetDSolidsConc()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");
            // Converted with DSSG, the same SG used for LGS and CEC-path bentonite.
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetDSolidsVolP(), Owner.Owner.DSSG.Value);
        }



        public Byte BentoniteDet
        {
            // Read with true but written without the flag; BentoniteConcUsingLGS selects the LGS
            // path, and any other value selects the CEC path.
            get { return GetByte("BentoniteDet", true).Value; }
            set { SetValue("BentoniteDet", value); }
        }
        /// <summary>
        /// Stored values, null when unset; the WBM business rule lets a null LGSVolP pass.
        /// </summary>
        public double? LGSVolP
        {
            get
            {
                return GetDouble("LGSVolP", true);
            }
        }
        public double? CorrectedSolids 
        {
            get
            {
                return GetDouble("CorrectedSolids", true);
            }
        }

        public MPWaterBase Owner
        {
            // Null when the owner is not MPWaterBase; every Get method reads Owner or Owner.Owner
            // through this property.
            get { return base.Owner as MPWaterBase; }
        }
    }
}
