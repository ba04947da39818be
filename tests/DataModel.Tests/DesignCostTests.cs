using System;
using System.IO;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// A design interval's P50 is the cost of its P50 option: the material estimate priced by the well's contract.
    /// </summary>
    public class DesignCostTests
    {
        [Fact]
        public void ReceivedFluidIsPricedIntoTheIntervalP50()
        {
            DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));
            Contract contract = (dm.GetObjects("DM_Organizations").New() as Organization).Contracts.New() as Contract;
            Well well = Well.Objects(dm).New() as Well;
            well.Contract = contract;
            WellDraft draft = (well.Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            // The calculation date falls after the dated price's start, so that price applies.
            draft.CalculationDate = new DateTime(2021, 5, 1);
            DesignInterval interval = draft.DesignIntervals.New() as DesignInterval;

            Product brine = dm.GetObjects("DM_Products").New() as Product;
            ProductPackage tank = brine.Packages.New() as ProductPackage;
            tank.ProductQuantity = 0.16;
            tank.QuantityMU = dm.GetObjects("Measures").GetObject(DMConstants.m_Volume).Childs("Measure_MeasureUnits").GetObject(232000) as MeasureUnit;
            ProductPrice price = contract.ProductPrices.New() as ProductPrice;
            price.Product = brine;
            price.ProductPackage = tank;
            TDPrice onDate = price.TDPrices.New() as TDPrice;
            onDate.SetValue("StartDate", new DateTime(2020, 1, 1));
            onDate.SetValue("Price", 40.0, true);

            FluidAmount received = interval.CostP50.RecievedFluids.New() as FluidAmount;
            received.ProductLink.Object = brine;
            received.PackageLink.Object = tank;
            // 10 volume units / 0.16 per tank = 62.5 tanks, at 40 each = 2500.
            received.sVolume = 10;

            // Empty error text means P50 was computed without a fault.
            Assert.Equal(string.Empty, interval["P50"]);
            Assert.Equal(10 / 0.16 * 40, interval.GetDouble("P50", true).Value, 6);
        }
    }
}
