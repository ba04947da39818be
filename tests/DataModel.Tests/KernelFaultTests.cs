using System;
using System.IO;
using DataModel;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The object-store faults the mud jobs met when run as a caller runs them, each through the
    /// job that showed it: a rig, a well with its section and drilling interval, daily mud reports
    /// with checkpoints, rig activities, a design interval priced by the well's contract.
    /// </summary>
    public class KernelFaultTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own DataManager.
        /// </summary>
        private readonly DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));

        private AWD NewAWD()
        {
            RigType rigType = dm.GetObjects("DM_RigTypes").New() as RigType;
            rigType.RigFirstSectionType = dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Conductor) as RigFirstSectionType;
            AWD awd = Well.Objects(dm).New().Childs("Well_AWD").New() as AWD;
            Rig rig = awd.Childs("AWD_Rig").New() as Rig;
            rig.Name = "Rig 7";
            rig.RigType = rigType;
            // sRKB 10 becomes the lower bound of a checkpoint's hole depth, as in "between 10 and
            // 1200".
            rig.sRKB = 10;
            return awd;
        }

        /// <summary>
        /// A 311 mm water-base interval in the well's original section, and its first report
        /// drilled down to 1200 m.
        /// </summary>
        private MudReport NewFirstReport(AWD awd)
        {
            ActualInterval ai = awd.Intervals.New() as ActualInterval;
            ai.WellSection = awd.WellSections.First as WellSection;
            HoleSize hs = dm.GetObjects("DM_HoleSizes").New() as HoleSize;
            hs.SetValue("Diameter", 311.0, true);
            ai.HoleSize = hs;
            ai.FluidBase = dm.GetObjects("DM_FluidBaseTypes").GetObject(DMConstants.fbt_Water) as FluidBaseType;
            ai.FluidType = dm.GetObjects("DM_Products").First as Product;
            MudReport report = awd.MudReports.New() as MudReport;
            report.DrillingInterval = ai;
            // 1200 becomes the upper bound of a checkpoint's hole depth, and the next report
            // starts from it.
            report.DataAtReportTime.sHoleDepth = 1200;
            return report;
        }

        /// <summary>
        /// A design interval in a section of the draft of a well whose contract prices nothing.
        /// </summary>
        private DesignInterval NewDesignInterval()
        {
            Well well = Well.Objects(dm).New() as Well;
            well.Contract = (dm.GetObjects("DM_Organizations").New() as Organization).Contracts.New() as Contract;
            WellDraft draft = (well.Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            draft.CalculationDate = new DateTime(2021, 5, 1);
            DesignInterval interval = draft.DesignIntervals.New() as DesignInterval;
            // The interval needs a section so that P50 can be read on the section.
            interval.WellSection = draft.WellSections.New() as DesignWellSection;
            return interval;
        }

        [Fact]
        public void SecondDailyReportTakesTheFirstOnesIntervalAndDepth()
        {
            AWD awd = NewAWD();
            MudReport first = NewFirstReport(awd);
            first.OperatorReps = "J. Smith";

            // A new report takes its interval, representatives and hole depth from the previous
            // one, and ends one day later.
            MudReport second = awd.MudReports.New() as MudReport;
            Assert.Same(first.DrillingInterval, second.DrillingInterval);
            Assert.Equal("J. Smith", second.OperatorReps);
            Assert.Equal(1200, second.DataAtReportTime.sHoleDepth);
            Assert.Equal(first.EndDate.AddDays(1), second.EndDate);
            Assert.NotNull(second.DataAtReportTime.WellConstruction);
        }

        [Fact]
        public void CheckpointTakesAHoleDepthWithinTheReportsDepths()
        {
            MudReport report = NewFirstReport(NewAWD());
            Checkpoint checkpoint = report.Checkpoints.New() as Checkpoint;

            checkpoint.sHoleDepth = 1100;
            Assert.Equal(1100, checkpoint.sHoleDepth);
            Assert.Equal(string.Empty, checkpoint["HoleDepth"]);
            // An out-of-range depth is not refused on set. The error shows only through the
            // indexer.
            checkpoint.sHoleDepth = 1300;
            Assert.Equal("Hole depth should be between 10 and 1200", checkpoint["HoleDepth"]);
        }

        [Fact]
        public void CheckpointAndSurveyPointCopiedFromTheirPredecessorsCompleteTheCopy()
        {
            AWD awd = NewAWD();
            NewFirstReport(awd);
            MudReport second = awd.MudReports.New() as MudReport;

            Checkpoint checkpoint = second.Checkpoints.New() as Checkpoint;
            // A checkpoint in the next report starts at the previous depth, with a time before the
            // report's end.
            Assert.Equal(1200, checkpoint.sHoleDepth);
            Assert.True(checkpoint.Time < second.EndDate.TimeOfDay);

            DMObjectList survey = awd.WellSections.First.Childs("WellSection_Deviations");
            // Each new survey point starts from its predecessor: 10, then 50.
            Assert.Equal(10, (survey.New() as Deviation).sMD);
            Assert.Equal(50, (survey.New() as Deviation).sMD);
        }

        [Fact]
        public void PriceLinkTellsTheMissingPrice()
        {
            FluidAmount received = NewDesignInterval().CostP50.RecievedFluids.New() as FluidAmount;
            Product brine = dm.GetObjects("DM_Products").New() as Product;
            brine.SetValue("Name", "Brine");
            ProductPackage tank = brine.Packages.New() as ProductPackage;
            tank.ProductQuantity = 0.16;
            tank.QuantityMU = dm.GetObjects("Measures").GetObject(DMConstants.m_Volume).Childs("Measure_MeasureUnits").GetObject(232000) as MeasureUnit;
            received.ProductLink.Object = brine;
            received.PackageLink.Object = tank;

            // The contract prices nothing, so the link stays null and the indexer names the
            // product and package.
            Assert.Null(received.GetLink("FluidAmount_ProductPrice").Object);
            Assert.Equal("The price for product Brine package Unknown package (0.16 m3) not found", received["FluidAmount_ProductPrice"]);
        }

        [Fact]
        public void CheckpointRefusedByItsTimeRuleLeavesNothingBehind()
        {
            MudReport report = NewFirstReport(NewAWD());
            (report.Checkpoints.New() as Checkpoint).Time = new TimeSpan(23, 59, 58);

            // After 23:59:58 no later checkpoint time remains, so New throws and leaves the list
            // at one item.
            Assert.Throws<ObjectValueCustomException>(() => report.Checkpoints.New());
            Assert.Equal(1, report.Checkpoints.Count);
        }

        [Fact]
        public void UnpricedChargeShowsInTheSectionsP50ErrorText()
        {
            DesignInterval interval = NewDesignInterval();
            AdditionalChargeAmount.Add(interval.CostP50.AdditionalCosts, dm.GetObjects("DM_AdditionalCharges").GetObject(1000) as AdditionalCharge, 2);

            // An unpriced charge makes the section's P50 null, and the charge's own error ends the
            // P50 text.
            Assert.Null(interval.WellSection.GetDouble("P50", true));
            Assert.StartsWith("Impossible to correctly calculate P50 for", interval.WellSection["P50"]);
            Assert.EndsWith("The price of Additional Charge Amount 'Transport' is not defined", interval.WellSection["P50"]);
        }

        [Fact]
        public void PitVolumesFollowEachActionOfTheDay()
        {
            AWD awd = NewAWD();
            Pit rigPit = awd.Rig.Pits.New() as Pit;
            rigPit.Name = "Pit 1";
            rigPit.sCapacity = 40;
            MudReport report = NewFirstReport(awd);
            MudAction receive = report.MudOperations.New() as MudAction;
            receive.ActionType = 2;
            (receive.Detail as MAFluidReceive).MudBase = dm.GetObjects("DM_Products").First as Product;
            PitVolume received = (receive.Detail as MAFluidReceive).Destribution.New() as PitVolume;
            received.Pit = rigPit;
            received.sVolume = 30;
            MudAction dump = report.MudOperations.New() as MudAction;
            dump.ActionType = 5;
            (dump.Detail as MAFluidDump).Pit = rigPit;
            (dump.Detail as MAFluidDump).sVolume = 5;

            // 30 received minus 5 dumped leaves 25 in Pit 1.
            Assert.Equal(25, Pit.Find(report.CirculationSystem.Pits, "Pit 1").sVolume, 6);
        }

        [Fact]
        public void CheckpointDrillStringReachesTheHoleDepthInBothUnitSystems()
        {
            AWD awd = NewAWD();
            MudReport report = NewFirstReport(awd);
            report.DataAtReportTime.sHoleDepth = 1530;
            // A bit run with one unsized section and 800 m of drill pipe must still put the bit at
            // the 1530 m checkpoint depth.
            RigActivity run = RigActivity.NewBitRun(dm, awd);
            run.StartDate = DateTime.Today.AddDays(-2);
            run.BitRun.Childs("BitRun_Bit").New();
            DMObjectList sections = run.BitRun.Childs("BitRun_DrillString").New().Childs("DrillString_PipesSections");
            Pipe pipe = dm.GetObjects("DM_Pipes").New() as Pipe;
            (sections.New() as PipesSection).Pipe = pipe;
            PipesSection drillPipe = sections.New() as PipesSection;
            drillPipe.Pipe = pipe;
            drillPipe.sLength = 800;
            Checkpoint checkpoint = report.Checkpoints.New() as Checkpoint;
            checkpoint.sHoleDepth = 1530;
            checkpoint.sBitDepth = 1530;

            Assert.Equal(1530, checkpoint.WellConstruction.GetDouble("BitPosition", true).Value, 6);
            // The same 1530 is asserted after switching to unit system 2000.
            dm.UnitSystem = dm.GetUnitSystem(2000);
            Assert.Equal(1530, checkpoint.WellConstruction.GetDouble("BitPosition", true).Value, 6);
        }

        [Fact]
        public void ListRulesRefuseASecondOpenBitRunAndMoreThanADayOfWork()
        {
            AWD awd = NewAWD();
            RigActivity.NewBitRun(dm, awd);
            // A second bit run is refused while the first has no end date, and the list count
            // stays 1.
            ObjectListCustomException e = Assert.Throws<ObjectListCustomException>(() => RigActivity.NewBitRun(dm, awd));
            Assert.Equal("A new Rig Activity can be added only when the last one has an end date", e.Message);
            Assert.Equal(1, awd.RigActivities.Count);

            MudReport report = NewFirstReport(awd);
            (report.WorkDurations.New() as WorkDuration).Duration = TimeSpan.FromHours(20);
            Assert.Equal(string.Empty, report["MudReport_WorkDurations"]);
            (report.WorkDurations.New() as WorkDuration).Duration = TimeSpan.FromHours(6);
            // 20 h + 6 h = 26 h, over the 24 h limit.
            Assert.Equal("The total of the work durations must not exceed 24 hours", report["MudReport_WorkDurations"]);
        }

        [Fact]
        public void LinksOfferTheObjectsOfOwnedLists()
        {
            AWD awd = NewAWD();
            MudReport report = NewFirstReport(awd);
            RigActivity run = RigActivity.NewBitRun(dm, awd);

            // Link variants are only the objects of owned lists: the report's one interval and the
            // well's first section.
            Assert.Equal(new DMObject[] { report.DrillingInterval }, report.DrillingIntervalLink.GetVariants());
            Assert.Equal(new DMObject[] { awd.WellSections.First }, report.DrillingInterval.WellSectionLink.GetVariants());
            Assert.Equal(new DMObject[] { awd.WellSections.First }, run.GetLink("RigActivity_WellSection").GetVariants());

            Product brine = dm.GetObjects("DM_Products").New() as Product;
            ProductPackage tank = brine.Packages.New() as ProductPackage;
            ProductPrice price = NewDesignInterval().WellDraft.DWD.Well.Contract.ProductPrices.New() as ProductPrice;
            price.Product = brine;
            // Package variants are limited to the packages of the chosen product.
            Assert.Equal(new DMObject[] { tank }, price.GetLink("ProductPrice_ProductPackage").GetVariants());
        }

        [Fact]
        public void ProductBulletinIsUploadedAndUndone()
        {
            Product product = dm.GetObjects("DM_Products").First as Product;
            string path = Path.Combine(Path.GetTempPath(), "bulletin.pdf");
            File.WriteAllBytes(path, new byte[] { 37, 80, 68, 70 });
            // The modification count is taken before the upload, so UndoTo rolls back exactly that
            // change.
            int pos = dm.Modifications.Count;

            product.Bulletin.UploadFile(path);
            Assert.Equal("bulletin.pdf", product.Bulletin.FileName);
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, product.Bulletin.Data);
            dm.Modifications.UndoTo(pos);
            Assert.Null(product.Bulletin.FileName);
        }
    }
}
