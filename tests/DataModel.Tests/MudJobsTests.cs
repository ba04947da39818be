using System;
using System.Linq;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// One test per mud job, through the mud classes as a caller joins them, on the data of MudFixture.
    /// </summary>
    public class MudJobsTests
    {
        // Each triplex pump gives 3 * pi/4 * 0.1524^2 * 0.3048 * 0.95 = 15.846 l per stroke.
        const double VPS = 0.015845999505926918;

        static double[] Values(DMObjectList aList, string aCode)
        {
            // Rounds to 4 places so arrays can be compared exactly. Value throws if an attribute
            // has no value, so every listed object must have the code set.
            return aList.Cast<DMObject>().Select(o => Math.Round(o.GetDouble(aCode, true).Value, 4)).ToArray();
        }

        [Fact]
        public void CheckpointHydraulicsAndTheWellConstructionCutToDepth()
        {
            MudFixture f = new MudFixture();
            Checkpoint cp = f.AtReportTime(f.Report1, 1000);

            // 1.5846 m3/min through 3 x 12/32 in nozzles (213.77 mm2): v = 123.55 m/s, dP = rho v^2 / (2 * 0.95^2)
            Assert.Equal(1200 * 123.5456 * 123.5456 / (2 * 0.95 * 0.95) / 1000, cp.GetDouble("BitPressureLoss", true).Value, 3);
            // Bingham PV 20 cP, YP 10 (API RP 13D): annular loss 2.604 kPa in the 30 m conductor, 464.507 kPa in the open hole
            Assert.Equal(1200 + (2.60376 + 464.50711) * 1000 / (9.80665 * 977.4648), cp.GetDouble("BottomECD", true).Value, 3);

            // Moving the bit to 600 m shortens only the pipe. The hole sections still end at the
            // conductor's 30 m and the 1000 m hole depth.
            cp.sBitDepth = 600;
            WellConstruction wc = cp.WellConstruction;
            Assert.Equal(new[] { 0.0, 30 }, Values(wc.HoleSections, "Top"));
            Assert.Equal(new[] { 30.0, 1000 }, Values(wc.HoleSections, "Bottom"));
            // One pipe section whose length follows the bit depth: 600 m.
            Assert.Equal(new[] { 600.0 }, Values(wc.PipeSections, "Length"));
            // Profile stations sit at the surface, the 500 m kickoff and the hole depth.
            Assert.Equal(new[] { 0.0, 500, 1000 }, Values(wc.Profile, "MD"));
            Assert.Equal(977.4648, wc.Profile.Last.GetDouble("TVD", true).Value, 4);
            // the shoe is the bottom of the conductor
            Assert.Equal(1200 + 2.60376 * 1000 / (9.80665 * 30), cp.GetDouble("ShoeECD", true).Value, 3);
        }

        [Fact]
        public void PumpOutputStrokesToFillTheHoleAndAPressureGradient()
        {
            MudFixture f = new MudFixture();
            Checkpoint cp = f.AtReportTime(f.Report1, 1000);

            Assert.Equal(100 * VPS, cp.sFlowRate, 6);
            // With true, the rate counts 150 strokes against the checkpoint's 100: 150 * VPS =
            // 2.3769.
            Assert.Equal(150 * VPS, PumpMode.GetFR(cp.PumpsModes, true), 6);
            // hole: pi/4 (0.485^2 * 30 + 0.2159^2 * 970) = 41.054 m3
            VolumeData hole = cp.Childs("Checkpoint_Volumes").First as VolumeData;
            Assert.Equal(41.0537, hole.sVolume, 4);
            // Strokes round up: 41.0537 / 0.015846 = 2590.8, giving 2591.
            Assert.Equal(Math.Ceiling(41.05368539 / VPS), hole.GetDouble("Strokes", true));

            DMObjectList pore = f.Well.Childs("Well_DWD").New().Childs("DWD_PoreGradients");
            foreach (double[] p in new[] { new[] { 1000.0, 1050 }, new[] { 2000.0, 1150 } })
            {
                PressureGradient g = pore.New() as PressureGradient;
                g.sTVD = p[0];
                g.sEqDensity = p[1];
            }
            // Between the gradients at TVD 1000 (1050) and 2000 (1150), TVD 1500 interpolates to
            // 1100 kg/m3. The pressure uses g = 9.8, not the 9.80665 of the ECD: 1100 * 9.8 * 1500
            // / 1000 = 16170 kPa.
            Assert.Equal(1100 * 9.8 * 1500 / 1000, PressureGradient.Pressure(pore, 1500).Value, 6);
            Assert.Equal(1100 * 9.8 / 1000, PressureGradient.Gradient(pore, 1500).Value, 6);
        }

        [Fact]
        public void SidetrackTvdSectionBottomFromBitRunsAndHoleVolumeWithPipe()
        {
            MudFixture f = new MudFixture();
            f.Run.EndDate = new DateTime(2021, 5, 3);
            // An end date and an MDOut make the run finished, so its 1000 m out becomes the
            // section bottom and the run's hole depth.
            f.Run.BitRun.Bit.SetValue("MDOut", 1000.0, true);
            WellSection sidetrack = f.AWD.WellSections.New() as WellSection;
            // With a parent section, TVD above the 700 m top comes from the parent's survey.
            sidetrack.ParentWellSection = f.Section;
            sidetrack.sTopMD = 700;
            foreach (double md in new[] { 700.0, 900 })
            {
                Deviation d = sidetrack.Deviations.New() as Deviation;
                d.sMD = md; d.sAngle = 20; d.sAzimuth = 270;
            }

            // minimum curvature, 0 to 30 deg over 500-1000 m: 500 + 250 (1 + cos 30) 2/b tan(b/2), b = 30 deg
            Assert.Equal(977.4648, f.Section.GetTVD(1000, true), 4);
            // the parent's arc to 700 m (12 deg: 500 + 500/b sin 12), then 200 m straight at 20 deg
            Assert.Equal(500 + 500 / (Math.PI / 6) * Math.Sin(Math.PI / 15) + 200 * Math.Cos(Math.PI / 9), sidetrack.GetTVD(900, true), 4);
            // Both bottom and hole depth come from the bit's MDOut, not from the sidetrack.
            Assert.Equal(1000, f.Section.sBottomMD);
            Assert.Equal(1000, f.Run.sHoleMD);
            Assert.Equal(977.4648, f.Run.sHoleTVD.Value, 4);

            WellConstruction wc = f.AtReportTime(f.Report1, 1000).WellConstruction;
            // pipe displacement pi/4 (0.127^2 - 0.1086^2) * 1000 = 3.405 m3
            Assert.Equal(41.0537 - 3.4047, wc.sHoleVolumeWithPipe, 4);
        }

        [Fact]
        public void FinishedBitRunWithItsMDInClearedShowsNoFootage()
        {
            MudFixture f = new MudFixture();
            f.Run.EndDate = new DateTime(2021, 5, 3);
            Bit bit = f.Run.BitRun.Bit;
            bit.SetValue("MDOut", 1000.0, true);
            // Clearing MDIn leaves no footage. It raises no message on either depth.
            bit.SetValue("MDIn", null);

            Assert.Null(bit.GetFootage());
            // Indexing an object by attribute name gives its validation message. An empty string
            // means none.
            Assert.Equal(string.Empty, bit["MDOut"]);
            Assert.Equal(string.Empty, bit["MDIn"]);
        }

        [Fact]
        public void DrillStringOfABitRunEnteredBeforeItsBit()
        {
            MudFixture f = new MudFixture();
            f.Run.EndDate = new DateTime(2021, 5, 3);
            RigActivity run = RigActivity.NewBitRun(f.dm, f.AWD);
            PipesSection dp = (MudFixture.One(run.BitRun, "BitRun_DrillString") as DrillString).PipeSections.New() as PipesSection;

            // without a bit (so no MDOut) the first section takes what the others leave: nothing
            Assert.Equal(0, dp.GetDouble("Length", true));
        }

        [Fact]
        public void BusinessRulesOfAProductADesignRangeAnIntervalAndAReport()
        {
            MudFixture f = new MudFixture();
            Product barite = f.NewProduct("Barite", 0, DMConstants.pg_WeightingAgent);
            string msg = null;
            // The fixture product was created with SG 0, which breaks the rule.
            Assert.False(barite.CheckAttributeBusinesRulles("SpecificGravity", ref msg));
            Assert.Equal("Specific Gravity of product 'Barite' should be greater than zero", msg);
            barite.SetValue("SpecificGravity", 4.2, true);
            Assert.True(barite.CheckAttributeBusinesRulles("SpecificGravity", true));

            MudAttributeRange range = (f.Interval.Childs("AI_ProgramData").New() as SpecificProgramData).MudSpecs.New() as MudAttributeRange;
            range.MudAttribute = f.dm.GetObjects("DM_MudAttributes").GetObject(1000) as MudAttribute;
            range.sLowerBound = 1150;
            // Setting an upper bound below the lower one is accepted. Only CheckBusinesRulles
            // throws.
            range.sUpperBound = 1100;
            Assert.Equal("Upper Bound of Mud Weight should be not less than Lower Bound",
                Assert.Throws<ObjectValueCustomException>(() => range.CheckBusinesRulles()).Message);
            range.sUpperBound = 1250;
            range.CheckBusinesRulles();

            Checkpoint cp = f.AtReportTime(f.Report1, 1000);
            DMObject weights = MudAttributeRange.Find(f.Interval.Childs("AI_MudProperties"), 1000);
            // The checkpoint's 1200 kg/m3 lies inside 1150-1250, so there is no message yet.
            Assert.Equal(string.Empty, weights["UpperBound"]);
            // 1300 is out of range. The message lands on the found record's UpperBound.
            cp.MudProperties.MudWeight = 1300;
            weights = MudAttributeRange.Find(f.Interval.Childs("AI_MudProperties"), 1000);
            Assert.Equal("Value must be between 1150 and 1250", weights["UpperBound"]);

            Checkpoint first = f.Report1.Checkpoints.New() as Checkpoint;
            // A new checkpoint starts at the conductor bottom, 30 m. The allowed range runs from
            // there to the 1000 m section bottom.
            Assert.Equal(30, first.sHoleDepth);
            Assert.Equal(string.Empty, first["HoleDepth"]);
            first.sHoleDepth = 1100;
            Assert.Equal("Hole depth should be between 30 and 1000", first["HoleDepth"]);
        }

        [Fact]
        public void SecondDailyReportFollowsTheFirstAndSumsTheCosts()
        {
            MudFixture f = new MudFixture();
            Organization office = f.New<Organization>("DM_Organizations");
            Employee engineer = office.Employees.New() as Employee;
            engineer.FullName = "J. Smith";
            f.Report1.MudEngineer = engineer;
            f.AtReportTime(f.Report1, 600);
            f.ChargeEngineer(f.Report1, 1);

            MudReport r2 = f.NextReport();
            r2.DataAtReportTime.sHoleDepth = 1000;
            f.ChargeEngineer(r2, 2);

            // The second report takes the next number and the next calendar day, ending at
            // 23:59:59. It inherits the interval, the engineer and the pump modes.
            Assert.Equal("2", r2.Number);
            Assert.Equal(new DateTime(2021, 5, 2), r2.StartDate);
            Assert.Equal(new DateTime(2021, 5, 2, 23, 59, 59), r2.EndDate);
            Assert.Same(f.Interval, r2.DrillingInterval);
            Assert.Same(engineer, r2.MudEngineer);
            Assert.Equal(2, r2.DataAtReportTime.PumpsModes.Count);
            // The start MD is the first report's 600 m, so progress is 1000 - 600 = 400.
            Assert.Equal(600, r2.sStartMD);
            Assert.Equal(400, r2.sProgress);
            // Two engineer days at 250 make 500. Adding the first day's 250 gives a cumulative
            // 750.
            Assert.Equal(500, r2.TotalCost);
            Assert.Equal(750, r2.CumTotalCost);
        }

        [Fact]
        public void PitActionsOfADayMoveVolumeAndCostAndAreAccounted()
        {
            MudFixture f = new MudFixture();
            f.AtReportTime(f.Report1, 1000);
            f.PitActions(f.Report1);

            CirculationSystem cs = f.Report1.CirculationSystem;
            // 10 m3 from pit 1, then pit 2's 20 m3 of water and 200 kg / 1500 kg/m3 of PAC, less 3 m3 lost
            Assert.Equal(10 + 20 + 0.2 / 1.5 - 3, cs.ActiveSytem.sVolume, 6);
            // the hole with pipe (37.649 m3), the surface lines (4 x 10 m of 76.2 mm) and pit 2
            Assert.Equal(37.64895 + 4 * Math.PI / 4 * 0.0762 * 0.0762 * 10 + 40, cs.ActiveSytem.sCapacity, 4);
            Assert.Equal(new[] { 11.0, 0, 0 }, Values(cs.Pits, "Volume"));
            // pit 1 keeps 11 of its 30 m3 of mud at 100 a m3
            Assert.Equal(1100, (cs.Pits[0] as Pit).Cost, 6);
            VolumeAccounting va = f.Report1.DailyVolumeAccounting;
            // Received, water added, returned, shaker losses, seepage and dumped, in that order.
            Assert.Equal(new[] { 30.0, 20, 5, 2, 1, 4 }, new[] { va.sMudRecieved, va.sWaterAdded, va.sMudReturned, va.sShakerLosses, va.sSeepage, va.sMudDumped });
        }

        [Fact]
        public void PitPutOnHoldTwiceCanBeTakenOffHold()
        {
            MudFixture f = new MudFixture();
            f.AtReportTime(f.Report1, 1000);
            // The same status set twice in a row must not put an error on the circulation data.
            foreach (long status in new[] { PitStatus.Nonactive, PitStatus.Nonactive, PitStatus.Reserve })
            {
                CustomActionDetail change = f.Act(f.Report1, 1);
                change.GetLink("MAPitStatusChange_Pit").Object = f.Rig.Pits[2];
                change.GetLink("MAPitStatusChange_NewStatus").Object = PitStatus.GetInstance(f.dm, status);
            }

            Assert.Equal(string.Empty, (f.Report1.Childs("MudReport_CirculationData") as DMCalcObjectList).Error);
            Assert.Equal(PitStatus.Reserve, (f.Report1.CirculationSystem.Pits[2] as Pit).PitStatusLink.ObjectID);
        }

        [Fact]
        public void ActivePitOfAnEmptySystemCostsNothingNextDay()
        {
            MudFixture f = new MudFixture();
            (f.Rig.Pits[2] as Pit).PitStatus = PitStatus.GetInstance(f.dm, PitStatus.Active);
            f.AtReportTime(f.Report1, 1000);
            MudReport r2 = f.NextReport();

            Assert.Equal(0, (r2.CirculationSystem.Pits[2] as Pit).Cost);
            CustomActionDetail change = f.Act(r2, 1);
            change.GetLink("MAPitStatusChange_Pit").Object = f.Rig.Pits[2];
            change.GetLink("MAPitStatusChange_NewStatus").Object = PitStatus.GetInstance(f.dm, PitStatus.Reserve);
            // Moving it to reserve also costs nothing.
            Assert.Equal(0, (r2.CirculationSystem.Pits[2] as Pit).Cost);
        }

        [Fact]
        public void PriceFromTheWellContractOnTheReportDateAndStockAfterUsage()
        {
            MudFixture f = new MudFixture();
            ProductPrice pac = f.Contract.ProductPrices.Cast<ProductPrice>().Single(p => p.Product == f.Polymer);
            TDPrice raised = pac.TDPrices.New() as TDPrice;
            // The raised price starts on the second report's date, so day 1 still uses 40.
            raised.SetValue("StartDate", new DateTime(2021, 5, 2));
            raised.SetValue("Price", 45.0, true);
            f.AtReportTime(f.Report1, 1000);
            ProductAmount delivery = f.Report1.RecievedProducts.New() as ProductAmount;
            delivery.ProductLink.Object = f.Polymer;
            delivery.PackageLink.Object = f.Sack;
            delivery.SetValue("Quantity", 40.0, true);
            f.PitActions(f.Report1);
            MudReport r2 = f.NextReport();

            ProductSummary day1 = ProductPackagePair.Find(f.Report1.Inventory, f.Polymer.ID, f.Sack.ID) as ProductSummary;
            ProductSummary day2 = ProductPackagePair.Find(r2.Inventory, f.Polymer.ID, f.Sack.ID) as ProductSummary;
            // 40 sacks received less the 8 used by the pit actions.
            Assert.Equal(40 - 8, day1.GetDouble("Stock", true));
            Assert.Equal(32 * 40, day1.GetDouble("StockCost", true));
            Assert.Equal(32, day2.GetDouble("Initial", true));
            // The 32 sacks carried over are revalued at the new price: 32 * 45 = 1440.
            Assert.Equal(32 * 45, day2.GetDouble("StockCost", true));
        }

        [Fact]
        public void ActualIntervalCostsOverTwoReportsAndDesignPValues()
        {
            MudFixture f = new MudFixture();
            f.AtReportTime(f.Report1, 600);
            f.PitActions(f.Report1);
            f.ChargeEngineer(f.Report1, 1);
            MudReport r2 = f.NextReport();
            r2.DataAtReportTime.sHoleDepth = 1000;
            f.ChargeEngineer(r2, 2);

            // 8 sacks at 40 + 30 m3 of mud at 100 - 5 m3 returned, and 3 engineer days at 250
            Assert.Equal(320 + 3000 - 500, f.Interval.ProductsCost);
            // The total adds the 750 of engineer charges to the 2820 of products.
            Assert.Equal(2820 + 750, f.Interval.TotalCost);
            Assert.Equal(TimeSpan.FromDays(2), f.Interval.TotalDuration);
            // Cost per day and per metre use the products cost only. Depth runs from the 30 m
            // conductor bottom: 2820 / 970 = 2.907.
            Assert.Equal(2820 / 2.0, f.Interval.CostPerDays);
            Assert.Equal(2820 / (1000 - 30.0), f.Interval.CostPerDepth, 6);

            WellDraft draft = (f.Well.Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            draft.CalculationDate = new DateTime(2021, 5, 1);
            draft.SetValue("CostSystem", DMConstants.cs_P105090);
            DesignInterval design = draft.DesignIntervals.New() as DesignInterval;
            design.WellSection = draft.WellSections.New() as DesignWellSection;
            double volume = 10;
            // 10, 20 and 30 m3 of mud at 100 a m3 give P10, P50 and P90 of 1000, 2000 and 3000.
            foreach (CostOption option in new[] { design.CostP10, design.CostP50, design.CostP90 })
            {
                FluidAmount received = option.RecievedFluids.New() as FluidAmount;
                received.ProductLink.Object = f.Mud;
                received.PackageLink.Object = f.MudM3;
                received.sVolume = volume;
                volume += 10;
            }
            Assert.Equal(new double?[] { 1000, 2000, 3000 }, new[] { "P10", "P50", "P90" }.Select(p => design.GetDouble(p, true)));
            // With one design interval, the draft's values equal the interval's.
            Assert.Equal(new double?[] { 1000, 2000, 3000 }, new[] { "P10", "P50", "P90" }.Select(p => draft.GetDouble(p, true)));
        }

        [Fact]
        public void IntervalCollectsChemicalsAndChargesFromItsReports()
        {
            MudFixture f = new MudFixture();
            f.AtReportTime(f.Report1, 600);
            f.PitActions(f.Report1);
            f.ChargeEngineer(f.Report1, 1);
            MudReport r2 = f.NextReport();
            r2.DataAtReportTime.sHoleDepth = 1000;
            f.ChargeEngineer(r2, 2);
            CustomActionDetail treatment = f.Act(r2, 0);
            treatment.SetValue("PreparationType", (byte)1);
            FPComponent pac = treatment.Childs("MAFluidPreparation_Products").New() as FPComponent;
            pac.ProductLink.Object = f.Polymer;
            pac.PackageLink.Object = f.Sack;
            pac.SetValue("Quantity", 4.0, true);
            // Only with AddToCost do the 4 sacks count toward the interval's usage and cost.
            pac.SetValue("AddToCost", true);

            ProductUsage used = f.Interval.UsedChemicals.Cast<ProductUsage>().Single(u => u.Product == f.Polymer);
            // The 8 sacks of the pit actions plus this treatment's 4, all at 40: 480.
            Assert.Equal(12, used.GetDouble("Total", true));
            Assert.Equal(12 * 40, used.GetDouble("Cost", true));
            AdditionalChargeAmount engineer = f.Interval.AdditionalCosts.First as AdditionalChargeAmount;
            // Engineer days from both reports merge into one line: 1 + 2 = 3 days, 750.
            Assert.Equal(1, f.Interval.AdditionalCosts.Count);
            Assert.Equal(3, engineer.GetDouble("Quantity", true));
            Assert.Equal(750, engineer.Cost);
        }

        [Fact]
        public void SolidsAnalysisOfAnOilAndAWaterMudRheologyAndASpecRange()
        {
            MudFixture f = new MudFixture();
            MudProperties mud = f.AtReportTime(f.Report1, 1000).MudProperties;
            mud.MudWeight = 1300;
            mud.WaterContent = 85;
            mud.OilContent = 0;
            mud.DSSG = 2.6;
            mud.WMSG = 4.2;
            (MudFixture.One(mud, "MudProperties_WBDetail") as MPWaterBase).SetValue("Chlorides", 20000.0, true);
            // salt water 85 (1 + 5.88e-8 * 20000^1.2) = 85.7245 %, its SG 1 + 1.94e-6 * 20000^0.95 = 1.02365;
            // solids 14.2755 % of average SG (130 - 85.7245 * 1.02365) / 14.2755 = 2.9595: LGS 14.2755 (4.2 - 2.9595) / (4.2 - 2.6)
            Assert.Equal(14.2755, MudProperties.SolidsAnalysisAdapter.GetCorrectedSolids(mud).Value, 4);
            // 14.2755 * (4.2 - 2.9595) / (4.2 - 2.6) = 11.068.
            Assert.Equal(11.068, MudProperties.SolidsAnalysisAdapter.GetLGSVolP(mud).Value, 4);
            Assert.Equal(14.2755 - 11.068, MudProperties.SolidsAnalysisAdapter.GetHGSVolP(mud).Value, 4);
            // PV = R600 - R300, YP = R300 - PV
            Assert.Equal(20, mud.MudRheology.GetDouble("PV", true));
            Assert.Equal(10, mud.MudRheology.GetDouble("YP", true));

            MudAttributeRange range = (f.Interval.Childs("AI_ProgramData").New() as SpecificProgramData).MudSpecs.New() as MudAttributeRange;
            range.MudAttribute = f.dm.GetObjects("DM_MudAttributes").GetObject(1000) as MudAttribute;
            range.sLowerBound = 1150;
            range.sUpperBound = 1250;
            // The mud weight 1300 set above is outside the new 1150-1250 range.
            Assert.Equal("Value must be between 1150 and 1250", mud["MudWeight"]);

            // An oil fluid base switches the adapter to the OBM analysis.
            f.Interval.FluidBase = f.dm.GetObjects("DM_FluidBaseTypes").GetObject(DMConstants.fbt_Oil) as FluidBaseType;
            mud.MudWeight = 1500;
            mud.WaterContent = 20;
            mud.OilContent = 60;
            mud.BOSG = 0.84;
            SolidsAnalysisOBM obm = MudFixture.One(mud, "MudProperties_SolidsAnalysisOBM") as SolidsAnalysisOBM;
            obm.SilverNitrate = 3;
            // CaCl2 1.565e4 * 3 = 46950 mg/l: 100 * 46950 / (46950 + 200000) = 19.01 wt%, brine 1165.63 kg/m3 (SG 1.16731)
            // adds (4.695 + 20) / 1.16731 - 20 = 1.1554 vol%; LGS (18.8446 * 4.2 + 21.1554 * 1.16731 + 60 * 0.84 - 150) / 1.6
            Assert.Equal(75, obm.GetDouble("OilRatio", true));
            Assert.Equal(19.01, obm.GetDouble("CaCl2WeightP", true));
            Assert.Equal(18.8446, obm.GetDouble("CorrectedSolids", true).Value, 4);
            Assert.Equal(2.6514, MudProperties.SolidsAnalysisAdapter.GetLGSVolP(mud).Value, 4);
            // HGS is the corrected solids less LGS: 18.8446 - 2.6514.
            Assert.Equal(16.1932, MudProperties.SolidsAnalysisAdapter.GetHGSVolP(mud).Value, 4);
        }

        [Fact]
        public void SodiumChlorideTableRow()
        {
            DMObjectList table = new MudFixture().dm.GetObjects("DM_SodiumChlorides");
            // Row 39 of the zero-based list of 54 is the 20 wt% brine.
            DMObject row = table[39];

            Assert.Equal(54, table.Count);
            Assert.Equal(20, row.GetDouble("NaClPW", true));
            // SG = 1.000029 + 0.007077645 W + 1.569988e-5 W^2 + 1.69733e-7 W^3 + 3.672277e-9 W^4, chlorides 0.606628 of 10000 W SG mg/l
            Assert.Equal(1.149807, row.GetDouble("SpGravity", true).Value, 6);
            Assert.Equal(139501.06, row.GetDouble("Chlorides", true).Value, 2);
            Assert.Equal(1147.685, row.GetDouble("Density", true).Value, 3);
        }

        [Fact]
        public void RiserRigFirstSectionAndOrganisationRoles()
        {
            MudFixture f = new MudFixture();
            RigType floater = f.New<RigType>("DM_RigTypes");
            floater.RigFirstSectionType = f.dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Raiser) as RigFirstSectionType;
            f.Rig.RigType = floater;
            f.Rig.sRKB = 25;
            f.Rig.RigFirstSection.Pipe = MudFixture.NewPipe(f.dm, DMConstants.pipetype_id_Riser, 533, 483);
            f.Rig.RigFirstSection.sBOPStackLength = 10;

            // A riser first section runs from the RKB down to the BOP stack: 25 - 10 = 15 m. The
            // well section then starts at the RKB.
            Assert.Equal(25 - 10, f.Rig.RigFirstSection.sLength);
            Assert.Equal(25, f.Section.sTopMD);

            Country country = Country.Objects(f.dm).New() as Country;
            Organization supplier = f.New<Organization>("DM_Organizations");
            supplier.GetLink("Organization_Type").Object = f.dm.GetObjects("DM_OrganizationTypes").GetObject(DMConstants.id_ot_Supplier);
            supplier.GetLink("Organization_Country").Object = country;
            Assert.True(supplier.IsSupplier);
            Assert.False(supplier.IsOperator);
            Assert.True(supplier.HasRoleInCountry(DMConstants.id_ot_Supplier, country));
            // A role holds only in the organisation's own country.
            Assert.False(supplier.HasRoleInCountry(DMConstants.id_ot_Supplier, Country.Objects(f.dm).New() as Country));
        }

        [Fact]
        public void FluidMaintenanceFinalVolumeAndTreatmentCost()
        {
            MudFixture f = new MudFixture();
            WellDraft draft = (f.Well.Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            draft.CalculationDate = new DateTime(2021, 5, 1);
            FluidMaintenance recipe = draft.DesignIntervals.New().Childs("DesignInterval_CostP50").First.Childs("CostOption_FluidMaintenance").New() as FluidMaintenance;
            recipe.sInitialVolume = 100;
            recipe.sInitialDensity = 1200;
            recipe.sDesiredDensity = 1300;
            Product barite = f.NewProduct("Barite", 4.2, DMConstants.pg_WeightingAgent);
            recipe.WeightingMaterial.ProductLink.Object = barite;
            recipe.WeightingMaterial.PackageLink.Object = f.NewPackage(barite, 1000, DMConstants.m_Mass, 101000, 200);
            ProductVolume water = recipe.DilutionProducts.New() as ProductVolume;
            water.ProductLink.Object = f.Water;
            water.PackageLink.Object = f.WaterM3;
            water.sVolume = 10;
            ProductConcentration pac = recipe.TreatmentProducts.New() as ProductConcentration;
            pac.ProductLink.Object = f.Polymer;
            pac.PackageLink.Object = f.Sack;
            pac.SetValue("Concentration", 2.0, true);

            // (100 + 10 - 100 * 1200/4200 - 10 * 1000/4200) / (1 - 2/1500 - 1300/4200 + 2/4200)
            Assert.Equal((110 - 130000 / 4200.0) / (1 - 2 / 1500.0 - 1298 / 4200.0), recipe.sFinalVolume.Value, 6);
            // 2 kg/m3 in the 100 m3 treated: 8 sacks at 40
            Assert.Equal(320, recipe.GetDouble("TreatmentCost", true));
            // The 10 m3 of dilution water costs 20.
            Assert.Equal(20, recipe.GetDouble("DelutionCost", true));
        }
    }
}
