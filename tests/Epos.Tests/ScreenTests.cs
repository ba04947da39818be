using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalsaRaFood.User_Controls;
using Common.CustomerClasses;
using Common.DepartmentClasses;
using Common.ExpensesClasses;
using Common.ProductCategoryClasses;
using Common.SupplierClasses;
using DataModel;
using DataModel.DialogBoxes_Classes;
using DataModel.Keyboard_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The point-of-sale screens under Xvfb, without a database unless a test says otherwise.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// The first button on the form (at any depth) with this caption.
        /// </summary>
        private static Button Key(Control form, string text)
        {
            foreach (Control c in form.Controls)
            {
                if (c is Button b && b.Text == text) { return b; }
                // The search goes into a child's controls before the next sibling, so a match
                // inside an earlier container wins over a later top-level button.
                Button inner = Key(c, text);
                if (inner != null) { return inner; }
            }
            return null;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // First throws when no control has this name, so a renamed control fails here instead
            // of handing back null.
            return (T)form.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Runs act on the next visible T once a modal loop is pumping messages.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a shown form counts. If none ever appears, the timer keeps polling every 50
                // ms.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) { return; }
                // Stopped and disposed before act runs, because act may open another modal loop
                // that keeps pumping ticks and would run act a second time.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        [Fact]
        public void Each_screen_opens_with_its_resources_and_closes()
        {
            var screens = new List<Func<Form>>
            {
                () => new Form_YesNo(), () => new Form_OK(), () => new Form_Qty(), () => new Form_Keyboard(), () => new Form_NoKeyboard(),
                () => new Form_AddDepartment { _Department = new DepartmentClass() },
                () => new Form_Category { _ProductCategory = new ProductCategory(), _ProductCategoryPos = new List<ProductCategoryPosition>() },
                () => new Form_AddExpense(), () => new Form_AddCustomer(), () => new Form_AddUser(), () => new Form_AddGroup(),
                () => new Form_AddVatType(), () => new frmSelectOffer(), () => new WaitFormCustom(), () => new Form_WaitFormBig(),
                () => new Form_AddSupplier { _Supplier = new SupplierClass() }, () => new Form_ImpExpOpt(), () => new Form_JobStatus(),
                () => new Form_UseExpense(), () => new Config_Price(),
            };
            foreach (Func<Form> open in screens)
            {
                Form form = open();
                form.Show();
                // Pumps the queued messages so the form's load-time work has run before the
                // checks.
                Application.DoEvents();
                Assert.True(form.Visible, form.Name);
                form.Close();
                // Close on a modeless form disposes it unless a closing handler cancels, so this
                // proves nothing held the screen open.
                Assert.True(form.IsDisposed, form.Name);
            }
        }

        [Fact]
        public void Wait_box_shows_on_its_own_thread_until_closed()
        {
            WaitFormFunc wait = new WaitFormFunc();
            wait.Show(null);
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<WaitFormCustom>().Any(f => f.Visible)));
            wait.Close();
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<WaitFormCustom>().Any()));

            // Closed straight after Show, before its thread has made the box: the box still goes.
            wait.Show(null);
            wait.Close();
            // Gives the box's thread time to create it late, so the check below would catch a box
            // that appeared after Close.
            System.Threading.Thread.Sleep(1000);
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<WaitFormCustom>().Any()));
        }

        [Fact]
        public void Expense_keypad_types_clears_and_less_takes_off_the_stored_amount()
        {
            using (Form_UseExpense form = new Form_UseExpense())
            {
                // After X the current Amount is 0, so the 50 that Less takes 20 from can only come
                // from _OldExpenseDetail: 50 − 20 = 30.
                form._OldExpenseDetail = new ExpenseDetails { ExpenseDetailID = 3, Amount = 50 };
                form._ExpenseDetail = new ExpenseDetails { ExpenseDetailID = 3, Amount = 50 };
                form.Show();
                TextBox price = Find<TextBox>(form, "txtPrice");

                foreach (string k in new[] { "1", "2", ".", "5" }) { Key(form, k).PerformClick(); }
                Assert.Equal("12.5", price.Text);
                Key(form, "X").PerformClick();
                Assert.Equal("", price.Text);
                Assert.Equal(0, form._ExpenseDetail.Amount);

                Key(form, "2").PerformClick();
                Key(form, "0").PerformClick();
                Key(form, "Less").PerformClick();
                Assert.Equal(30, form._ExpenseDetail.Amount);
            }
        }

        /// <summary>
        /// The digit keys type through SendKeys, which types nothing under Xvfb, so the amount is put
        /// in the box directly; OK then reads it in pence or in pounds as ActivePound says.
        /// </summary>
        [Theory]
        [InlineData(false, "Price", 2.5)]
        [InlineData(true, "Price", 250)]
        [InlineData(false, "Enter Weight", 250)]
        public void Price_keypad_reads_pence_or_pounds(bool pounds, string caption, double expected)
        {
            // Written before the form is built, so the setting is in place whenever the form reads
            // it.
            new ReadWriteData().Write(pounds, "ActivePound");
            Config_Price form = new Config_Price();
            // The caption picks the mode: "250" reads as 2.5 for "Price" with ActivePound off, but
            // as 250 for "Enter Weight".
            form.label1.Text = caption;
            form.Show();
            Find<TextBox>(form, "txtPrice").Text = "250";
            // Wrapped so a message box raised by OK cannot block the click.
            using (Ui.DismissMessageBox())
                Find<Button>(form, "button10").PerformClick();

            Assert.True(form.Sendpara);
            Assert.Equal(expected, form.Amt, 6);
            Assert.True(form.IsDisposed);
        }

        [Theory]
        [InlineData("Upload", true, "2")]
        [InlineData("Export", true, "1")]
        [InlineData(null, false, "")]
        public void Import_export_choice_is_read_back(string choice, bool send, string type)
        {
            Form_ImpExpOpt form = new Form_ImpExpOpt();
            // Set up before ShowDialog because ShowDialog blocks until the form closes. The click
            // then runs inside its loop, and button1 leaves Send false and Type empty.
            WhenShown<Form_ImpExpOpt>(f => (choice == null ? Find<Button>(f, "button1") : Key(f, choice)).PerformClick());
            form.ShowDialog();

            Assert.Equal(send, form.Send);
            Assert.Equal(type, form.Type);
        }

        [Theory]
        [InlineData("Yes", true)]
        [InlineData("No", false)]
        public void Yes_no_answer_is_read_back(string answer, bool expected)
        {
            // A form shown with ShowDialog is not disposed when it closes, hence the using.
            using (Form_YesNo form = new Form_YesNo())
            {
                form.lblMessage = "Are you sure, you want to Delete?";
                WhenShown<Form_YesNo>(f => Key(f, answer).PerformClick());
                form.ShowDialog();

                Assert.Equal(expected, form.YesNO);
            }
        }

        [Fact]
        public void Keyboard_types_into_the_supplier_box_it_was_opened_from()
        {
            // The keyboard only opens with this on. It is turned back off in finally so a failed
            // assert does not leave it on for later tests.
            new ReadWriteData().Write(true, "ActiveKeyboard");
            try
            {
                using (Form_AddSupplier form = new Form_AddSupplier { _Supplier = new SupplierClass() })
                {
                    form.Show();
                    TextBox code = Find<TextBox>(form, "txtSupCode");
                    WhenShown<Form_Keyboard>(kb =>
                    {
                        // a, B and space stay, while C is removed by Back: "aB ".
                        foreach (string k in new[] { "a", "Caps", "B", "Space", "C", "Back", "Enter" }) { Key(kb, k).PerformClick(); }
                    });
                    using (Ui.DismissMessageBox())
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(code, new object[] { EventArgs.Empty });

                    Assert.Equal("aB ", code.Text);
                }
            }
            finally
            {
                new ReadWriteData().Write(false, "ActiveKeyboard");
            }
        }

        /// <summary>
        /// On the local MariaDB: the name typed in the department dialog is what its presenter stores,
        /// and the dialog closes once it is stored.
        /// </summary>
        [Fact]
        public void Department_dialog_saves_what_is_typed_and_closes() => Screen.Run(() =>
        {
            DepartmentClass department = new DepartmentClass { ShowInReport = true };
            using (Form_AddDepartment form = new Form_AddDepartment { _Department = department })
            {
                form.Show();
                // The random 8-character suffix keeps reruns against the same database from
                // matching rows left by earlier runs.
                Find<TextBox>(form, "txtDepartment").Text = "Deli " + Guid.NewGuid().ToString("N").Substring(0, 8);
                Key(form, "Save").PerformClick();

                Assert.True(Ui.WaitFor(() => form.IsDisposed));
                Assert.True(form.SendClose);
            }
            // The parameter comes from the same department object the form was given, so a count
            // of 1 needs the typed name written into it and stored once.
            Assert.Equal(1, Db.Scalar<int>("SELECT COUNT(*) FROM tblDepartment WHERE Department = @Department", department));
        });

        [Fact]
        public void Number_pad_returns_the_typed_number()
        {
            // Queued before the call because the pad is shown modally inside it.
            WhenShown<Form_NoKeyboard>(pad =>
            {
                foreach (string k in new[] { "1", "2", ".", "5" }) { Key(pad, k).PerformClick(); }
                Key(pad, "OK").PerformClick();
            });
            Dictionary<bool, double> result;
            using (Ui.DismissMessageBox())
                result = KeyboardData.NumericKeyboardSizes("3", null);

            Assert.Equal(12.5, result[true]);
        }
    }
}
