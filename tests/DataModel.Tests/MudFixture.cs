using System;
using System.IO;
using Kernel.Data;

namespace DataModel.Tests
{
    /// <summary>
    /// The data the mud job tests share: a land rig (RKB 10 m, 30 m conductor) with three pits and two
    /// triplex pumps, a well with a water-base 8.5 in interval drilled by one bit run from 100 to 1000 m
    /// (surveys vertical to 500 m, then building to 30 deg at 1000 m), a contract pricing mud, water and PAC,
    /// and the first daily report (1 May 2021) on that interval.
    /// </summary>
    class MudFixture
    {
        /// <summary>
        /// Each fixture owns its manager, so tests sharing the fixture's code never share objects.
        /// </summary>
        public readonly DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));
        public Well Well;
        public AWD AWD;
        public Rig Rig;
        public WellSection Section;
        public HoleSize Hole;
        public ActualInterval Interval;
        public RigActivity Run;
        public MudReport Report1;
        public Contract Contract;
        public Product Mud, Water, Polymer;
        public ProductPackage MudM3, WaterM3, Sack;

        public T New<T>(string aList) where T : DMObject { return dm.GetObjects(aList).New() as T; }

        /// <summary>
        /// Some owners already hold a child when created. Taking the first one avoids a second row;
        /// a child is made only when there is none.
        /// </summary>
        public static DMObject One(DMObject aOwner, string aChilds) { return aOwner.Childs(aChilds).First ?? aOwner.Childs(aChilds).New(); }

        public static Pipe NewPipe(DataManager aDM, long aPipeType, double aODm, double aIDm)
        {
            Pipe pipe = aDM.GetObjects("DM_Pipes").New() as Pipe;
            pipe.GetLink("Pipe_PipeType").Object = aDM.GetObjects("DM_PipeTypes").GetObject(aPipeType);
            // OD and ID are in base units: 127 x 108.6 is 5 in drill pipe.
            pipe.SetValue("ODm", aODm, true);
            pipe.SetValue("IDm", aIDm, true);
            return pipe;
        }

        public Product NewProduct(string aName, double aSG, long aGroup)
        {
            Product product = New<Product>("DM_Products");
            product.SetValue("Name", aName);
            product.SetValue("SpecificGravity", aSG, true);
            product.GetLink("Product_ProductsGroup").Object = dm.GetObjects("DM_ProductsGroups").GetObject(aGroup);
            return product;
        }

        /// <summary>
        /// A package of aQuantity units (aUnit of measure aMeasure) with a contract price from 2020 when
        /// aPrice is given.
        /// </summary>
        public ProductPackage NewPackage(Product aProduct, double aQuantity, long aMeasure, long aUnit, double? aPrice)
        {
            ProductPackage package = aProduct.Packages.New() as ProductPackage;
            package.ProductQuantity = aQuantity;
            package.QuantityMU = dm.GetObjects("Measures").GetObject(aMeasure).Childs("Measure_MeasureUnits").GetObject(aUnit) as MeasureUnit;
            // Without a price the package has no contract price row, and nothing bought in it gets
            // a cost.
            if (aPrice.HasValue)
            {
                ProductPrice price = Contract.ProductPrices.New() as ProductPrice;
                price.Product = aProduct;
                price.ProductPackage = package;
                TDPrice onDate = price.TDPrices.New() as TDPrice;
                // The start date lies before every report, so the price applies to all of them.
                onDate.SetValue("StartDate", new DateTime(2020, 1, 1));
                onDate.SetValue("Price", aPrice.Value, true);
            }
            return package;
        }

        public MudFixture()
        {
            // The contract must exist before any NewPackage call, since priced packages add rows
            // to it.
            Contract = New<Organization>("DM_Organizations").Contracts.New() as Contract;
            Well = Well.Objects(dm).New() as Well;
            Well.Contract = Contract;
            AWD = Well.Childs("Well_AWD").New() as AWD;

            RigType rigType = New<RigType>("DM_RigTypes");
            rigType.RigFirstSectionType = dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Conductor) as RigFirstSectionType;
            Rig = AWD.Childs("AWD_Rig").New() as Rig;
            Rig.Name = "Rig 7";
            Rig.RigType = rigType;
            Rig.sRKB = 10;
            RigFirstSection conductor = Rig.Childs("Rig_RigFirstSection").New() as RigFirstSection;
            conductor.Pipe = NewPipe(dm, DMConstants.pipetype_id_Casing, 508, 485);
            conductor.SetValue("Length", 30.0, true);

            RSE rse = One(Rig, "Rig_RSE") as RSE;
            // Four surface parts of 10 m x 76.2 mm each hold pi / 4 * 0.0762^2 * 10 = 0.0456 m3,
            // 0.1824 m3 together.
            foreach (string part in new[] { "StandPipe", "Hose", "Swivel", "Kelly" })
            {
                rse.SetValue(part + "Length", 10.0, true);
                rse.SetValue(part + "ID", 76.2, true);
            }
            // Three pits of 40 m3 each, 120 m3 in all. PitActions takes the first two by index.
            for (int i = 1; i <= 3; i++)
            {
                Pit pit = Rig.Pits.New() as Pit;
                pit.Name = "Pit " + i;
                pit.sCapacity = 40;
            }
            PumpModel model = PumpModel.New(dm);
            model.SetValue("Name", "Triplex 6x12");
            model.SetValue("StrokeLength", 30.48, true);
            model.GetLink("PumpModel_PumpType").Object = dm.GetObjects("DM_PumpTypes").GetObject(DMConstants.pt_Triplex);
            model.GetLink("PumpModel_PumpAction").Object = dm.GetObjects("DM_PumpActions").GetObject(DMConstants.pa_Single);
            // Both pumps share the one model.
            for (int i = 1; i <= 2; i++)
                (Rig.Pumps.New() as Pump).PumpModel = model;

            Section = AWD.WellSections.New() as WellSection;
            Section.Name = "Main";
            // Each row is MD, inclination and azimuth: vertical to 500 m, 30 deg east at 1000 m.
            // The 1200 m station holds 30 deg, so depths past 1000 m stay on the tangent.
            foreach (double[] s in new[] { new[] { 0.0, 0, 0 }, new[] { 500.0, 0, 0 }, new[] { 1000.0, 30, 90 }, new[] { 1200.0, 30, 90 } })
            {
                Deviation d = Section.Deviations.New() as Deviation;
                d.sMD = s[0]; d.sAngle = s[1]; d.sAzimuth = s[2];
            }
            Hole = New<HoleSize>("DM_HoleSizes");
            Hole.SetValue("Diameter", 215.9, true);

            Interval = AWD.Intervals.New() as ActualInterval;
            Interval.WellSection = Section;
            Interval.HoleSize = Hole;
            Interval.FluidBase = dm.GetObjects("DM_FluidBaseTypes").GetObject(DMConstants.fbt_Water) as FluidBaseType;
            // The mud product is also the interval's fluid type, so receipts and returns of Mud
            // are the interval's own fluid.
            Interval.FluidType = Mud = NewProduct("KCl polymer", 1.1, DMConstants.pg_WaterBaseFluidTypes);
            MudM3 = NewPackage(Mud, 1, DMConstants.m_Volume, 232000, 100);
            Water = NewProduct("Drill water", 1, DMConstants.pg_BaseFluidsWater);
            // Water is priced at 2, but PitActions leaves it out of cost.
            WaterM3 = NewPackage(Water, 1, DMConstants.m_Volume, 232000, 2);
            Polymer = NewProduct("PAC", 1.5, DMConstants.pg_Viscosifiers);
            // PAC is a dry product, so its 25-unit sacks are counted by mass.
            Polymer.GetLink("Product_ProductType").Object = dm.GetObjects("DM_ProductTypes").GetObject(DMConstants.productType_Dry);
            Sack = NewPackage(Polymer, 25, DMConstants.m_Mass, 101000, 40);

            Run = RigActivity.NewBitRun(dm, AWD);
            Run.WellSection = Section;
            Run.StartDate = new DateTime(2021, 5, 1);
            Bit bit = One(Run.BitRun, "BitRun_Bit") as Bit;
            bit.GetLink("Bit_HoleSize").Object = Hole;
            BitSize bitSize = New<BitSize>("DM_BitSizes");
            bitSize.SetValue("Diameter", 215.9, true);
            bit.GetLink("Bit_BitSize").Object = bitSize;
            bit.SetValue("MDIn", 100.0, true);
            BitNozzle nozzle = bit.BitNozzles.New() as BitNozzle;
            // 12/32 in nozzles: 9.525 mm, so three give 3 * pi / 4 * 9.525^2 = 213.77 mm2 TFA.
            nozzle.Size = 12 * 25.4 / 32;
            nozzle.Quantity = 3;
            // One fetches the run's existing drill string if it has one, so the pipe section lands
            // on that string.
            PipesSection dp = (One(Run.BitRun, "BitRun_DrillString") as DrillString).PipeSections.New() as PipesSection;
            dp.GetLink("PipesSection_Pipe").Object = NewPipe(dm, DMConstants.pipetype_id_Drill_pipe, 127, 108.6);
            dp.SetValue("Length", 1000.0, true);

            Report1 = AWD.MudReports.New() as MudReport;
            // The first report closes at the end of the run's first day.
            Report1.EndDate = new DateTime(2021, 5, 1, 23, 59, 59);
            One(Report1, "MudReport_DataAtReportTime");
            Report1.DrillingInterval = Interval;
        }

        /// <summary>
        /// The report-time data of a report: hole and bit at aDepth in the bit run, two pumps at
        /// 152.4 mm liner, 95 % and 100 spm (the second a booster at 50 spm), a 1200 kg/m3 Bingham mud.
        /// </summary>
        public Checkpoint AtReportTime(MudReport aReport, double aDepth)
        {
            // The report-time checkpoint may already exist, and calling this twice reuses it
            // rather than adding a second.
            Checkpoint cp = One(aReport, "MudReport_DataAtReportTime") as Checkpoint;
            cp.sHoleDepth = aDepth;
            cp.sBitDepth = aDepth;
            // Each call adds two new pump modes, so a second call on the same report gives four.
            for (int i = 0; i < 2; i++)
            {
                PumpMode mode = cp.PumpsModes.New() as PumpMode;
                mode.Pump = Rig.Pumps[i] as Pump;
                mode.sLinerSize = 152.4;
                mode.sEffeciency = 95;
                // The first pump runs at 100 spm and the second, the booster, at 50 spm.
                mode.sRate = i == 0 ? 100 : 50;
                mode.SetValue("Booster", i == 1);
            }
            MudProperties mp = One(cp, "Checkpoint_MudProperties") as MudProperties;
            mp.MudWeight = 1200;
            mp.SetValue("Model", "Bingham plastic");
            MudRheology rh = One(mp, "MudProperties_MudRheology") as MudRheology;
            rh.SetValue("R600", 50.0, true);
            rh.SetValue("R300", 30.0, true);
            rh.SetValue("R200", 24.0, true);
            // R600 50 and R300 30 give PV 20 and YP 10 for the Bingham model.
            rh.SetValue("R100", 16.0, true);
            rh.SetValue("R6", 6.0, true);
            rh.SetValue("R3", 5.0, true);
            One(cp, "Checkpoint_WellConstruction");
            return cp;
        }

        public CustomActionDetail Act(MudReport aReport, byte aType)
        {
            MudAction action = aReport.MudOperations.New() as MudAction;
            // The action type decides which detail class Detail returns.
            action.ActionType = aType;
            return action.Detail;
        }

        /// <summary>
        /// A day of pit actions: 30 m3 of mud received into pit 1 at 100 a m3, 20 m3 of water and 8 sacks
        /// of PAC (40 a sack) mixed in pit 2, 10 m3 moved from pit 1 to the active system, pit 2 made
        /// active, 2 m3 lost on the shakers and 1 m3 by seepage, 4 m3 dumped and 5 m3 returned from pit 1.
        /// </summary>
        public void PitActions(MudReport aReport)
        {
            // Pit 1 ends with 30 - 10 - 4 + 5 = 21 m3 and pit 2 holds the 20 m3 mix.
            Pit pit1 = Rig.Pits[0] as Pit, pit2 = Rig.Pits[1] as Pit;
            CustomActionDetail receive = Act(aReport, 2);
            receive.GetLink("MAFluidReceive_MudType").Object = Mud;
            receive.GetLink("MAFluidReceive_MudPackage").Object = MudM3;
            receive.GetLink("MAFluidReceive_MudBase").Object = Water;
            // The 30 m3 of mud at 100 a unit counts to cost: 3000.
            receive.SetValue("AddToCost", true);
            PitVolume share = receive.Childs("MAFluidReceive_Destribution").New() as PitVolume;
            share.GetLink("PitVolume_Pit").Object = pit1;
            share.sVolume = 30;

            CustomActionDetail mix = Act(aReport, 0);
            mix.SetValue("PreparationType", (byte)2);
            mix.GetLink("MAFluidPreparation_Pit").Object = pit2;
            foreach (object[] c in new[] { new object[] { "MAFluidPreparation_Fluids", Water, WaterM3, 20.0 }, new object[] { "MAFluidPreparation_Products", Polymer, Sack, 8.0 } })
            {
                FPComponent component = mix.Childs((string)c[0]).New() as FPComponent;
                component.ProductLink.Object = (Product)c[1];
                component.PackageLink.Object = (ProductPackage)c[2];
                component.SetValue("Quantity", c[3], true);
                component.SetValue("AddToConc", true);
                // Water and PAC both count to concentration, but only PAC counts to cost: 8 sacks
                // * 40 = 320.
                component.SetValue("AddToCost", c[1] == Polymer);
            }

            CustomActionDetail transfer = Act(aReport, 3);
            transfer.GetLink("MAFluidTransfere_FromPit").Object = pit1;
            transfer.SetValue("Volume", 10.0, true);

            CustomActionDetail status = Act(aReport, 1);
            status.GetLink("MAPitStatusChange_Pit").Object = pit2;
            status.GetLink("MAPitStatusChange_NewStatus").Object = PitStatus.GetInstance(dm, PitStatus.Active);

            CustomActionDetail losses = Act(aReport, 4);
            losses.SetValue("Shakers", 2.0, true);
            // 2 m3 on the shakers and 1 m3 by seepage, 3 m3 lost in all.
            losses.SetValue("Seepage", 1.0, true);

            CustomActionDetail dump = Act(aReport, 5);
            dump.GetLink("MAFluidDump_Pit").Object = pit1;
            dump.SetValue("Volume", 4.0, true);

            CustomActionDetail back = Act(aReport, 7);
            back.GetLink("MAFluidReturn_Mud").Object = Mud;
            back.GetLink("MAFluidReturn_MudPackage").Object = MudM3;
            back.GetLink("MAFluidReturn_Pit").Object = pit1;
            back.SetValue("AddToCost", true);
            back.SetValue("Volume", 5.0, true);
        }

        /// <summary>
        /// The mud engineer's day rate of 250 on the contract, charged aDays on aReport.
        /// </summary>
        public void ChargeEngineer(MudReport aReport, double aDays)
        {
            // Charge 4000 is the seeded mud engineer charge.
            AdditionalCharge charge = dm.GetObjects("DM_AdditionalCharges").GetObject(4000) as AdditionalCharge;
            // The contract price is added only once, so charging several reports does not
            // duplicate it.
            if (Contract.ChargePrices.Count == 0)
            {
                ChargePrice price = Contract.ChargePrices.New() as ChargePrice;
                price.AdditionalCharge = charge;
                price.Price = 250;
            }
            AdditionalChargeAmount.Add(aReport.AdditionalCosts, charge, aDays);
        }

        public MudReport NextReport()
        {
            return AWD.MudReports.New() as MudReport;
        }
    }
}
