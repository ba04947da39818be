using System;
using HISClinic.Common.DataModel;
using ValmeTec.Finance.MT.DataModel;

namespace Example
{
    /// <summary>
    /// Runs one job of each part in the build and prints what came back.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Jobs run in this order and nothing here catches, so an exception in one stops all those
        /// after it.
        /// </summary>
        static void Main()
        {
            ClinicUsers();
            FinanceStocks();
            AnalyserJob.Run();
            MudJob.Run();
            DalviDorJob.Run();
            PosJob.Run();
            EposSaleJob.Run();
        }

        static void ClinicUsers()
        {
            Users users = new Users();
            users.t_User.Addt_UserRow("E001", "Ann Lee", "D01", 2, "Surgery", "Doctor", "J1", "Ward", "Main");
            users.t_User.Addt_UserRow("E002", "Bo Chen", "D02", 3, "Pharmacy", "Nurse", "J2", "Desk", "Annex");
            // E002 was added just above, so the lookup finds a row. A code not in the table would
            // give null.
            Users.t_UserRow found = users.t_User.FindBysEmployeeCode("E002");
            Console.WriteLine("Clinic users: {0} rows; E002 is {1}, {2} in {3}", users.t_User.Count, found.sEmployeeName, found.sRoleName, found.sDeptName);
        }

        static void FinanceStocks()
        {
            StockData a = new StockData { Sym = "INFY", Cmp = "Infosys", Lp = 1500.5, Ch = 12, Chp = 0.8, V = 1000 };
            StockData b = new StockData { Sym = "INFY", Cmp = "Infosys", Lp = 1500.5, Ch = 12, Chp = 0.8, V = 1000 };
            // Both objects hold the same field values. The printed results come from StockData's
            // own == and Equals.
            Console.WriteLine("Finance: {0} == {1} by value: {2}; same object: {3}", a.Sym, b.Sym, a == b, a.Equals(b));
            // One price change on b is enough to compare them again.
            b.Lp = 1501;
            Console.WriteLine("Finance: after a price change, equal: {0}", a == b);
        }
    }
}
