using System;
using System.IO;
using DataModel;
using Kernel.Data;

namespace Example
{
    /// <summary>
    /// Mud data model: loads the model description, builds a rig with pits and a pump, runs the
    /// rig's geometry check and a bit's TFA calculation, then costs two daily reports charged by the
    /// well's contract, and prints the results.
    /// </summary>
    static class MudJob
    {
        public static void Run()
        {
            // The model description is read from beside the executable, and every object below is
            // created through this manager.
            DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));

            RigType rigType = dm.GetObjects("DM_RigTypes").New() as RigType;
            rigType.SetValue("Name", "Land rig");
            rigType.RigFirstSectionType = dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Conductor) as RigFirstSectionType;
            Pipe casing = dm.GetObjects("DM_Pipes").New() as Pipe;
            casing.SetValue("Name", "20in conductor");
            casing.GetLink("Pipe_PipeType").Object = dm.GetObjects("DM_PipeTypes").GetObject(DMConstants.pipetype_id_Casing);
            // 508 is the 20 in of the name in millimetres: 20 × 25.4 = 508.
            casing.SetValue("ODm", 508.0, true);
            casing.SetValue("IDm", 485.0, true);

            Well well = Well.Objects(dm).New() as Well;
            well.Contract = (dm.GetObjects("DM_Organizations").New() as Organization).Contracts.New() as Contract;
            AWD awd = well.Childs("Well_AWD").New() as AWD;
            Rig rig = awd.Childs("AWD_Rig").New() as Rig;
            rig.Name = "Rig 7";
            rig.RigType = rigType;
            rig.sRKB = 10;
            RigFirstSection conductor = rig.Childs("Rig_RigFirstSection").New() as RigFirstSection;
            conductor.Pipe = casing;
            conductor.SetValue("Length", 30.0, true);
            // Two pits of capacity 40 each, printed with the volume unit below.
            for (int i = 1; i <= 2; i++)
            {
                Pit pit = rig.Pits.New() as Pit;
                pit.SetValue("Name", "Pit " + i);
                pit.sCapacity = 40;
            }
            PumpModel model = PumpModel.New(dm);
            model.SetValue("Name", "Triplex 6x12");
            model.SetValue("StrokeLength", 30.48, true);
            (rig.Pumps.New() as Pump).PumpModel = model;

            Console.WriteLine("Mud: {0}, RKB {1} {2}, first section {3}", rig, rig.RKB, dm.GetMUAbreviation(DMConstants.domain_Depth_Length), conductor);
            foreach (Pit pit in rig.Pits)
                Console.WriteLine("Mud:   {0}: {1} {2}, status {3}", pit, pit.GetAsString("Capacity"), dm.GetMUAbreviation(DMConstants.domain_Volume), pit.GetAsString("Pit_PitStatus"));
            foreach (Pump pump in rig.Pumps)
                Console.WriteLine("Mud:   pump {0}", pump.Name);
            // With false, the check's result is printed directly.
            Console.WriteLine("Mud: geometry check: {0}", rig.CheckWellGeometryAttributes(false));
            // RKB is raised to 40 before the second check. That check runs with true inside a
            // catch for ObjectCustomException, and its message is printed.
            rig.sRKB = 40;
            try
            {
                rig.CheckWellGeometryAttributes(true);
            }
            catch (ObjectCustomException e)
            {
                Console.WriteLine("Mud: with RKB 40 m: {0}", e.Message);
            }

            RigActivity run = RigActivity.NewBitRun(dm, awd);
            run.StartDate = new DateTime(2021, 5, 1);
            Bit bit = run.BitRun.Childs("BitRun_Bit").New() as Bit;
            BitNozzle nozzle = bit.BitNozzles.New() as BitNozzle;
            // 12/32 in expressed in millimetres: 12 × 25.4 / 32 = 9.525. Three nozzles have that
            // size.
            nozzle.Size = 12 * 25.4 / 32;
            nozzle.Quantity = 3;
            Console.WriteLine("Mud: bit nozzles {0}, TFA {1} {2}", BitNozzle.GetStringRepresentation(bit.BitNozzles), bit.GetAsString("TFA"), dm.GetMUAbreviation(DMConstants.domain_TotalFlowArea));
            AdditionalCharge engineer = dm.GetObjects("DM_AdditionalCharges").GetObject(4000) as AdditionalCharge;
            // The price is set on the well's contract, not on a report. Both reports below charge
            // the same item, at quantities 1 and 2.
            ChargePrice dayRate = well.Contract.ChargePrices.New() as ChargePrice;
            dayRate.AdditionalCharge = engineer;
            dayRate.Price = 250;
            MudReport first = awd.MudReports.New() as MudReport;
            // Only the first report gets an end date, at the last second of the bit run's start
            // day.
            first.EndDate = new DateTime(2021, 5, 1, 23, 59, 59);
            AdditionalChargeAmount.Add(first.AdditionalCosts, engineer, 1);
            MudReport second = awd.MudReports.New() as MudReport;
            AdditionalChargeAmount.Add(second.AdditionalCosts, engineer, 2);
            foreach (MudReport report in awd.MudReports)
                Console.WriteLine("Mud: daily report {0} ending {1:yyyy-MM-dd HH:mm:ss}: cost {2}, cumulative {3}", report.Number, report.EndDate, report.TotalCost, report.CumTotalCost);

            // After the switch, the same bit and rig are printed again, with the abbreviations
            // looked up anew.
            dm.UnitSystem = dm.GetUnitSystem(2000);
            Console.WriteLine("Mud: in {0}: nozzles {1}, TFA {2} {3}, RKB {4} {5}", dm.UnitSystem, BitNozzle.GetStringRepresentation(bit.BitNozzles), bit.GetAsString("TFA"),
                dm.GetMUAbreviation(DMConstants.domain_TotalFlowArea), rig.GetAsString("RKB"), dm.GetMUAbreviation(DMConstants.domain_Depth_Length));
        }
    }
}
