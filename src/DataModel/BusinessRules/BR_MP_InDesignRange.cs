/*
 * Checks mud property attributes against design ranges held by the drilling interval of the
 * enclosing mud report. The properties array lists the attribute codes the rule covers, and
 * propertiesID gives, position by position, the key passed to GetAttributeRange for each. Check
 * finds the code's position and stores it in the shared index field, which GetMessage later reads.
 * A message must therefore follow a Check or a child GetMessage for the same attribute. The
 * child-attribute calls forward to the single-object versions using the child object.
 */
using System;
using Kernel.Data;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace DataModel.BusinessRules
{
    [Kernel.RealisationOf( "BR_MP_InDesignRange" )]
    public class BR_MP_InDesignRange : CustomBusinessRule, IAttributeBR, IChildAttributeBR
    {
        /// <summary>
        /// Attribute codes covered by the rule; a code absent here is never range-checked. Position
        /// pairs each code with a key: entry 0, the mud weight code, pairs with propertiesID[0] =
        /// 1000, and entry 18, the WMSG code, pairs with propertiesID[18] = 20000.
        /// </summary>
        static public string[] properties = new string[] { DMConstants.attMP_MudWeight, 
                                                    DMConstants.attMP_YP,
                                                    DMConstants.attMP_LSYP,
                                                    DMConstants.attMP_APIFluidLoss,
                                                    DMConstants.attMP_HTHP,
                                                    DMConstants.attMP_SuctionTemperature,
                                                    DMConstants.attMP_RheologyTemperature,
                                                    DMConstants.attMP_FunnelViscosity,
                                                    DMConstants.attMP_GS10sec,
                                                    DMConstants.attMP_GS10min,
                                                    DMConstants.attMP_CaCl2Conc,
                                                    DMConstants.attMP_WaterRatio,
                                                    DMConstants.attMP_APICake,
                                                    DMConstants.attMP_SandContent,
                                                    DMConstants.attMP_OilContent,
                                                    DMConstants.attMP_WaterContent,
                                                    DMConstants.attMP_DSSG,
                                                    DMConstants.attMP_BOSG,
                                                    DMConstants.attMP_WMSG,
                                                    DMConstants.attMP_SolidsContent,
                                                    DMConstants.attMP_PV,
                                                    DMConstants.attMP_OilRatio,
                                                    DMConstants.attMP_EmulsionStability,
                                                    DMConstants.attMP_PH,
                                                    DMConstants.attMP_LGSConc,
                                                    DMConstants.attMP_Pm,
                                                    DMConstants.attMP_Pf,
                                                    DMConstants.attMP_Mf,
                                                    DMConstants.attMP_Chlorides,
                                                    DMConstants.attMP_TotalHardness,
                                                    DMConstants.attMP_CECShale,
                                                    DMConstants.attMP_CECMud,
                                                    DMConstants.attMP_SilverNitrate,
                                                    DMConstants.attMP_FiltrateSG,
                                                    DMConstants.attMP_EDTAVolume,
                                                    DMConstants.attMP_KCL,
                                                    DMConstants.attMP_CorrectedSolids ,
                                                    DMConstants.attMP_SolidsAvgSG ,
                                                    DMConstants.attMP_HGSVolP ,
                                                    DMConstants.attMP_HGSConc ,
                                                    DMConstants.attMP_LGSVolP ,
                                                    DMConstants.attMP_SaltWaterVolP ,
                                                    DMConstants.attMP_BentoniteVolP ,
                                                    DMConstants.attMP_BentoniteConc ,
                                                    DMConstants.attMP_TotalSolids,
                                                    DMConstants.attMP_DSolidsVolP,
                                                    DMConstants.attMP_CaCl2BrineConc,
                                                    DMConstants.attMP_ExcessLime,
                                                    DMConstants.attMP_BrineVolP,
                                                    DMConstants.attMP_R3,
                                                    DMConstants.attMP_R6,
                                                    DMConstants.attMP_HTHPCake,
                                                    DMConstants.attMP_GS30min};

        /// <summary>
        /// Range keys parallel to properties, 53 entries in each array. Adding, removing or
        /// reordering an entry in one array but not the other makes a lookup fetch another
        /// attribute's range.
        /// </summary>
        static public long[] propertiesID = new long[] { 1000, 
                                                    2000,
                                                    3000,
                                                    4000,
                                                    5000,
                                                    6000,
                                                    7000,
                                                    8000,
                                                    9000,
                                                    10000,
                                                    11000,
                                                    12000,
                                                    13000,
                                                    14000,
                                                    15000,
                                                    16000,
                                                    17000,
                                                    18000,
                                                    20000,
                                                    21000,
                                                    22000,
                                                    23000,
                                                    25000,
                                                    27000,
                                                    28000,
                                                    29000,
                                                    30000,
                                                    31000,
                                                    32000,
                                                    33000,
                                                    34000,
                                                    35000,
                                                    36000,
                                                    37000,
                                                    39000,
                                                    40000,
                                                    43000,
                                                    44000,
                                                    45000,
                                                    46000,
                                                    47000,
                                                    48000,
                                                    51000,
                                                    52000,
                                                    53000,
                                                    54000,
                                                    62000,
                                                    68000,
                                                    69000,
                                                    73000,
                                                    74000,
                                                    76000,
                                                    77000};

        /// <summary>
        /// Position of the last looked-up code in properties, or -1 when it was not listed. Check
        /// and the child GetMessage write it, and GetMessage reads it. Because it is instance
        /// state, a message reflects the latest lookup made on this rule object.
        /// </summary>
        int index = -1;

        #region IAttributeBR Members

        /// <summary>
        /// Passes (true) whenever no range applies: the code is not listed, the object is not under
        /// a MudReport, the report has no drilling interval, or there is no range for the key. Only
        /// when a range exists does the result come from the range's own Check.
        /// </summary>
        public bool Check(DMObject aObject, Attribute aAttribute)
        {
            index = Array.IndexOf<string>( properties, aAttribute.Code );
            if ( index == -1 )
                return true;

            MudReport aReport = aObject.GetParent("MudReport") as MudReport;
            if ( ( aReport == null ) || ( aReport.DrillingInterval == null ) )
                return true;

            // The current value goes to the range as read, so any interpretation of it, including
            // an unset value, is up to the range's Check.
            object val = aObject.GetValue(aAttribute.Code, true);
            MudAttributeRange aRange = aReport.DrillingInterval.GetAttributeRange( propertiesID[index] );
            if ( aRange == null )
                return true;
            return aRange.Check( val );
        }

        /// <summary>
        /// Expects index to still hold the position found by the Check that failed. It walks
        /// report, drilling interval and range again with no null tests, so it fits only objects
        /// for which Check reached aRange.Check. The text embeds the range's own representation
        /// after "Value must be".
        /// </summary>
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            MudReport aReport = (aDataSource as DMObject).GetParent("MudReport") as MudReport;
            string value = aReport.DrillingInterval.GetAttributeRange( propertiesID[index] ).GetRepresentation();

            return string.Format("Value must be {0}", value);
        }

        #endregion

        #region IChildAttributeBR Members

        /// <summary>
        /// Every child is accepted here; filtering happens inside Check, which passes unlisted
        /// attributes.
        /// </summary>
        public bool IsApplicable(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            return true;
        }

        /// <summary>
        /// Validates the child's attribute and ignores aObject.
        /// </summary>
        public bool Check(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            return Check(aChild, aAttribute);
        }

        public string GetMessage(BusinessRule aBR, DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            // Refreshes index from this attribute before formatting, so the message does not reuse
            // a position left by a check on another attribute.
            index = Array.IndexOf<string>( properties, aAttribute.Code );
            return GetMessage(aBR, aChild);
        }

        #endregion
    }
}
