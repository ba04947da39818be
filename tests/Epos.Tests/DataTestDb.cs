using System.Data;
using System;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;

namespace Epos.Tests
{
    /// <summary>
    /// The data tests' own rows in the local MariaDB (database NewRetailDer from src/Epos/Database):
    /// each test adds what it needs and reads back what the program wrote, through the program's
    /// connection string.
    /// </summary>
    static class Db
    {
        // The Epos assembly's own System.Data.SqlClient.SqlConnection (the MariaDB stand-in); this
        // project also sees System.Data's, so the name alone is ambiguous here.
        static IDbConnection Open() =>
            (DbConnection)Activator.CreateInstance(typeof(DataModel.SqlOperation).Assembly.GetType("System.Data.SqlClient.SqlConnection"), SqlCon.ReadCon());

        public static int Insert(string sql, object values = null)
        {
            using (IDbConnection db = Open())
                return db.ExecuteScalar<int>(sql + "; SELECT LAST_INSERT_ID();", values);
        }

        public static T Scalar<T>(string sql, object values = null)
        {
            using (IDbConnection db = Open())
                return db.ExecuteScalar<T>(sql, values);
        }

        public static int Product(double stockOnHand, params int[] batches)
        {
            int productID = Insert("INSERT INTO tblProducts (Description, Retail, StockOnHand) VALUES ('Test item', 2, @stockOnHand)", new { stockOnHand });
            foreach (int stock in batches)
                Insert("INSERT INTO tblStock (ProductID, Stock) VALUES (@productID, @stock)", new { productID, stock });
            return productID;
        }

        public static int[] Batches(int productID)
        {
            using (IDbConnection db = Open())
                return db.Query<int>("SELECT Stock FROM tblStock WHERE ProductID = @productID ORDER BY ID", new { productID }).ToArray();
        }

        public static int Customer(bool activePoints = false, double points = 0, double creditAmount = 0)
        {
            return Insert("INSERT INTO tblCustomer (Name, ActivePoints, Points, CreditAmount) VALUES ('Test customer', @activePoints, @points, @creditAmount)",
                new { activePoints, points, creditAmount });
        }

        /// <summary>
        /// The till settings the sale, refund and cancellation read.
        /// </summary>
        public static void Settings(bool activeStock)
        {
            var settings = new ReadWriteData();
            settings.ReadBool("ActiveStock");
            settings.Write(activeStock, "ActiveStock");
            settings.Write(100.0, "PoundInPoints");
            settings.Write(1.0, "PointInPound");
            settings.Write(1, "OrderNoStart");
        }
    }

    /// <summary>
    /// For presenters whose handlers are async void and open modal dialogs.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Waits for one of the program's async calls from a test that shows windows: the call runs
        /// on a pool thread, so it doesn't wait for this thread's window messages.
        /// </summary>
        public static T Wait<T>(Func<Task<T>> call) => Task.Run(call).GetAwaiter().GetResult();

        /// <summary>
        /// Waits (pumping messages) until the handler's work shows.
        /// </summary>
        public static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Clicks the button in the named field of the next TForm that opens.
        /// </summary>
        public static System.Windows.Forms.Timer Answer<TForm>(string button) where TForm : Form
        {
            return Answer(form => form is TForm, form => ((Button)typeof(TForm).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick());
        }

        /// <summary>
        /// Closes the next message box that opens.
        /// </summary>
        public static System.Windows.Forms.Timer DismissMessageBox()
        {
            return Answer(form => form.GetType().Name.Contains("MessageBox"), form => form.Close());
        }

        static System.Windows.Forms.Timer Answer(Func<Form, bool> which, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null)
                    return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
            return timer;
        }
    }
}
