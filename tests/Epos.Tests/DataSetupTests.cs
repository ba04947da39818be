using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Common.DatabaseClasses;
using Common.FloatClasses;
using Dapper;
using DataModel;
using DataModel.DB_Connection_Helper_Classes;
using DataModel.Float_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using IRepository;
using IRepository.DatabaseHelperRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The generic SQL runner, the connection set-up and the server errors the jobs rest on.
    /// </summary>
    public class DataSetupTests
    {
        [Fact]
        public void SqlOperation_RunsTextAndProceduresWithTheirParameters()
        {
            var sql = new SqlOperation();
            // A random OrderID keeps this run's row apart from rows that earlier runs left in
            // tblCashToManager, since the table is never cleared. The range is 100000 to 899999.
            int orderID = new Random().Next(100000, 900000);
            var cash = new ParametersClass { ManagerID = 3, OrderID = orderID, CashAmount = 12.5, TillName = "Till 1" };
            sql.ExecuteOperation<int>(OperationType.Insert,
                "INSERT INTO tblCashToManager (ManagerID, OrderID, CashAmount, Tillname) VALUES (@ManagerID, @OrderID, @CashAmount, @TillName)", cash);
            var read = sql.ExecuteOperation<ParametersClass>(OperationType.Select_Single,
                "SELECT ManagerID, OrderID, CashAmount, Tillname AS TillName FROM tblCashToManager WHERE OrderID = @OrderID", new ParametersClass { OrderID = orderID });
            Assert.Equal(12.5, Assert.Single(read).CashAmount);

            // A procedure's output parameter comes back in the list.
            var output = new DynamicParameters();
            // The output parameter is declared before the inputs are merged in. The same object is
            // passed both as the parameters and as the place @ID is read back from.
            output.Add("@ID", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Output);
            // id1 picks what sp_Floot does. With 1 it stores A as a float, so the text "20.00" is
            // read back as 20. With 5 it returns the float whose ID is given.
            output.AddDynamicParams(new { id1 = 1, A = "20.00", UserID = 1 });
            int floatID = Assert.Single(sql.ExecuteOperation<int>(OperationType.Store_Procedure, "sp_Floot", output, output, "@ID", true));
            // This is read straight from tblFloat, so the stored amount is checked without going
            // through SqlOperation.
            Assert.Equal(20, Db.Scalar<double>("SELECT FloatAmount FROM tblFloat WHERE ID = @floatID", new { floatID }));
            var rows = sql.ExecuteOperation<Common.FloatClasses.FloatClass>(OperationType.Store_Procedure, "sp_Floot", new DynamicParameters(new { id1 = 5, ID = floatID }));
            Assert.Equal(20, Assert.Single(rows).FloatAmount);
        }

        [Fact]
        public void ServerErrors_ReachTheCallerAsSqlException()
        {
            var sql = new SqlOperation();
            // ThrowsAny is used because the exact type is checked by name below.
            var missingTable = Assert.ThrowsAny<DbException>(() => sql.ExecuteOperation<int>(OperationType.Select, "SELECT * FROM tblNoSuchTable"));
            var unknownParameter = Assert.ThrowsAny<DbException>(() =>
                sql.ExecuteOperation<int>(OperationType.Store_Procedure, "sp_Floot", new DynamicParameters(new { id1 = 3, NoSuchParameter = 1 })));
            foreach (var error in new[] { missingTable, unknownParameter })
                Assert.Equal("System.Data.SqlClient.SqlException", error.GetType().FullName);
            Assert.Same(typeof(SqlOperation).Assembly, missingTable.GetType().Assembly);
        }

        class ConnectionView : IRepisotoryDatabaseHelper
        {
            public event EventHandler Test;
            public event EventHandler Save;
            public DatabaseClass dbClass { get; set; }
            /// <summary>
            /// There is no null check on purpose. A NullReferenceException here means DatabaseData
            /// never subscribed to Save.
            /// </summary>
            public void RaiseSave() => Save(this, EventArgs.Empty);
        }

        [Fact]
        public void ConnectionSetUp_SavesOnlyASettingThatConnects()
        {
            var settings = new ReadWriteData();
            settings.ReadDatabase("Connection");
            var good = new DatabaseClass { Server = "localhost", Database = "NewRetailDer", UserName = "sa", Password = "123" };

            var view = new ConnectionView();
            // Server "." with a wrong password must fail to connect, so nothing may be written
            // over the stored connection.
            new DatabaseData(view, new DatabaseClass { Server = ".", Database = "NewRetailDer", UserName = "sa", Password = "wrong" });
            // The save answers with a message box, which is closed so RaiseSave can return.
            using (Ui.DismissMessageBox())
                view.RaiseSave();
            Assert.NotEqual("wrong", settings.ReadDatabase("Connection").Password);

            var goodView = new ConnectionView();
            new DatabaseData(goodView, good);
            using (Ui.DismissMessageBox())
                goodView.RaiseSave();
            var saved = settings.ReadDatabase("Connection");
            // All four fields sit in one comparison, so a failure shows every field at once.
            Assert.Equal(new[] { "localhost", "NewRetailDer", "sa", "123" }, new[] { saved.Server, saved.Database, saved.UserName, saved.Password });
        }

        /// <summary>
        /// A new till has no settings folder yet: the first connection look-up, the connection
        /// set-up and a setting saved each make it, and the data jobs then run.
        /// </summary>
        [Fact]
        public async Task NewTill_MakesItsSettingsFolderAtTheFirstConnection()
        {
            // A Files folder already on the machine is moved aside to FilesKept. The test then
            // starts with no folder, and the real settings are put back afterwards.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files", kept = folder + "Kept";
            if (Directory.Exists(folder))
                Directory.Move(folder, kept);
            try
            {
                // With no folder, the look-up falls back to the server ".".
                Assert.Equal(".", new ReadWriteData().ReadDatabase("Connection").Server);

                // Directory.Delete throws DirectoryNotFoundException when the folder is absent, so
                // this also proves the look-up above made it.
                Directory.Delete(folder, true);
                var view = new ConnectionView();
                new DatabaseData(view, new DatabaseClass { Server = "localhost", Database = "NewRetailDer", UserName = "sa", Password = "123" });
                using (Ui.DismissMessageBox())
                    view.RaiseSave();
                // The server is the first line of the Connection file.
                Assert.Equal("localhost", File.ReadAllLines(folder + "\\Connection")[0]);
                // The data jobs must run on the setting that was just saved.
                Assert.True(await new FloatData().Insert(new FloatClass { UserID = 1, FloatAmount = 10 }) > 0);

                // The folder is removed again so that Write alone has to make it.
                Directory.Delete(folder, true);
                new ReadWriteData().Write("€", "Curr");
                Assert.Equal("€", new ReadWriteData().Read("Curr", "Curr"));
            }
            finally
            {
                // As it was: the settings of an earlier run back, or no folder.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                // FilesKept exists only if there was a folder before the test.
                if (Directory.Exists(kept))
                    Directory.Move(kept, folder);
            }
        }
    }
}
