using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using DATAMODEL;
using DATAMODEL.CUSTOM_MODEL;
using Xunit;

namespace DalviDor.Tests
{
    /// <summary>
    /// Each test runs on a fresh database file made from db_dalviDor.sql in its own folder, which
    /// the connection string reaches as |DataDirectory|.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DalviDorTests", Guid.NewGuid().ToString("N"));
        private readonly db_dalviDorEntities db;

        public DatabaseTests()
        {
            Directory.CreateDirectory(dir);
            // DataDirectory must be set before the context is made, so that its connection string
            // resolves into this folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            db = new db_dalviDorEntities();
            // The schema script is run on every fresh database. It is read from the test output
            // folder.
            db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db_dalviDor.sql")));
        }

        public void Dispose()
        {
            // The context is disposed first, so its connection is closed before the folder is
            // deleted.
            db.Dispose();
            Directory.Delete(dir, true);
        }

        [DatabaseFact]
        public void VendorWithBranchAndBankRecordIsSavedAndReadBackThroughNavigation()
        {
            // The whole graph is saved in one SaveChanges. Parents are inserted before children
            // and generated keys are filled into the foreign keys.
            VENDOR_BRANCH branch = new VENDOR_BRANCH { VBNAME = "Main", RATE_FEMAN = 1250.5, ROUTE = new ROUTE { NAME = "North" } };
            branch.BANK_RECORDS.Add(new BANK_RECORDS { CHEQUE_NO = "000123", AMOUNT = 5000.75m, BANKS_NAME = new BANKS_NAME { BANK_NAME = "HBL" } });
            VENDOR vendor = new VENDOR { CNIC = "35202-1234567-1", IS_ACTIVE = true };
            vendor.VENDOR_BRANCH.Add(branch);
            db.VENDORs.Add(vendor);
            db.SaveChanges();

            // A second context reads from the database rather than the first context's tracked
            // objects.
            using (db_dalviDorEntities again = new db_dalviDorEntities())
            {
                VENDOR_BRANCH b = again.VENDORs.Single().VENDOR_BRANCH.Single();
                BANK_RECORDS r = b.BANK_RECORDS.Single();
                // r.V_BRANCH_ID must equal the key generated for the branch.
                Assert.Equal(new object[] { "35202-1234567-1", "Main", 1250.5, "North", "000123", 5000.75m, "HBL", b.VENDOR_BRANCH_ID },
                    new object[] { b.VENDOR.CNIC, b.VBNAME, b.RATE_FEMAN, b.ROUTE.NAME, r.CHEQUE_NO, r.AMOUNT, r.BANKS_NAME.BANK_NAME, r.V_BRANCH_ID });
            }
        }

        [DatabaseFact]
        public void RoutesJoinRouteEntriesIntoRouteHeaderRows()
        {
            ROUTE north = new ROUTE { NAME = "North" };
            // The "Idle" route has no entry, so the inner join must drop it and leave exactly one
            // row.
            db.ROUTES.Add(new ROUTE { NAME = "Idle" });
            db.ROUTE_ENTREES.Add(new ROUTE_ENTREES { ROUTE = north, ENTRY_DATE = new DateTime(2024, 3, 5), TOTAL_W = 900,
                DRIVER = new DRIVER { DR_NAME = "Aslam" }, VEHICLE = new VEHICLE { VEHICLE_NO = "LHR-1234" } });
            db.SaveChanges();

            // ROUTE_ID on entries is nullable, so the route key is cast to int? to give both join
            // keys the same type.
            List<RouteHeaderCM> rows = (from r in db.ROUTES
                                        join e in db.ROUTE_ENTREES on (int?)r.ROUTE_ID equals e.ROUTE_ID
                                        select new { r.NAME, e.DRIVER.DR_NAME, e.VEHICLE.VEHICLE_NO, e.ENTRY_DATE }).AsEnumerable()
                .Select(x => new RouteHeaderCM { RouteName = x.NAME, DriverName = x.DR_NAME, VehicleNo = x.VEHICLE_NO, Entry_Date = x.ENTRY_DATE.Value.ToString("yyyy-MM-dd") })
                .ToList();
            RouteHeaderCM row = Assert.Single(rows);
            Assert.Equal(new[] { "North", "Aslam", "LHR-1234", "2024-03-05" }, new[] { row.RouteName, row.DriverName, row.VehicleNo, row.Entry_Date });
        }

        [DatabaseFact]
        public void SaveOfAVendorLineForAMissingRouteEntryIsRefused()
        {
            // No route entry 999 exists, so the foreign key makes SaveChanges throw
            // DbUpdateException.
            db.VENDOR_ROUTE_ENTRY.Add(new VENDOR_ROUTE_ENTRY { R_ENTRY_ID = 999, SLIP_NO = 1, V_WEIGHT = 40 });
            Assert.Throws<DbUpdateException>(() => db.SaveChanges());
        }
    }
}
