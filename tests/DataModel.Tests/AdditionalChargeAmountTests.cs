using System;
using System.IO;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// A mud report's additional charge is priced by the charge prices of the well's contract.
    /// </summary>
    public class AdditionalChargeAmountTests
    {
        [Fact]
        public void CostComesFromTheWellContractAndFailsWithoutAPrice()
        {
            // The object model is loaded from DataModel.xml in the test output folder.
            DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));
            Contract contract = (dm.GetObjects("DM_Organizations").New() as Organization).Contracts.New() as Contract;
            AdditionalCharge charge = dm.GetObjects("DM_AdditionalCharges").GetObject(4000) as AdditionalCharge;
            ChargePrice price = contract.ChargePrices.New() as ChargePrice;
            price.AdditionalCharge = charge;
            price.Price = 250;
            Well well = Well.Objects(dm).New() as Well;
            well.Contract = contract;
            MudReport report = (well.Childs("Well_AWD").New() as AWD).MudReports.New() as MudReport;

            AdditionalChargeAmount.Add(report.AdditionalCosts, charge, 3);
            // Adding the same charge again adds to the existing row: 3 + 1 = 4 units at 250 gives
            // 1000.
            AdditionalChargeAmount amount = AdditionalChargeAmount.Add(report.AdditionalCosts, charge, 1);
            Assert.Equal(1, report.AdditionalCosts.Count);
            Assert.Equal(1000.0, amount.Cost);

            // Once the price is gone, Cost becomes null and the reason is read through the "Cost"
            // indexer.
            price.Delete();
            Assert.Null(amount.Cost);
            Assert.Equal("The price of Additional Charge Amount 'Mud engineer' is not defined", amount["Cost"]);
        }
    }
}
