/*
 * Mud property sample stored as a DMObject. Typed properties read and write named attributes
 * through GetDouble, GetByte, GetAsString and SetValue. Delegated properties reach the rheology
 * and optional-attribute children, and the owning checkpoint and its report. The nested
 * SolidsAnalysisAdapter finds the solids analysis detail matching the drilling interval's fluid
 * base. For water-base mud it also uses the analysis type chosen on that detail, and it returns
 * the matching figure, or null where that combination has no such figure.
 */
using Kernel.Data;
using CalcLibrary.Hydraulic;

namespace DataModel
{
    [Kernel.RealisationOf( "MudProperties" )]
    public class MudProperties : DMObject
    {
        #region Overriden methods

        /// <summary>
        /// Derives solids as 100 minus the water and oil percentages; for example, water 60 and oil
        /// 25 give 15.0. Both attributes must be set, because their getters take .Value and throw
        /// InvalidOperationException when a value is unset. The stored solids attribute is not
        /// consulted, and the result is boxed as object.
        /// </summary>
        public object GetSolidsContent()
        {
            // % Solidos = 100% - Water Content(%) - Oil Content(%)
            return 100.0 - WaterContent - OilContent;
        }

        #endregion Overriden methods

        #region Constructors

        public MudProperties(DMObjectList aList)
            : base(aList)
        {
        }

        #endregion Constructors

        #region Delegated properties

        /// <summary>
        /// First child of the MudProperties_MudRheology relationship, or null when that child is
        /// not a MudRheology.
        /// </summary>
        public MudRheology MudRheology
        {
            get
            {
                return Childs("MudProperties_MudRheology").First as MudRheology;
            }
        }

        public DMObjectList OptionalAttributes
        {
            get
            {
                return Childs( "MP_AddAttributes" );
            }
        }

        /// <summary>
        /// Null when the owner is not a Checkpoint; otherwise it is whatever report that checkpoint
        /// returns.
        /// </summary>
        public MudReport MudReport
        {
            get
            {
                if ( Checkpoint == null )
                    return null;
                return Checkpoint.MudReport;
            }
        }

        public Checkpoint Checkpoint
        {
            get
            {
                return Owner as Checkpoint;
            }
        }

        #endregion Delegated properties

        #region na's

        /// <summary>
        /// The na_ properties read and write the same attributes as DSSG, WMSG and BOSG below, so a
        /// write through either name is seen through both.
        /// </summary>
        public double? na_DSSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_DSSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_DSSG, value, true);
            }
        }

        public double? na_WMSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_WMSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_WMSG, value, true);
            }
        }

        public double? na_BOSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_BOSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_BOSG, value, true);
            }
        }

        #endregion na's

        #region Properties

        public double? WMSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_WMSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_WMSG, value, true);
            }
        }

        public double? BOSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_BOSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_BOSG, value, true);
            }
        }

        public double? DSSG
        {
            get
            {
                return GetDouble(DMConstants.attMP_DSSG, true);
            }
            set
            {
                SetValue(DMConstants.attMP_DSSG, value, true);
            }
        }

        /// <summary>
        /// Read-only and nullable, so an unset size gives null.
        /// </summary>
        public double? sDSSize
        {
            get
            {
                return GetDouble(DMConstants.attMP_DSSize, true);
            }
        }

        /// <summary>
        /// Requires a value: GetByte(...).Value throws InvalidOperationException when the attribute
        /// is unset. The setter uses the two-argument SetValue, unlike the double setters here.
        /// </summary>
        public byte SampleFrom
        {
            get
            {
                return GetByte(DMConstants.attMP_SampleFrom, true).Value;
            }
            set
            {
                SetValue(DMConstants.attMP_SampleFrom, value);
            }
        }

        /// <summary>
        /// MudWeight, OilContent, WaterContent and SolidsContent expose non-nullable doubles, so
        /// they throw InvalidOperationException when their attribute is unset. Call GetDouble
        /// directly where the value may be empty.
        /// </summary>
        public double MudWeight
        {
            get
            {
                return GetDouble(DMConstants.attMP_MudWeight, true).Value;
            }
            set
            {
                SetValue(DMConstants.attMP_MudWeight, value, true);
            }
        }

        public double OilContent
        {
            get
            {
                return GetDouble(DMConstants.attMP_OilContent, true).Value;
            }
            set
            {
                SetValue(DMConstants.attMP_OilContent, value, true);
            }
        }

        public double WaterContent
        {
            get
            {
                return GetDouble(DMConstants.attMP_WaterContent, true).Value;
            }
            set
            {
                SetValue(DMConstants.attMP_WaterContent, value, true);
            }
        }

        /// <summary>
        /// Stored solids percentage, read-only here; it can differ from GetSolidsContent, which
        /// recomputes solids from water and oil.
        /// </summary>
        public double SolidsContent
        {
            get
            {
                return GetDouble(DMConstants.attMP_SolidsContent, true).Value;
            }
        }

        /// <summary>
        /// Rheology model name. MPParameters stops after PV, YP and LSYP when it is empty, and
        /// otherwise passes it to Calculator.GetMethod.
        /// </summary>
        public string Model
        {
            get
            {
                return GetAsString(DMConstants.attMP_Model);
            }
        }

        /// <summary>
        /// Nullable, and unlike the other doubles it is read and written with false as the last
        /// argument; the gel-versus-R3 rule lets a null pass.
        /// </summary>
        public double? GS10sec
        {
            get
            {
                return GetDouble(DMConstants.attMP_GS10sec, false);
            }
            set
            {
                SetValue(DMConstants.attMP_GS10sec, value, false);
            }
        }

        #endregion Properties

        /// <summary>
        /// Each getter below calls GetDetail again, so results follow the drilling interval's
        /// current fluid base. An oil-base detail is read directly, and a water-base detail is read
        /// through its SA object according to SolidsAnalysis.
        /// </summary>
        public static class SolidsAnalysisAdapter
        {
            /// <summary>
            /// Assumes the grandparent (Owner.Owner) is a MudReport; otherwise rep is null and
            /// reading DrillingInterval throws. Oil fluid base gives the first SolidsAnalysisOBM
            /// child and water gives the first WBDetail child. Any other fluid base, or a missing
            /// drilling interval, gives null.
            /// </summary>
            public static DMObject GetDetail(MudProperties aMudProperties)
            {
                MudReport rep = aMudProperties.Owner.Owner as MudReport;
                // Checking FluidBase
                if (rep.DrillingInterval != null)
                {
                    if ( rep.DrillingInterval.FluidBaseLink.ObjectID == DMConstants.fbt_Oil)
                        return aMudProperties.Childs("MudProperties_SolidsAnalysisOBM").First;
                    else if (rep.DrillingInterval.FluidBaseLink.ObjectID == DMConstants.fbt_Water )
                        return aMudProperties.Childs("MudProperties_WBDetail").First;
                }
                return null;
            }

            /// <summary>
            /// Chemical analysis reads LGSVolP, while physical and calculated-from-oil analyses
            /// read LGSCorrected, so for those two types this returns the corrected figure.
            /// </summary>
            public static double? GetLGSVolP(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return aDetail.GetDouble(DMConstants.attSolidsAnalysis_LGSVolP, false);
                else if ( aDetail is MPWaterBase )
                {
                    // SolidsAnalysis picks the stored figure; a value outside the three listed
                    // types leaves the switch and reaches the final null.
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSVolP, false);
                        case DMConstants.satDS_Physical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSCorrected, false);
                        case DMConstants.satDS_CalculatedFromOil: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSCorrected, false);
                    }
                }
                return null;
            }

            /// <summary>
            /// Every analysis type reads LGSConc; only a missing detail or an unlisted
            /// SolidsAnalysis value yields null.
            /// </summary>
            public static double? GetLGSConc(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return aDetail.GetDouble(DMConstants.attSolidsAnalysis_LGSConc, false);
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSConc, false);
                        case DMConstants.satDS_Physical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSConc, false);
                        case DMConstants.satDS_CalculatedFromOil: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSConc, false);
                    }
                }
                return null;
            }

            /// <summary>
            /// HGS volume and concentration come only from oil-base details and chemical water-base
            /// analysis; physical and calculated-from-oil give null.
            /// </summary>
            public static double? GetHGSVolP(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return aDetail.GetDouble(DMConstants.attSolidsAnalysis_HGSVolP, false);
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_HGSVolP, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            public static double? GetHGSConc(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return aDetail.GetDouble(DMConstants.attSolidsAnalysis_HGSConc, false);
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_HGSConc, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            /// <summary>
            /// Bentonite, drilled-solids and average-SG figures come only from chemical water-base
            /// analysis; oil-base details give null for them.
            /// </summary>
            public static double? GetBentoniteVolP(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return null;
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_BentoniteVolP, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            public static double? GetBentoniteConc(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return null;
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_BentoniteConc, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            public static double? GetDSolidsVolP(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return null;
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_DSolidsVolP, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            public static double? GetDSolidsConc(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return null;
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_DSolidsConc, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            public static double? GetSolidsAvgSpGr(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return null;
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_SolidsAvgSG, false);
                        case DMConstants.satDS_Physical: return null;
                        case DMConstants.satDS_CalculatedFromOil: return null;
                    }
                }
                return null;
            }

            /// <summary>
            /// Oil-base and chemical analysis read CorrectedSolids. Physical and
            /// calculated-from-oil read LGSCorrected, the same attribute GetLGSVolP uses for those
            /// types, so both getters then return one value.
            /// </summary>
            public static double? GetCorrectedSolids(MudProperties aMudProperties)
            {
                DMObject aDetail = GetDetail(aMudProperties);
                if (aDetail is SolidsAnalysisOBM)
                    return aDetail.GetDouble(DMConstants.attSolidsAnalysis_CorrectedSolids, false);
                else if ( aDetail is MPWaterBase )
                {
                    switch ( ( aDetail as MPWaterBase ).SolidsAnalysis )
                    {
                        case DMConstants.satDS_Chemical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_CorrectedSolids, false);
                        case DMConstants.satDS_Physical: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSCorrected, false);
                        case DMConstants.satDS_CalculatedFromOil: return ( aDetail as MPWaterBase ).SA.GetDouble(DMConstants.attSolidsAnalysis_LGSCorrected, false);
                    }
                }
                return null;
            }
        }
    }
}
