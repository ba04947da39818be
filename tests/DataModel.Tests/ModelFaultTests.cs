using System;
using System.IO;
using System.Linq;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// Mud jobs that gave wrong numbers or stopped because of the model description, the added mud types or
    /// CalcLibrary, each checked against a hand calculation.
    /// </summary>
    public class ModelFaultTests
    {
        private readonly DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));

        private void UseUS()
        {
            dm.UnitSystem = dm.GetUnitSystem(2000);
        }

        private AWD NewAWD()
        {
            return Well.Objects(dm).New().Childs("Well_AWD").New() as AWD;
        }

        /// <summary>
        /// A checkpoint of a report on a water-based interval; it comes with its mud properties and water-base
        /// detail.
        /// </summary>
        private Checkpoint NewCheckpoint()
        {
            // Water base, so the checkpoint's mud properties carry the water-base detail.
            return NewCheckpoint(DMConstants.fbt_Water);
        }

        private Checkpoint NewCheckpoint(long aFluidBase)
        {
            AWD awd = NewAWD();
            ActualInterval interval = awd.Childs("AWD_Intervals").New() as ActualInterval;
            // The fluid base chosen here decides which detail the checkpoint's mud properties get:
            // water-base detail or OBM solids analysis.
            interval.GetLink("AI_FluidBaseType").Object = dm.GetObjects("DM_FluidBaseTypes").GetObject(aFluidBase);
            MudReport report = awd.Childs("AWD_MudReports").New() as MudReport;
            report.DrillingInterval = interval;
            return report.Childs("MudReport_Checkpoints").New() as Checkpoint;
        }

        /// <summary>
        /// A fluid-maintenance recipe of a design interval's P50 cost option.
        /// </summary>
        private FluidMaintenance NewRecipe()
        {
            WellDraft draft = (Well.Objects(dm).New().Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            DesignInterval interval = draft.DesignIntervals.New() as DesignInterval;
            return interval.CostP50.Childs("CostOption_FluidMaintenance").New() as FluidMaintenance;
        }

        /// <summary>
        /// Triplex single-acting pump, 7 in liner, 12 in stroke, 95 %, 100 spm.
        /// </summary>
        private PumpMode NewPumpMode()
        {
            PumpModel model = PumpModel.New(dm);
            model.GetLink("PumpModel_PumpType").Object = dm.GetObjects("DM_PumpTypes").GetObject(DMConstants.pt_Triplex);
            model.GetLink("PumpModel_PumpAction").Object = dm.GetObjects("DM_PumpActions").GetObject(DMConstants.pa_Single);
            // Plain SetValue takes the current system, so US must be current before stroke length
            // and liner size. Set earlier, 12 and 7 would be read as metric.
            UseUS();
            model.SetValue("StrokeLength", 12.0);
            Checkpoint cp = NewCheckpoint();
            Pump pump = cp.AWD.Childs("AWD_Rig").New().Childs("Rig_Pumps").New() as Pump;
            pump.GetLink("Pump_PumpModel").Object = model;
            PumpMode mode = cp.Childs("Checkpoint_PumpsModes").New() as PumpMode;
            mode.Pump = pump;
            mode.SetValue("LinerSize", 7.0);
            mode.sEffeciency = 95;
            // sEffeciency and sRate take base values whatever system is current.
            mode.sRate = 100;
            return mode;
        }

        private T Size<T>(string aList, double aDiameter) where T : Kernel.Data.DMObject
        {
            T size = dm.GetObjects(aList).New() as T;
            size.SetValue("Diameter", aDiameter, true);
            return size;
        }

        private RigActivity NewBitRun(AWD aAWD, double aDiameter, double aMDIn, double? aMDOut, int aStartHour, int? aEndHour)
        {
            RigActivity run = RigActivity.NewBitRun(dm, aAWD);
            run.WellSection = aAWD.WellSections.First as WellSection;
            // Hours count from today's midnight. The fixture's runs use negative offsets so they
            // happen in order before the checkpoint.
            run.StartDate = DateTime.Now.Date.AddHours(aStartHour);
            run.EndDate = aEndHour.HasValue ? DateTime.Now.Date.AddHours(aEndHour.Value) : (DateTime?)null;
            Bit bit = run.BitRun.Childs("BitRun_Bit").New() as Bit;
            bit.BitSize = Size<BitSize>("DM_BitSizes", aDiameter);
            bit.HoleSize = Size<HoleSize>("DM_HoleSizes", aDiameter);
            bit.SetValue("MDIn", aMDIn, true);
            // A null aMDOut leaves the run without an out depth.
            bit.SetValue("MDOut", aMDOut, true);
            return run;
        }

        /// <summary>
        /// A land rig (RKB 10 m, 30 m of 20 in conductor, a 100 m x 76.2 mm standpipe) drilled 17 1/2 in to 995 m,
        /// cased 13 3/8 in (313.6 mm ID) to the shoe at 995 m and drilling 12 1/4 in at 1500 m on 1500 m of 5 in drill
        /// pipe (108.6 mm ID) with the 7 x 12 triplex at 100 spm; the checkpoint of the day's report, 1300 kg/m3
        /// Bingham mud, PV 20, YP 10.
        /// </summary>
        private Checkpoint NewDrillingCheckpoint()
        {
            PumpMode mode = NewPumpMode();
            // NewPumpMode leaves US current. This restores the default system for the rest of the
            // setup and for the checks.
            dm.UnitSystem = dm.GetUnitSystem(DMConstants.uss_Default);
            AWD awd = mode.Checkpoint.AWD;
            Rig rig = awd.Rig;
            RigType rigType = dm.GetObjects("DM_RigTypes").New() as RigType;
            rigType.RigFirstSectionType = dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Conductor) as RigFirstSectionType;
            rig.RigType = rigType;
            rig.sRKB = 10;
            RigFirstSection conductor = rig.Childs("Rig_RigFirstSection").New() as RigFirstSection;
            conductor.Pipe = MudFixture.NewPipe(dm, DMConstants.pipetype_id_Casing, 508, 485);
            conductor.SetValue("Length", 30.0, true);
            RSE rse = rig.Childs("Rig_RSE").New() as RSE;
            rse.sStandPipeLength = 100;
            rse.sStandPipeID = 76.2;

            // The 17 1/2 in run goes from hour -100 to -80 and casing from -79 to -60. The 12 1/4
            // in run starts at -59, so the three follow each other.
            NewBitRun(awd, 444.5, 30, 995, -100, -80);
            RigActivity casing = RigActivity.NewRunCasing(dm, awd);
            casing.WellSection = awd.WellSections.First as WellSection;
            casing.StartDate = DateTime.Now.Date.AddHours(-79);
            casing.EndDate = DateTime.Now.Date.AddHours(-60);
            CasingString cs = casing.RunCasing.Childs("RunCasing_CasingString").New() as CasingString;
            cs.sMDTop = 0;
            cs.sMDShoe = 995;
            PipesSection csSection = cs.PipesSections.New() as PipesSection;
            csSection.Pipe = MudFixture.NewPipe(dm, DMConstants.pipetype_id_Casing, 339.7, 313.6);
            csSection.sLength = 995;
            // the run ends at the checkpoint, so the hole reaches its out depth
            RigActivity drilling = NewBitRun(awd, 311.1, 995, 1500, -59, null);
            drilling.EndDate = mode.Checkpoint.FullTime;
            PipesSection dp = (drilling.BitRun.Childs("BitRun_DrillString").New() as DrillString).PipeSections.New() as PipesSection;
            dp.Pipe = MudFixture.NewPipe(dm, DMConstants.pipetype_id_Drill_pipe, 127, 108.6);
            dp.sLength = 1500;

            Checkpoint cp = mode.Checkpoint;
            ActualInterval interval = cp.MudReport.DrillingInterval;
            // The interval's section and hole size tie the report to the 12 1/4 in run.
            interval.GetLink("AI_WellSection").Object = awd.WellSections.First;
            interval.GetLink("AI_HoleSize").Object = (drilling.BitRun.Childs("BitRun_Bit").First as Bit).HoleSize;
            cp.GetLink("Checkpoint_CurrentRA").Object = drilling;
            cp.sHoleDepth = 1500;
            cp.sBitDepth = 1500;
            cp.MudProperties.MudWeight = 1300;
            cp.MudProperties.SetValue("Model", "Bingham plastic");
            cp.MudProperties.MudRheology.SetValue("R600", 50.0, true);
            cp.MudProperties.MudRheology.SetValue("R300", 30.0, true);
            // R600 50 and R300 30 give Bingham PV 50 - 30 = 20 and YP 30 - 20 = 10.
            return cp;
        }

        // 3 * pi/4 * 0.1778^2 m2 * 0.3048 m * 0.95 = 0.021568 m3 a stroke
        private const double Stroke = 3 * Math.PI / 4 * 0.1778 * 0.1778 * 0.3048 * 0.95;

        [Fact]
        public void PumpOutputOfA7x12TriplexIs570Gpm()
        {
            PumpMode mode = NewPumpMode();

            // 0.021568 m3 * 100 spm = 2.1568 m3/min, in base units when asked with true.
            Assert.Equal(Stroke * 100, mode.GetDouble("FlowRate", true).Value, 6);
            // Without true the US value comes back: 2.1568 / 0.0037854 = 569.8 gpm.
            Assert.Equal(569.8, mode.GetDouble("FlowRate").Value, 1);
        }

        [Fact]
        public void VolumePerStrokeIsShownInBarrels()
        {
            PumpMode mode = NewPumpMode();

            Assert.Equal("bbl/stk", dm.GetMUAbreviation(DMConstants.domain_StrokeDisplacement));
            // 0.021568 m3 / 0.158987 = 0.13566 bbl per stroke.
            Assert.Equal(Stroke / 0.158987294928, mode.GetDouble("VolumePerStroke").Value, 6);
        }

        /// <summary>
        /// 1200 kg/m3 mud, 88 % fresh water, no oil: solids 12 %, average SG (120 - 88) / 12, LGS
        /// 12 * (4.2 - 2.667) / (4.2 - 2.6) = 11.5 %; MBT 5 meq/100 ml gives bentonite
        /// (50 - 70/9/100 * 11.5 * 26) / ((70 - 70/9) / 100) / 26 = 1.6532 %, whatever system it is entered in.
        /// </summary>
        [Fact]
        public void BentoniteFromTheMudCECIsTheSameInBothUnitSystems()
        {
            MudProperties mud = NewCheckpoint().MudProperties;
            mud.MudWeight = 1200;
            mud.WaterContent = 88;
            mud.OilContent = 0;
            mud.DSSG = 2.6;
            mud.WMSG = 4.2;
            MPWaterBase wb = mud.Childs("MudProperties_WBDetail").First as MPWaterBase;
            wb.SetValue("Chlorides", 0.0, true);
            UseUS();
            // The CEC is entered while US is current. The result is read in both systems and must
            // not change.
            wb.SetValue("CECMud", 5.0);

            Assert.Equal(1.6532, wb.SA.GetDouble("BentoniteVolP").Value, 4);
            dm.UnitSystem = dm.GetUnitSystem(DMConstants.uss_Default);
            Assert.Equal(1.6532, wb.SA.GetDouble("BentoniteVolP").Value, 4);
        }

        /// <summary>
        /// 0.21 gal/bbl = 5 l/m3 of a liquid of SG 0.9 in 100 m3: 4.5 kg/m3 dry, 0.5 m3, 0.5 / 0.208 = 2.4 drums.
        /// </summary>
        [Fact]
        public void LiquidTreatmentOf5LitresPerCubicMetreTakes2Point4Drums()
        {
            FluidMaintenance recipe = NewRecipe();
            recipe.sInitialVolume = 100;
            Product lubricant = dm.GetObjects("DM_Products").New() as Product;
            lubricant.ProductsGroup = dm.GetObjects("DM_ProductsGroups").GetObject(DMConstants.pg_Lubricants) as ProductsGroup;
            lubricant.SetValue("SpecificGravity", 0.9, true);
            lubricant.SetValue("ConcentrationType", (byte)1);
            ProductPackage drum = lubricant.Packages.New() as ProductPackage;
            drum.ProductQuantity = 0.208;
            drum.QuantityMU = dm.GetObjects("Measures").GetObject(DMConstants.m_Volume).Childs("Measure_MeasureUnits").GetObject(232000) as MeasureUnit;
            ProductConcentration treatment = recipe.Childs("FluidMaintenance_ProductsConcentration").New() as ProductConcentration;
            treatment.ProductLink.Object = lubricant;
            treatment.PackageLink.Object = drum;
            UseUS();
            // 0.21 gal/bbl is entered with US current and is stored as about 5 l/m3.
            treatment.SetValue("Concentration", 0.21);

            Assert.Equal(4.5, treatment.GetDouble("DryConcentration", true).Value, 6);
            Assert.Equal(0.5, treatment.GetDouble("Volume", true).Value, 6);
            Assert.Equal(0.5 / 0.208, treatment.GetDouble("Quantity", true).Value, 6);
        }

        [Fact]
        public void NewMaintenanceRecipeHasOneWeightingMaterial()
        {
            FluidMaintenance recipe = NewRecipe();

            // A new recipe defaults to desired density and comes with exactly one weighting
            // material row.
            Assert.Equal(MaintenanceType.DesiredDensity, recipe.MaintenanceType);
            Assert.Equal(1, recipe.Childs("FluidMaintenance_WeightingMaterial").Count);
        }

        [Fact]
        public void PipeSectionOfAPipeWithODBelowIDTellsWhy()
        {
            Pipe pipe = dm.GetObjects("DM_Pipes").New() as Pipe;
            pipe.SetValue("ODm", 100.0, true);
            pipe.SetValue("IDm", 120.0, true);
            DrillString ds = RigActivity.NewBitRun(dm, NewAWD()).BitRun.Childs("BitRun_DrillString").New() as DrillString;
            PipesSection section = ds.PipeSections.New() as PipesSection;
            section.Pipe = pipe;
            section.sLength = 100;

            ObjectValueCustomException e = Assert.Throws<ObjectValueCustomException>(() => section.CheckBusinesRulles());
            // The rule's line comes after other text, so only the end of the message is compared.
            Assert.EndsWith("\n[Pipe].[ODm] should be greate than [Pipe].[IDm]", e.Message);
        }

        /// <summary>
        /// A row of the calcium bromide table: SG 1.5 gives 1500 kg/m3; 100 salt in 0.5 fresh water weighs
        /// 100 * 2.853009789 in the base system.
        /// </summary>
        [Fact]
        public void CalciumBromideTableRowComputes()
        {
            DMObjectList table = dm.GetObjects("DM_CaBr");
            CaBr row = table.New() as CaBr;
            row.SetValue("SpecificGravity", 1.5, true);
            row.SetValue("Salt", 100.0, true);
            row.SetValue("FreshWater", 0.5, true);

            // Unlike the calculated DM_CaBrMixed list with its 26 rows, this table holds only rows
            // added to it.
            Assert.Equal(1, table.Count);
            Assert.Equal(1500, row.GetDouble("Density", true).Value, 6);
            Assert.Equal(285.3009789, row.GetDouble("SaltWeight", true).Value, 6);
        }

        [Fact]
        public void AnalysisKindsFollowTheConstants()
        {
            MPWaterBase wb = NewCheckpoint().MudProperties.Childs("MudProperties_WBDetail").First as MPWaterBase;

            wb.SolidsAnalysis = (byte)DMConstants.sa_wbm_type_FMW;
            // Changing SolidsAnalysis swaps the SA object for the class of that analysis kind.
            Assert.IsType<SolidsAnalysisFMW>(wb.SA);
            wb.SolidsAnalysis = (byte)DMConstants.sa_wbm_type_FMUW;
            Assert.IsType<SolidsAnalysisFMUW>(wb.SA);
        }

        [Fact]
        public void CostCaptionsNameTheContractCurrency()
        {
            Currency usd = Currency.Objects(dm).New() as Currency;
            usd.Abbreviation = "USD";
            Contract contract = (dm.GetObjects("DM_Organizations").New() as Organization).Contracts.New() as Contract;
            contract.Currency = usd;
            Well well = Well.Objects(dm).New() as Well;
            well.Contract = contract;
            AWD awd = well.Childs("Well_AWD").New() as AWD;

            // The currency comes from the well's contract. The depth unit in the caption follows
            // the current system, here metric.
            Assert.Equal("Total Cost (USD)", Currency.GetCaption(awd, awd.Descriptor.Attributes["TotalCost"]));
            Assert.Equal("Cost Per Depth (USD/m)", Currency.GetCaption(awd, awd.Descriptor.Attributes["CostPerDepth"]));
        }

        [Fact]
        public void MudEngineerPickListShowsFullNames()
        {
            Organization office = dm.GetObjects("DM_Organizations").New() as Organization;
            Employee engineer = office.Employees.New() as Employee;
            engineer.FullName = "Ivan Petrov";
            engineer.GetLink("Employee_JobRole").Object = dm.GetObjects("DM_JobRoles").GetObject(DMConstants.jr_MudEngineer);
            Well well = Well.Objects(dm).New() as Well;
            well.RepresentativeOffice = office;
            MudReport report = well.Childs("Well_AWD").New().Childs("AWD_MudReports").New() as MudReport;

            // Only employees of the well's representative office with the mud engineer role are
            // offered, shown by full name.
            Assert.Equal(new[] { "Ivan Petrov" }, report.MudEngineerLink.GetVariants().Select(o => o.ToString()));
        }

        /// <summary>
        /// API RP 13B-2: excess lime 1.295 * Pom lb/bbl = 2.853 * 1.295 * 2.4 = 8.867 kg/m3.
        /// </summary>
        [Fact]
        public void ExcessLimeOfAnOilMud()
        {
            // An oil fluid base gives the mud properties an OBM solids analysis child.
            SolidsAnalysisOBM analysis = NewCheckpoint(DMConstants.fbt_Oil).MudProperties.Childs("MudProperties_SolidsAnalysisOBM").First as SolidsAnalysisOBM;
            analysis.Alkalinity = 2.4;

            Assert.Equal(8.867, analysis.GetDouble("ExcessLime", true).Value, 3);
        }

        /// <summary>
        /// 17 1/2 in hole from 30 to 800 m: pi / 4 * 0.4445^2 * 770 = 119.488 m3.
        /// </summary>
        [Fact]
        public void OpenHoleOfADesignSectionHasItsVolume()
        {
            WellDraft draft = (Well.Objects(dm).New().Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            DesignWellSection section = draft.Childs("WellDraft_DesignWellSections").New() as DesignWellSection;
            section.sBottomMD = 800;
            HoleSize hole = dm.GetObjects("DM_HoleSizes").New() as HoleSize;
            hole.SetValue("Diameter", 444.5, true);
            DesignInterval interval = draft.DesignIntervals.New() as DesignInterval;
            interval.WellSection = section;
            interval.HoleSize = hole;
            interval.sTopMD = 30;
            interval.sBottomMD = 800;

            WCDetail openHole = section.WCDetails.First as WCDetail;
            // The interval's open hole is the section's only well-construction detail.
            Assert.Equal(1, section.WCDetails.Count);
            // 800 - 30 = 770 m of 444.5 mm hole.
            Assert.Equal(Math.PI / 4 * 0.4445 * 0.4445 * 770, openHole.GetDouble("Volume", true).Value, 3);
        }
        /// <summary>
        /// The report's well volume is the hole (pi / 4 * 0.3136^2 * 995 cased + pi / 4 * 0.3111^2 * 505 open
        /// = 76.854 + 38.387 m3) plus the surface equipment (pi / 4 * 0.0762^2 * 100 = 0.456 m3): 115.697 m3.
        /// </summary>
        [Fact]
        public void ReportWellVolumeHoldsTheSurfaceEquipment()
        {
            MudReport report = NewDrillingCheckpoint().MudReport;

            Assert.Equal(0.456, report.DataAtReportTime.WellConstruction.GetDouble("SEVolume", true).Value, 3);
            Assert.Equal(115.697, report.CirculationSystem.sWellVolume, 3);
        }

        /// <summary>
        /// The shoe ECD is the ECD of the cased annulus ending at the 995 m shoe: 2.1568 m3/min in 313.6 x 127 mm runs
        /// at 0.5567 m/s, laminar (generalised Re 385), so f = 16/Re and dP/dL = 179.66 Pa/m; 995 m give 178.76 kPa and
        /// 1300 + 178760 / (9.80665 * 995) = 1318.32 kg/m3, below the ECD at the bottom.
        /// </summary>
        [Fact]
        public void ShoeECDIsTakenAtTheShoe()
        {
            Checkpoint cp = NewDrillingCheckpoint();
            AnnularSection cased = cp.WellConstruction.AnnularSections.First as AnnularSection;

            Assert.Equal(995, cased.sBottom);
            Assert.Equal(1318.32, cp.GetDouble("ShoeECD", true).Value, 2);
            Assert.Equal(cased.GetDouble("ECD", true).Value, cp.GetDouble("ShoeECD", true).Value, 6);
            Assert.True(cp.GetDouble("ShoeECD", true) < cp.GetDouble("BottomECD", true));
        }

        /// <summary>
        /// A received mud holding 100 lb/bbl of barite (SG 4.2), entered with the US system current:
        /// 100 * 2.853 / 4.2 / 1000 * 100 = 6.793 vol%; the value is in the unit the row names, not in a domain.
        /// </summary>
        [Fact]
        public void ReceivedMudContentIsInItsOwnUnit()
        {
            MudAction action = NewCheckpoint().MudReport.Childs("MudReport_MudActions").New() as MudAction;
            // Action type 2 creates the fluid-receive detail read below.
            action.SetValue("ActionType", (byte)2);
            OptionalConcentration content = action.Childs("MudAction_FluidReceive").First.Childs("MAFluidReceive_ProductsContent").New() as OptionalConcentration;
            Product barite = dm.GetObjects("DM_Products").New() as Product;
            barite.SetValue("SpecificGravity", 4.2, true);
            content.Product = barite;
            content.MeasureUnit = dm.GetObjects("Measures").GetObject(DMConstants.m_Density).Childs("Measure_MeasureUnits").GetObject(58000) as MeasureUnit;
            UseUS();
            content.SetValue("Concentration", 100.0);

            // The unit row's factor from lb/bbl to kg/m3 is 2.8530101742, not the rounded 2.853.
            Assert.Equal(100 * 2.8530101742118243 / 4.2 / 1000 * 100, content.GetDouble("VolumePercents", true).Value, 6);
        }
    }
}
