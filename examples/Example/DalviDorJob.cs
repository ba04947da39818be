using System;
using System.IO;
using System.Linq;
using DATAMODEL;
using DATAMODEL.CUSTOM_MODEL;

namespace Example
{
    /// <summary>
    /// Transport ledger: makes a fresh SQLite database from db_dalviDor.sql, saves a vendor with a
    /// branch on a route and a day's route entry with its vendor line through db_dalviDorEntities,
    /// and prints the route header rows and the vendor's lines read back. Where the SQLite native
    /// part (shipped for x64 only) does not load, prints so.
    /// </summary>
    static class DalviDorJob
    {
        public static void Run()
        {
            // A new folder for each run, so the schema script starts from an empty folder.
            string dir = Path.Combine(Path.GetTempPath(), "DalviDorJob", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Set before the context is created, so a |DataDirectory| path in the connection
            // string resolves to the folder above.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            using (db_dalviDorEntities db = new db_dalviDorEntities())
            {
                try
                {
                    // The whole script is sent as one command. This is the first call that loads
                    // the SQLite provider, so a missing native library shows up here.
                    db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db_dalviDor.sql")));
                }
                catch (Exception ex) when (ex.GetBaseException() is DllNotFoundException)
                {
                    // Returns instead of throwing, so the jobs after this one in Main still run.
                    Console.WriteLine("DalviDor: the SQLite provider does not load on this machine (its native part ships for x64 only): {0}", ex.GetBaseException().Message);
                    return;
                }

                ROUTE route = new ROUTE { NAME = "North" };
                VENDOR_BRANCH branch = new VENDOR_BRANCH { VBNAME = "Main", ROUTE = route, RATE_FEMAN = 1250 };
                VENDOR vendor = new VENDOR { CNIC = "35202-1234567-1", IS_ACTIVE = true };
                vendor.VENDOR_BRANCH.Add(branch);
                // Shares the route instance with the branch, so one ROUTE row serves both.
                ROUTE_ENTREES entry = new ROUTE_ENTREES { ROUTE = route, ENTRY_DATE = new DateTime(2024, 3, 5), TOTAL_W = 900,
                    DRIVER = new DRIVER { DR_NAME = "Aslam" }, VEHICLE = new VEHICLE { VEHICLE_NO = "LHR-1234" } };
                entry.VENDOR_ROUTE_ENTRY.Add(new VENDOR_ROUTE_ENTRY { VENDOR_BRANCH = branch, SLIP_NO = 101, V_WEIGHT = 40, RATE = 1250 });
                // Adding the vendor also brings in its branch and route through the navigation
                // properties.
                db.VENDORs.Add(vendor);
                db.ROUTE_ENTREES.Add(entry);
                // The count covers every row written across the whole graph, not just the two
                // roots added.
                Console.WriteLine("DalviDor: saved {0} rows", db.SaveChanges());

                // ROUTE_ID is cast to int? because join keys must have the same type as the
                // nullable entry key. AsEnumerable moves the date formatting into memory. Value
                // assumes every joined entry has a date.
                var headers = (from r in db.ROUTES
                               join e in db.ROUTE_ENTREES on (int?)r.ROUTE_ID equals e.ROUTE_ID
                               select new { r.NAME, e.DRIVER.DR_NAME, e.VEHICLE.VEHICLE_NO, e.ENTRY_DATE }).AsEnumerable()
                    .Select(x => new RouteHeaderCM { RouteName = x.NAME, DriverName = x.DR_NAME, VehicleNo = x.VEHICLE_NO, Entry_Date = x.ENTRY_DATE.Value.ToString("yyyy-MM-dd") });
                foreach (RouteHeaderCM h in headers)
                    Console.WriteLine("DalviDor: route {0}, driver {1}, vehicle {2}, {3}", h.RouteName, h.DriverName, h.VehicleNo, h.Entry_Date);
                // Single throws unless exactly one vendor exists, which holds for the fresh
                // database.
                foreach (VENDOR_ROUTE_ENTRY line in db.VENDORs.Single().VENDOR_BRANCH.SelectMany(b => b.VENDOR_ROUTE_ENTRY))
                    Console.WriteLine("DalviDor: vendor {0}, branch {1}: slip {2}, {3} at {4}", line.VENDOR_BRANCH.VENDOR.CNIC, line.VENDOR_BRANCH.VBNAME, line.SLIP_NO, line.V_WEIGHT, line.RATE);
            }
        }
    }
}
