using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.DepartmentClasses;
using Common.ExpensesClasses;
using DataModel;
using DataModel.Clear_Data_Classes;
using DataModel.Department_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Expense_Data_Classes;
using IRepository.DepartmentRepisotoryClasses;
using IRepository.ExpenseRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// Departments, expenses, the data reset and the generic save, through their presenters,
    /// dialogs and data classes on the local MariaDB.
    /// </summary>
    public class DataBackOfficeTests
    {
        /// <summary>
        /// Static, so it is shared by all the tests in the class. The suffix keeps their names
        /// clear of rows left by earlier runs.
        /// </summary>
        static readonly string Unique = Guid.NewGuid().ToString("N").Substring(0, 8);

        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Table and condition come from the test code as text. Only the values are passed as
        /// parameters.
        /// </summary>
        static int Count(string table, string where, object values) => Db.Scalar<int>("SELECT COUNT(*) FROM " + table + " WHERE " + where, values);

        class DepartmentForm : IRepisotoryDepartmentForm
        {
            public event EventHandler SaveDepartmentEvent;
            /// <summary>
            /// The presenter subscribes in its constructor, so Save reaches it straight away.
            /// </summary>
            public void Save() => SaveDepartmentEvent(this, EventArgs.Empty);
        }

        class DepartmentList : IRepisotoryDepartmentList
        {
            public event EventHandler AddDepartmentEvent;
            public event EventHandler EditDepartmentEvent;
            public event EventHandler DeleteDepartmentEvent;
            public void Delete() => DeleteDepartmentEvent(this, EventArgs.Empty);
        }

        [Fact]
        public async Task Departments_AreAddedChangedAndDeletedThroughThePresenter()
        {
            var department = new DepartmentClass { Department = "Bakery " + Unique, ShowInReport = true };
            var form = new DepartmentForm();
            var adding = new DepartmentDataEvents(form, department);
            form.Save();
            // The save runs in the background, so the test polls until the presenter marks it
            // done.
            Assert.True(Ui.WaitFor(() => adding.SendClose));

            var saved = (await new DepartmentData().GetAllDepartment()).Single(d => d.Department == department.Department);
            saved.Department += " (hot)";
            saved.AgeRes = true;
            var editForm = new DepartmentForm();
            var editing = new DepartmentDataEvents(editForm, saved);
            editForm.Save();
            Assert.True(Ui.WaitFor(() => editing.SendClose));
            // Matching on both ID and the new name shows that the edit updated the same row rather
            // than adding one.
            Assert.True(Db.Scalar<bool>("SELECT AgeRes FROM tblDepartment WHERE ID = @ID AND Department = @Department", saved));

            var list = new DepartmentList();
            new DepartmentDataEvents(list, saved);
            Screen.Run(() =>
            {
                using (Ui.DismissMessageBox())
                using (Ui.Answer<Form_YesNo>("btnYes"))
                {
                    // Delete asks Yes/No first. Answer presses Yes and the message box after it is
                    // dismissed.
                    list.Delete();
                    Assert.True(Ui.WaitFor(() => Count("tblDepartment", "ID = @ID", saved) == 0));
                }
            });
        }

        [Fact]
        public async Task InvalidEntities_AreRefusedBeforeSaving()
        {
            // Counted first, so empty-named rows left by other tests don't affect the result.
            int before = Count("tblDepartment", "IFNULL(Department, '') = ''", null);
            var form = new DepartmentForm();
            var department = new DepartmentDataEvents(form, new DepartmentClass { Department = "" });
            form.Save();
            var expenseForm = new ExpenseForm();
            var expense = new ExpenseDataEvent(expenseForm, new SetupExpense());
            using (Ui.DismissMessageBox())
            {
                expenseForm.Save();

                // A save that went ahead would be done by now.
                await Task.Delay(1000);
            }
            // Neither presenter may have marked a save done.
            Assert.False(department.SendClose || expense.SendPara);
            Assert.Equal(before, Count("tblDepartment", "IFNULL(Department, '') = ''", null));
        }

        class ExpenseForm : IRepisotorySetupExpenseFormEvent
        {
            public event EventHandler SaveExpense;
            public void Save() => SaveExpense(this, EventArgs.Empty);
        }

        class ExpenseList : IRepisotorySetupExpenseListEvent
        {
            public event EventHandler AddExpense;
            public event EventHandler EditExpense;
            public event EventHandler DeleteExpense;
            public void Delete() => DeleteExpense(this, EventArgs.Empty);
        }

        [Fact]
        public async Task ExpenseCategories_AreAddedRenamedAndDeleted()
        {
            var expense = new SetupExpense { ExpenseName = "Milk " + Unique };
            var form = new ExpenseForm();
            var adding = new ExpenseDataEvent(form, expense);
            using (Ui.DismissMessageBox())
            {
                form.Save();
                Assert.True(Ui.WaitFor(() => adding.SendPara));
            }

            var data = new ExpenseData();
            var saved = (await data.GetAll()).Single(e => e.ExpenseName == expense.ExpenseName);
            saved.ExpenseName = "Cream " + Unique;
            var renameForm = new ExpenseForm();
            var renaming = new ExpenseDataEvent(renameForm, saved);
            using (Ui.DismissMessageBox())
            {
                renameForm.Save();
                Assert.True(Ui.WaitFor(() => renaming.SendPara));
            }
            Assert.Contains(await data.GetAll(), e => e.ExpenseID == saved.ExpenseID && e.ExpenseName == saved.ExpenseName);

            var list = new ExpenseList();
            var deleting = new ExpenseDataEvent(list, saved);
            Screen.Run(() =>
            {
                using (Ui.DismissMessageBox())
                using (Ui.Answer<Form_YesNo>("btnYes"))
                {
                    list.Delete();
                    Assert.True(Ui.WaitFor(() => deleting.SendPara));
                }
            });
            Assert.DoesNotContain(await data.GetAll(), e => e.ExpenseID == saved.ExpenseID);
        }

        /// <summary>
        /// The expense keypad: Add pays a new amount out, Less takes the typed amount off the last
        /// one. The user's group may open the cash drawer, so no manager is asked.
        /// </summary>
        [Fact]
        public void ExpenseDialog_AddsAnAmountAndTakesOffWithLess()
        {
            int expenseID = Db.Insert("INSERT INTO tblExpense (ExpenseName) VALUES (@name)", new { name = "Window cleaner " + Unique });
            int groupID = Db.Insert("INSERT INTO tblUserGroup (GroupName) VALUES ('Till')");
            Db.Insert("INSERT INTO tblUserAccess (GroupID, OperationValue, Acess) VALUES (@groupID, 'CashDrawer', 1)", new { groupID });
            int userID = Db.Insert("INSERT INTO tblUsers (UserName, GroupID) VALUES ('Clerk', @groupID)", new { groupID });

            // The second pass uses Less: 12.50 - 5 = 7.50, read from the newest row for the
            // expense.
            foreach (var (button, typed, stored) in new[] { ("button10", "12.50", 12.5), ("button15", "5", 7.5) })
            {
                Screen.Run(() =>
                {
                    var form = new Form_UseExpense { _ExpenseID = expenseID, UserID = userID };
                    var loading = form.LoadAll();
                    Assert.True(Ui.WaitFor(() => loading.IsCompleted));
                    form.Show();
                    Field<TextBox>(form, "txtPrice").Text = typed;
                    Field<RichTextBox>(form, "txtReason").Text = "Paid out";
                    // Runs the validating handlers so the typed text is committed before the
                    // click.
                    form.ValidateChildren();
                    Field<Button>(form, button).PerformClick();
                    Assert.True(Ui.WaitFor(() => form.IsDisposed));
                });
                Assert.Equal(stored, Db.Scalar<double>("SELECT Amount FROM tblExpesneDetails WHERE ExpenseID = @expenseID ORDER BY ExpenseDetailID DESC LIMIT 1", new { expenseID }));
            }
            // Less changes the last row instead of adding one, so only one row carries this reason
            // and user.
            Assert.Equal(1, Count("tblExpesneDetails", "ExpenseID = @expenseID AND UserID = @userID AND Reason = 'Paid out'", new { expenseID, userID }));
        }

        [Fact]
        public async Task DataReset_ClearsSalesThenEverythingAndDuplicatesGo()
        {
            string barcode = "dup" + Unique;
            int first = Db.Insert("INSERT INTO tblProducts (Barcode, Description) VALUES (@barcode, 'First')", new { barcode });
            Db.Insert("INSERT INTO tblProducts (Barcode, Description) VALUES (@barcode, 'Again')", new { barcode });
            var reset = new ClearData();
            await reset.RemoveDuplicate();
            // Of two products with the same barcode, the one added first is kept.
            Assert.Equal(first, Db.Scalar<int>("SELECT ProductID FROM tblProducts WHERE Barcode = @barcode", new { barcode }));

            int customerID = Db.Customer();
            Db.Insert("INSERT INTO tblOrder (CustomerID) VALUES (@customerID)", new { customerID });
            int logs = Count("tblClearDataLogs", "1 = 1", null);
            await reset.ClearDataa();
            Assert.Equal(0, Count("tblOrder", "1 = 1", null));
            // The sales reset empties orders but keeps customers, and logs one row each time.
            Assert.Equal(1, Count("tblCustomer", "CustomerID = @customerID", new { customerID }));
            Assert.Equal(logs + 1, Count("tblClearDataLogs", "1 = 1", null));

            // The keys carry on after the reset, so other tests' rows left in tables the reset
            // keeps never meet a new row under an old key.
            string keys = Db.Scalar<string>("SET SESSION group_concat_max_len = 100000; SELECT GROUP_CONCAT(CONCAT('ALTER TABLE ', TABLE_NAME, ' AUTO_INCREMENT = ', AUTO_INCREMENT) SEPARATOR '; ') " +
                "FROM information_schema.tables WHERE TABLE_SCHEMA = DATABASE() AND AUTO_INCREMENT IS NOT NULL");
            try
            {
                await reset.EmptyScript();
                Assert.Equal(0, Count("tblProducts", "1 = 1", null) + Count("tblCustomer", "1 = 1", null) + Count("tblSupplier", "1 = 1", null));
            }
            finally
            {
                // Runs in the finally so the saved keys are put back even when the assert fails.
                Db.Scalar<int>(keys);
            }
        }

        [Fact]
        public async Task SaveData_RunsTheNamedProcedureWithItsParameters()
        {
            string name = "Deli " + Unique;
            // The anonymous object's property names are passed to the procedure as its parameters.
            await GlobalModels.SaveData("sp_Department", new { Mode = 1, Dep = name, ShowInReport = false, AgeRes = true });
            Assert.Equal(1, Count("tblDepartment", "Department = @name AND ShowInReport = 0 AND AgeRes = 1", new { name }));
        }
    }
}
