/*
 * Holds fixed identifiers that the data model compares against stored records. They come as byte
 * codes for kinds and classes, int and long identifiers of reference records such as organization
 * types, product types and product groups, and string codes naming lists, attributes and
 * relationships. Every member except the three satDS values is a static read-only property
 * returning a literal, read at run time. The satDS values are compile-time constants copied into
 * the code that uses them. Product and the Product links compare several of these numbers with the
 * ID of a linked record, so each value has to equal the ID of the record it names.
 */
using System.Collections.Generic;

using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    //===================================================
    public class DMConstants
    {
        //=======================================
        // Pipe run object types
        public static byte cst_Casing { get { return (byte)0; } }
        /// <summary>
        /// These pipe run codes are the bytes 0 and 1. They are a different scale from
        /// pipetype_id_Casing (1000) further down, which is a record identifier, so the two cannot
        /// be swapped.
        /// </summary>
        public static byte cst_Liner { get { return (byte)1; } }
        //=======================================
        // device types
        public static byte cdt_ReceivedFluidsCost { get { return (byte)0; } }
        /// <summary>
        /// The cost kinds run from 0 to 6 without gaps, so adding a kind at the end as 7 keeps the
        /// sequence unbroken.
        /// </summary>
        public static byte cdt_CreditFluidsCost { get { return (byte)1; } }
        public static byte cdt_MixingMudCost { get { return (byte)2; } }
        public static byte cdt_FluidMaintenanceCost { get { return (byte)3; } }
        public static byte cdt_AdditionalCost { get { return (byte)4; } }
        public static byte cdt_TotalCost { get { return (byte)5; } }
        public static byte cdt_TotalWithAdditionalCost { get { return (byte)6; } }
        //=======================================
        // Charts type
        public static byte cot_P10 { get { return (byte)0; } }
        /// <summary>
        /// The chart type bytes follow the order of their names: P10 is 0, P50 is 1 and P90 is 2.
        /// </summary>
        public static byte cot_P50 { get { return (byte)1; } }
        public static byte cot_P90 { get { return (byte)2; } }
        //==============================================
        // Standart
        public static byte cs_Standart { get { return (byte)0; } }
        /// <summary>
        /// The standard codes are also small bytes starting at 0, the same values the chart types
        /// use, so a bare byte does not show which group it belongs to.
        /// </summary>
        public static byte cs_P105090 { get { return (byte)1; } }
        //==============================================
        // Dictionary Link names
        public static string dm_link_DM_WellTypes { get { return "DM_WellTypes"; } }
        /// <summary>
        /// These are names of dictionary lists. They have the same form as DM_Products and
        /// DM_ProductTypes, which Product and ProductType pass to GetObjects.
        /// </summary>
        public static string dm_link_DM_WellFunctions { get { return "DM_WellFunctions"; } }
        public static string dm_link_DM_WellTrajectoryProfiles { get { return "DM_WellTrajectoryProfiles"; } }
        //==============================================
        // Domain ID's
        public static int domain_Depth_Length { get { return 1000; } }
        public static int domain_PipeSize { get { return 2000; } }
        public static int domain_PumpStrokeLength { get { return 3000; } }
        public static int domain_LinerSize_RodDiameter { get { return 4000; } }
        public static int domain_Volume { get { return 5000; } }
        public static int domain_PipeWeight { get { return 6000; } }
        public static int domain_HoleSize { get { return 7000; } }
        public static int domain_Angle { get { return 8000; } }
        public static int domain_RPM { get { return 9000; } }
        public static int domain_ROP { get { return 10000; } }
        public static int domain_FlowRate { get { return 11000; } }
        public static int domain_Pressure { get { return 12000; } }
        public static int domain_Percents_Efficiency { get { return 13000; } }
        public static int domain_StrokeRate { get { return 14000; } }
        public static int domain_StrokeDisplacement { get { return 15000; } }
        public static int domain_Quantity { get { return 16000; } }
        public static int domain_Cost { get { return 17000; } }
        public static int domain_ProductWeight { get { return 18000; } }
        public static int domain_YeildPoint { get { return 19000; } }
        public static int domain_PlasticViscosity { get { return 20000; } }
        /// <summary>
        /// Volume concentration (21000) is a separate domain from the concentration domains at
        /// 32000 and 39000 that Product chooses between. Changing it does not affect how product
        /// concentration units are found.
        /// </summary>
        public static int domain_VolumeConcentration { get { return 21000; } }
        public static int domain_SpecificGravity { get { return 22000; } }
        public static int domain_Temperature { get { return 23000; } }
        public static int domain_MudDensity { get { return 24000; } }
        public static int domain_FunnelViscosity { get { return 25000; } }
        public static int domain_API_HTHP_FluidLoss { get { return 26000; } }
        public static int domain_FilterCakeThickness { get { return 27000; } }
        public static int domain_ReagentVolume { get { return 28000; } }
        public static int domain_ElectricalStability { get { return 29000; } }
        public static int domain_Ratio { get { return 30000; } }
        public static int domain_SaltConcentration { get { return 31000; } }
        /// <summary>
        /// domain_Concentration is the domain Product falls back to for any ConcentrationType other
        /// than 1.
        /// </summary>
        public static int domain_Concentration { get { return 32000; } }
        public static int domain_SaltWeightConcentration { get { return 33000; } }
        public static int domain_BitNozzelSize { get { return 34000; } }
        public static int domain_TotalFlowArea { get { return 35000; } }
        public static int domain_DilutionFactor { get { return 36000; } }
        public static int domain_CostPerDepth { get { return 37000; } }
        public static int domain_CostPerVolume { get { return 38000; } }
        /// <summary>
        /// domain_LiquidProductConcentration is chosen only when a product's ConcentrationType is
        /// 1.
        /// </summary>
        public static int domain_LiquidProductConcentration { get { return 39000; } }
        public static int domain_Alkalinity_PH { get { return 40000; } }
        public static int domain_Velocity { get { return 41000; } }
        public static int domain_Weight { get { return 42000; } }
        public static int domain_NozzlesVelocity { get { return 43000; } }
        public static int domain_ImpactForce { get { return 44000; } }
        public static int domain_HydraulicPower { get { return 45000; } }
        public static int domain_HPPerArea { get { return 46000; } }
        public static int domain_MudGradient { get { return 47000; } }
        //==============================================
        // Fluid base type ID's
        public static long fbt_Oil { get { return 1000; } }
        /// <summary>
        /// The fluid base type IDs 1000 and 2000 are separate from the chemical group IDs
        /// ftg_OilBase (17000) and ftg_WaterBase (18000) below. Both sets are long but carry
        /// different values.
        /// </summary>
        public static long fbt_Water { get { return 2000; } }
        //==============================================
        // Classes of TFluidMaintenance
        public static byte tFluidMaintenance_DesiredDensity { get { return (byte)0; } }
        /// <summary>
        /// The maintenance and mixing classes both use 0 for desired density and 1 for final
        /// density, so a byte value alone does not show which of the two it belongs to.
        /// </summary>
        public static byte tFluidMaintenance_FinalDensity { get { return (byte)1; } }
        //==============================================
        // Classes of TFluidMixing
        public static byte tFluidMixing_DesiredDensity { get { return (byte)0; } }
        public static byte tFluidMixing_FinalDensity { get { return (byte)1; } }
        //==============================================
        // ChemicalGroup ID's
        public static long ftg_OilBase { get { return 17000; } }
        /// <summary>
        /// These equal pg_OilBaseFluidTypes and pg_WaterBaseFluidTypes (17000 and 18000) but are
        /// long, while the group IDs are int. Comparing one with the other still works because int
        /// widens to long.
        /// </summary>
        public static long ftg_WaterBase { get { return 18000; } }
        //==============================================
        // Job role id's
        public static long jr_RegionalRepresentative { get { return 1000; } }
        /// <summary>
        /// Job role IDs step by 1000 starting at 1000, the same numbers that organization types,
        /// pipe types and several other groups also use.
        /// </summary>
        public static long jr_TechnicalRepresentative { get { return 2000; } }
        public static long jr_FieldRepresentative { get { return 3000; } }
        public static long jr_MudEngineer { get { return 4000; } }
        //==============================================
        // Measurement Units
        public static long m_Mass { get { return 100000; } }
        /// <summary>
        /// m_Density (50000) has the same value as mu_Kg_per_cubic_meter below. The two belong to
        /// different groups, and the same number appears in both.
        /// </summary>
        public static long m_Volume { get { return 230000; } }
        public static long m_Density { get { return 50000; } }
        public static long m_VolumeConcentration { get { return 30000; } }
        //======
        //Muname
        public static long mu_Meter { get { return 90000; } }
        /// <summary>
        /// The unit IDs are not evenly spaced, so each literal has to be checked against its unit
        /// record one by one. Close values such as mu_Meter (90000) and mu_Foot (94000) name
        /// different units.
        /// </summary>
        public static long mu_Kg_per_cubic_meter { get { return 50000; } }
        public static long mu_Kilopascal { get { return 160000; } }
        public static long mu_Milli_Pascal_Second { get { return 211000; } }
        public static long mu_Foot { get { return 94000; } }
        public static long mu_Barrel { get { return 231000; } }
        public static long mu_BarrelPerFoot { get { return 241000; } }
        public static long mu_PoundPerGallon { get { return 56000; } }
        public static long mu_PoundPerSquareInch { get { return 164000; } }
        public static long mu_Celsius_degree { get { return 190000; } }
        public static long mu_Fahrenheit_degree { get { return 191000; } }
        public static long mu_1_32nd_inch { get { return 91000; } }
        public static long mu_Second_per_quart { get { return 80000; } }
        public static long mu_Milliliter_per_30_minits { get { return 69000; } }
        /// <summary>
        /// mu_Vol_Percent (33000) is a unit ID, while domain_SaltWeightConcentration is also 33000
        /// but as an int domain ID; the shared number means nothing across groups.
        /// </summary>
        public static long mu_Vol_Percent { get { return 33000; } }
        public static long mu_Volt { get { return 220000; } }
        //==============================================
        // OrganizationType ID's
        public static long id_ot_Contractor { get { return 1000; } }
        /// <summary>
        /// Product_Manufacturer accepts an Organization only when its type's ID equals
        /// id_ot_Manufacturer (2000), and Product_Supplier only when it equals id_ot_Supplier
        /// (6000). Changing these values changes which organizations those links accept.
        /// </summary>
        public static long id_ot_Manufacturer { get { return 2000; } }
        public static long id_ot_Operator { get { return 3000; } }
        public static long id_ot_RepresentativeOffice { get { return 4000; } }
        public static long id_ot_Service { get { return 5000; } }
        public static long id_ot_Supplier { get { return 6000; } }
        //==============================================
        // PackagesType IDs
        public static long pckt_None { get { return (long)0; } }
        // Pipe type id's
        public static long pipetype_id_Casing { get { return 1000; } }
        /// <summary>
        /// Pipe type IDs step by 1000 from 1000 to 8000. pipetype_id_Casing identifies a pipe type
        /// record and is not the byte code cst_Casing.
        /// </summary>
        public static long pipetype_id_Drill_collar { get { return 2000; } }
        public static long pipetype_id_Drill_pipe { get { return 3000; } }
        public static long pipetype_id_HWDP { get { return 4000; } }
        public static long pipetype_id_Mud_motor { get { return 5000; } }
        public static long pipetype_id_MWD { get { return 6000; } }
        public static long pipetype_id_Riser { get { return 7000; } }
        public static long pipetype_id_Tubing { get { return 8000; } }
        //==============================================
        // ProductsGroup ID's
        public static int pg_BactericidesAndScavengers { get { return 1000; } }
        /// <summary>
        /// Product group IDs are int, unlike the long IDs of most other reference groups here, and
        /// they step by 1000 from 1000 to 20000.
        /// </summary>
        public static int pg_BioremediationProducts { get { return 2000; } }
        public static int pg_CommercialChemicals { get { return 3000; } }
        public static int pg_CorrosionControl { get { return 4000; } }
        public static int pg_Deflocculants { get { return 5000; } }
        public static int pg_Defoamers { get { return 6000; } }
        public static int pg_DetergentsAndCleaners { get { return 7000; } }
        public static int pg_FiltrationControl { get { return 8000; } }
        public static int pg_LostCirculationMaterial { get { return 9000; } }
        public static int pg_Lubricants { get { return 10000; } }
        public static int pg_OilMudProducts { get { return 11000; } }
        public static int pg_ShaleInhibitorsAndStabilizers { get { return 12000; } }
        public static int pg_SpecialtyChemicals { get { return 13000; } }
        public static int pg_SpottingFluidsAndSurfactants { get { return 14000; } }
        public static int pg_Viscosifiers { get { return 15000; } }
        public static int pg_WeightingAgent { get { return 16000; } }
        /// <summary>
        /// Product.IsHoleMudProduct is true for groups 17000 and 18000, and IsMudBaseProduct for
        /// groups 19000 and 20000. A product in any other group, or with no group, is neither.
        /// </summary>
        public static int pg_OilBaseFluidTypes { get { return 17000; } }
        public static int pg_WaterBaseFluidTypes { get { return 18000; } }
        public static int pg_BaseFluidsOil { get { return 19000; } }
        public static int pg_BaseFluidsWater { get { return 20000; } }
        //==============================================
        // ProductType ID's
        public static long productType_Dry { get { return 1000; } }
        /// <summary>
        /// Product.IsDry and IsLiquid compare the linked ProductType's ID with these two values. A
        /// product whose type has another ID, or that has no type, is neither dry nor liquid.
        /// </summary>
        public static long productType_Liquid { get { return 2000; } }
        //==============================================
        // Pump Actions
        public static long pa_Double { get { return 1000; } }
        /// <summary>
        /// The pump action IDs are ordered with pa_Double at 1000 and pa_Single at 2000, the
        /// opposite of what the names might suggest.
        /// </summary>
        public static long pa_Single { get { return 2000; } }
        //==============================================
        // Pump Types
        public static long pt_Duplex { get { return 1000; } }
        public static long pt_Triplex { get { return 2000; } }
        //==============================================
        // ReportActivityType
        public static byte rat_BitRun { get { return (byte)0; } }
        /// <summary>
        /// Report activity types are byte codes 0 and 1, unlike the long record IDs of the riser
        /// section types and locations that follow.
        /// </summary>
        public static byte rat_RunCasing { get { return (byte)1; } }
        //==============================================
        // RiserFlowSectionType ID's
        public static long rfst_Conductor { get { return 1000; } }
        public static long rfst_Raiser { get { return 2000; } }
        //==============================================
        // RiserLocation ID's
        public static long rl_Land { get { return 1000; } }
        /// <summary>
        /// rl_Land and rl_Offshore reuse 1000 and 2000, as many other groups do. A bare number
        /// identifies nothing without knowing which group it comes from.
        /// </summary>
        public static long rl_Offshore { get { return 2000; } }
        //==============================================
        // UnitSystems
        public static long uss_Default { get { return 1000; } }
        //==============================================
        // WBMType
        public static long sa_wbm_type_Typical { get { return (long)0; } }
        /// <summary>
        /// WBM types start at 0 like the byte codes but are long. pckt_None above is also a long 0.
        /// </summary>
        public static long sa_wbm_type_FMW { get { return (long)1; } }
        public static long sa_wbm_type_FMUW { get { return (long)2; } }
        //==============================================
        // Attribute codes of MudProperties and its details
        public static string attMP_DSSG { get { return "DSSG"; } }
        /// <summary>
        /// These attribute codes are names under which values are read and written. Product passes
        /// literal names of the same kind, such as "SpecificGravity", to GetDouble and SetValue, so
        /// each code has to match an attribute name in the data description.
        /// </summary>
        public static string attMP_WMSG { get { return "WMSG"; } }
        public static string attMP_BOSG { get { return "BOSG"; } }
        public static string attMP_DSSize { get { return "DSSize"; } }
        public static string attMP_SampleFrom { get { return "SampleFrom"; } }
        public static string attMP_MudWeight { get { return "MudWeight"; } }
        public static string attMP_OilContent { get { return "OilContent"; } }
        public static string attMP_WaterContent { get { return "WaterContent"; } }
        public static string attMP_SolidsContent { get { return "SolidsContent"; } }
        public static string attMP_Model { get { return "Model"; } }
        public static string attMP_GS10sec { get { return "GS10sec"; } }
        public static string attMP_GS10min { get { return "GS10min"; } }
        public static string attMP_GS30min { get { return "GS30min"; } }
        /// <summary>
        /// YP, LSYP and PV have the same strings as param_YP, param_LSYP and param_PV below. The
        /// two groups are kept separately, so a change to one leaves the other as it is.
        /// </summary>
        public static string attMP_YP { get { return "YP"; } }
        public static string attMP_LSYP { get { return "LSYP"; } }
        public static string attMP_PV { get { return "PV"; } }
        public static string attMP_APIFluidLoss { get { return "APIFluidLoss"; } }
        public static string attMP_HTHP { get { return "HTHP"; } }
        public static string attMP_SuctionTemperature { get { return "SuctionTemperature"; } }
        public static string attMP_RheologyTemperature { get { return "RheologyTemperature"; } }
        public static string attMP_FunnelViscosity { get { return "FunnelViscosity"; } }
        public static string attMP_CaCl2Conc { get { return "CaCl2Conc"; } }
        public static string attMP_WaterRatio { get { return "WaterRatio"; } }
        public static string attMP_APICake { get { return "APICake"; } }
        public static string attMP_SandContent { get { return "SandContent"; } }
        public static string attMP_OilRatio { get { return "OilRatio"; } }
        public static string attMP_EmulsionStability { get { return "EmulsionStability"; } }
        public static string attMP_PH { get { return "PH"; } }
        public static string attMP_LGSConc { get { return "LGSConc"; } }
        public static string attMP_Pm { get { return "Pm"; } }
        public static string attMP_Pf { get { return "Pf"; } }
        public static string attMP_Mf { get { return "Mf"; } }
        public static string attMP_Chlorides { get { return "Chlorides"; } }
        public static string attMP_TotalHardness { get { return "TotalHardness"; } }
        public static string attMP_CECShale { get { return "CECShale"; } }
        public static string attMP_CECMud { get { return "CECMud"; } }
        public static string attMP_SilverNitrate { get { return "SilverNitrate"; } }
        public static string attMP_FiltrateSG { get { return "FiltrateSG"; } }
        public static string attMP_EDTAVolume { get { return "EDTAVolume"; } }
        public static string attMP_KCL { get { return "KCL"; } }
        public static string attMP_CorrectedSolids { get { return "CorrectedSolids"; } }
        public static string attMP_SolidsAvgSG { get { return "SolidsAvgSG"; } }
        public static string attMP_HGSVolP { get { return "HGSVolP"; } }
        public static string attMP_HGSConc { get { return "HGSConc"; } }
        public static string attMP_LGSVolP { get { return "LGSVolP"; } }
        public static string attMP_SaltWaterVolP { get { return "SaltWaterVolP"; } }
        public static string attMP_BentoniteVolP { get { return "BentoniteVolP"; } }
        public static string attMP_BentoniteConc { get { return "BentoniteConc"; } }
        public static string attMP_TotalSolids { get { return "TotalSolids"; } }
        public static string attMP_DSolidsVolP { get { return "DSolidsVolP"; } }
        public static string attMP_CaCl2BrineConc { get { return "CaCl2BrineConc"; } }
        public static string attMP_ExcessLime { get { return "ExcessLime"; } }
        public static string attMP_BrineVolP { get { return "BrineVolP"; } }
        public static string attMP_R3 { get { return "R3"; } }
        public static string attMP_R6 { get { return "R6"; } }
        public static string attMP_HTHPCake { get { return "HTHPCake"; } }
        //==============================================
        // Attribute codes of the solids analyses
        public static string attSolidsAnalysis_LGSVolP { get { return "LGSVolP"; } }
        /// <summary>
        /// Nine solids analysis codes share their strings with the attMP codes: LGSVolP, LGSConc,
        /// HGSVolP, HGSConc, BentoniteVolP, BentoniteConc, DSolidsVolP, SolidsAvgSG and
        /// CorrectedSolids. Only LGSCorrected and DSolidsConc are unique to this group.
        /// </summary>
        public static string attSolidsAnalysis_LGSCorrected { get { return "LGSCorrected"; } }
        public static string attSolidsAnalysis_LGSConc { get { return "LGSConc"; } }
        public static string attSolidsAnalysis_HGSVolP { get { return "HGSVolP"; } }
        public static string attSolidsAnalysis_HGSConc { get { return "HGSConc"; } }
        public static string attSolidsAnalysis_BentoniteVolP { get { return "BentoniteVolP"; } }
        public static string attSolidsAnalysis_BentoniteConc { get { return "BentoniteConc"; } }
        public static string attSolidsAnalysis_DSolidsVolP { get { return "DSolidsVolP"; } }
        public static string attSolidsAnalysis_DSolidsConc { get { return "DSolidsConc"; } }
        public static string attSolidsAnalysis_SolidsAvgSG { get { return "SolidsAvgSG"; } }
        public static string attSolidsAnalysis_CorrectedSolids { get { return "CorrectedSolids"; } }
        //==============================================
        // Solids analysis kinds: the index of MPWaterBase.SolidsAnalysis
        public const byte satDS_Chemical = 0;
        /// <summary>
        /// Unlike every other member, these are const fields, so their values are built into the
        /// calling code when it compiles. A changed value reaches a caller only after that caller
        /// is rebuilt.
        /// </summary>
        public const byte satDS_Physical = 1;
        public const byte satDS_CalculatedFromOil = 2;
        //==============================================
        // Rheology parameter names
        public static string param_PV { get { return "PV"; } }
        /// <summary>
        /// These are plain rheology parameter names, matching the text of the attMP codes PV, YP
        /// and LSYP.
        /// </summary>
        public static string param_YP { get { return "YP"; } }
        public static string param_LSYP { get { return "LSYP"; } }
        //==============================================
        // PLData attribute codes
        public static string attPLData_PressureLoss { get { return "PressureLoss"; } }
        /// <summary>
        /// The PLData codes are plain attribute names, read and written by string like the other
        /// attribute codes in this class.
        /// </summary>
        public static string attPLData_Velocity { get { return "Velocity"; } }
        public static string attPLData_CriticalVelocity { get { return "CriticalVelocity"; } }
        public static string attPLData_CriticalFlowRate { get { return "CriticalFlowRate"; } }
        public static string attPLData_ReinoldsNumber { get { return "ReinoldsNumber"; } }
        public static string attPLData_FlowType { get { return "FlowType"; } }
        //==============================================
        // SCEUnit attribute and relationship codes
        public static string attSCEUnit_Name { get { return "Name"; } }
        public static string attSCEUnit_Description { get { return "Description"; } }
        public static string attSCEUnit_RPM { get { return "RPM"; } }
        public static string attSCEUnit_ConeSize { get { return "ConeSize"; } }
        public static string attSCEUnit_ConesQuantity { get { return "ConesQuantity"; } }
        public static string attSCEUnit_ScreensQuantity { get { return "ScreensQuantity"; } }
        /// <summary>
        /// Codes with the rel_ prefix name relationships rather than attributes. They follow the
        /// Owner_Target form seen in link names such as Product_Manufacturer and Product_Supplier.
        /// </summary>
        public static string rel_SCEUnit_SCEType { get { return "SCEUnit_SCEType"; } }
        public static string rel_SCEUnit_Manufacturer { get { return "SCEUnit_Manufacturer"; } }
        public static string rel_SCEUnit_SCEScreensLayout { get { return "SCEUnit_SCEScreensLayout"; } }
        /// <summary>
        /// attWarehouse_Name and attSCEUnit_Name are both "Name", the same code Product and
        /// ProductType use for their names; only the owning entity differs.
        /// </summary>
        public static string attWarehouse_Name { get { return "Name"; } }
        /// <summary>
        /// "Duration" is also the attribute that BR_TimeInterval_Inside_MRTimeInterval reads by
        /// name from a WorkDuration's descriptor. That rule writes the literal itself rather than
        /// taking it from here.
        /// </summary>
        public static string attWorkDuration_Duration { get { return "Duration"; } }
    }
}
