/*
 * Computes solids analysis values for a mud sample. The base class reads densities and phase
 * contents from the owning mud properties. The OBM subclass chains library formulas: CaCl2 weight
 * percent gives brine density, then brine SG, then CaCl2 volume, then LGS volume, and from that
 * HGS and the concentrations. Each getter recomputes its whole chain, and some library errors are
 * rethrown tied to this object.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;

namespace DataModel
{
    public class SolidsAnalysis : DMObject
    {
        /// <summary>
        /// Every derived value depends on the owner being a MudProperties. Otherwise this is null.
        /// </summary>
        public MudProperties MudProperties
        {
            get { return Owner as MudProperties; }
        }

        /// <summary>
        /// WMSG must be set, or the check throws before the value is read.
        /// </summary>
        protected double WMSG
        {
            get
            {
                ObjectValueIsNullException.Check(MudProperties, "WMSG");
                return MudProperties.WMSG.Value;
            }
        }

        /// <summary>
        /// An unset DSSG counts as 0.0 instead of failing.
        /// </summary>
        protected double DSSG
        {
            get
            {
                return MudProperties.DSSG == null ? 0.0 : MudProperties.DSSG.Value;
            }
        }

        protected double MudWeight
        {
            get { return MudProperties.MudWeight; }
        }

        protected double OilContent
        {
            get { return MudProperties.OilContent; }
        }

        protected double WaterContent
        {
            get { return MudProperties.WaterContent; }
        }


        protected double SolidsContent
        {
            get
            { 
                return MudProperties.SolidsContent; 
            }
        }


        public SolidsAnalysis(DMObjectList aList)
            : base(aList)
        { }
    }

    [RealisationOf("SolidsAnalysisOBM")]
    public class SolidsAnalysisOBM : SolidsAnalysis
    {
        public double Alkalinity
        {
            get { return GetDouble("Alkalinity", true).Value; }
            set { SetValue("Alkalinity", value , true); }
        }

        public double SilverNitrate
        {
            get { return GetDouble("SilverNitrate", true).Value; }
            set { SetValue("SilverNitrate", value, true); }
        }

        /// <summary>
        /// Returns the stored nullable value, which may be null, unlike GetLGSVolP, which computes
        /// it.
        /// </summary>
        public double? LGSVolP
        {
            get
            {
                return GetDouble("LGSVolP", true);
            }
        }

        /// <summary>
        /// Library exceptions are rethrown with the same message but tied to this object.
        /// </summary>
        public object GetOilRatio()
        {
            try
            {
                return CalcLibrary.SolidsAnalysis.OilRatio(OilContent, WaterContent);
            }
            catch (Exception ex)
            {
                throw new ObjectCustomException(this, ex.Message);
            }
        }

        public object GetWaterRatio()
        {
            try
            {
                return CalcLibrary.SolidsAnalysis.WaterRatio(OilContent, WaterContent);
            }
            catch (Exception ex)
            {
                throw new ObjectCustomException(this, ex.Message);
            }
        }

        /// <summary>
        /// WaterContent is checked against the bound 0.0 before the formula runs. The result is
        /// rounded to 2 decimals, and every value built on it uses that rounded figure.
        /// </summary>
        public object GetCaCl2WeightP()
        {
            ObjectValueOutOfBoundsException.Check(this.MudProperties, "WaterContent", 0.0);

            return Math.Round(CalcLibrary.SolidsAnalysis.OBM.CaCl2WaterPhase(SilverNitrate, WaterContent), 2);
        }

        public object GetBrineDensity()
        {
            return CalcLibrary.SolidsAnalysis.OBM.BrineDensity((double)GetCaCl2WeightP());
        }

        /// <summary>
        /// Solids are the remainder after water and oil. Example: water 20 and oil 65 give 15.
        /// </summary>
        public object GetSolidsContent()
        {
            return 100 - WaterContent - OilContent;
        }

        /// <summary>
        /// Brine density is converted to ppg and then scaled by 0.12.
        /// </summary>
        public object GetBrineSG()
        {
            return Converter.Density.kgm3_to_ppg((double)GetBrineDensity()) * 0.12;
        }

        public object GetCaCl2Conc()
        {
            return CalcLibrary.SolidsAnalysis.OBM.CaCl2Concentration(SilverNitrate);
        }

        /// <summary>
        /// Any ArgumentException from the library is reported as BrineSG being out of bounds at
        /// 0.0.
        /// </summary>
        public object GetCaCl2VolP()
        {
            try
            {
                return CalcLibrary.SolidsAnalysis.OBM.CaCl2PercentVolume((double)GetCaCl2Conc(),
                    WaterContent, (double)GetBrineSG());
            }
            catch (ArgumentException)
            {
                throw new ObjectValueOutOfBoundsException(this, "BrineSG", 0.0);
            }
        }

        public object GetCorrectedSolids()
        {
            return CalcLibrary.SolidsAnalysis.SolidsContent(OilContent, WaterContent, (double)GetCaCl2VolP());
        }

        /// <summary>
        /// BOSG must be set. The water phase passed on is water plus the CaCl2 volume. Arithmetic
        /// errors are rethrown tied to this object.
        /// </summary>
        public object GetLGSVolP()
        {
            try
            {
                ObjectValueIsNullException.Check(MudProperties, "BOSG");

                return CalcLibrary.SolidsAnalysis.OBM.LGSVolumePercent(MudWeight,
                    WaterContent + (double)GetCaCl2VolP(),
                    (double)GetBrineSG(),
                    OilContent,
                    MudProperties.BOSG.Value,
                    WMSG,
                    DSSG);

            }
            catch (ArithmeticException ex)
            {
                throw new ObjectCustomException(this, ex.Message); ;
            }
        }

        /// <summary>
        /// LGS uses DSSG for conversion, and HGS below uses WMSG.
        /// </summary>
        public object GetLGSConc()
        {
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetLGSVolP(), DSSG);
        }

        public object GetHGSVolP()
        {
            return CalcLibrary.SolidsAnalysis.OBM.HGSVolumePercent(WaterContent + (double)GetCaCl2VolP(),
                OilContent, (double)GetLGSVolP());
        }

        public object GetHGSConc()
        {
            return CalcLibrary.SolidsAnalysis.VolP_to_kgm3((double)GetHGSVolP(), WMSG);
        }

        public object GetExcessLime()
        {
            return CalcLibrary.SolidsAnalysis.OBM.ExcessLime(Alkalinity);
        }

        public object GetCaCl2BrineConc()
        {
            return CalcLibrary.SolidsAnalysis.OBM.CaCl2ConcInBrine((double)GetCaCl2WeightP(), (double)GetBrineSG());
        }

        /// <summary>
        /// Rounded to a whole number.
        /// </summary>
        public object GetCaCl2PPM()
        {
            return Math.Round(CalcLibrary.SolidsAnalysis.WeightPercent_to_PPM((double)GetCaCl2WeightP()));
        }

        public object GetSalinity()
        {
            return CalcLibrary.SolidsAnalysis.OBM.Salinity((double)GetCaCl2WeightP(), (double)GetBrineSG());
        }
        
        public SolidsAnalysisOBM(DMObjectList aList)
            : base(aList)
        { }
    }
}
