using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.Cash_Drawer_Classes;
using Common.EmailClasses;
using Common.FloatClasses;
using Common.Jobs_Classes;
using Common.LayawayClasses;
using Common.OrderClasses;
using Common.Payment_Type_Classes;
using Common.Reason_Classes;
using Common.SecondScreenSettings;
using Common.ShopInfoClasses;
using Common.User_Classes;
using DataModel.Cash_Drawer_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Email_Data_Classes;
using DataModel.Float_Data_Classes;
using DataModel.Jobs_Data_Classes;
using DataModel.Layaway_Data_Classes;
using DataModel.Payment_Type_Data_Classes;
using DataModel.Reason_Data_Classes;
using DataModel.Second_Screen_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using DataModel.Shop_Info_Data_Classes;
using DataModel.User_Data_Classes;
using IRepository.EmailRepisotoryClasses;
using IRepository.SecondScreenRepisotoryClasses;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The till's own records, through their data classes and presenters on the local MariaDB.
    /// </summary>
    public class DataTillTests
    {
        /// <summary>
        /// Eight hex characters are drawn once per class. Rows from this run can then be told from
        /// rows other runs left in the shared database. Tests that need another value add a suffix.
        /// </summary>
        static readonly string Unique = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Qty 2 at 1.5 gives a Total of 3.
        /// </summary>
        static OrderDetail Line(string name) => new OrderDetail { ProductName = name, Qty = 2, Price = 1.5, Total = 3 };

        [Fact]
        public async Task Layaway_ParksListsReadsAndDeletes()
        {
            var data = new LayawayData();
            // The header matches its lines: two lines of 3 each give Items 2 and Value 6.
            int id = await data.Insert(new Layaway { UserID = 1, Items = 2, Value = 6, TableName = Unique }, new List<OrderDetail> { Line("Tea"), Line("Cake") });
            Assert.True(id > 0);
            Assert.Contains(await data.GetAllHoldOrders(), l => l.TableName == Unique);
            Assert.Equal(new[] { "Tea", "Cake" }, (await data.GetAllByID(id)).Select(l => l.ProductName).ToArray());

            await data.Delete(id);
            Assert.DoesNotContain(await data.GetAllHoldOrders(), l => l.TableName == Unique);
            // Deleting the layaway takes its lines with it.
            Assert.Empty(await data.GetAllByID(id));
        }

        [Fact]
        public async Task Layaway_WithALineTheServerRefuses_KeepsNothingAndSaysSo()
        {
            string table = Unique + "-refused";
            var bad = Line("Bad");
            // The server refuses a NaN price. Insert must then return 0 and keep neither the
            // header nor the good line before it.
            bad.Price = double.NaN;
            int id = await new LayawayData().Insert(new Layaway { TableName = table }, new List<OrderDetail> { Line("Good"), bad });
            Assert.Equal(0, id);
            Assert.DoesNotContain(await new LayawayData().GetAllHoldOrders(), l => l.TableName == table);
        }

        [Fact]
        public async Task Jobs_AreBookedListedChangedAndDeleted()
        {
            var data = new JobsData();
            // GetAll(barcode) below expects exactly one row, so the barcode must be one no job
            // uses yet.
            string barcode = (await data.GetAutoBarcode()).Barcode;
            // A fresh customer makes this job the only one GetAllbyCustomer can return.
            var job = new JobClass { CustomerID = Db.Customer(), Make = "Phone", Model = Unique, Fault = "Cracked screen", StatusID = 4, Barcode = barcode, InvoiceAmount = 60, Deposit = 10 };
            job.ID = await data.Insert(job);
            Assert.True(job.ID > 0);
            Assert.Equal(Unique, (await data.GetAll(job.ID)).Model);
            Assert.Equal(job.ID, Assert.Single(await data.GetAllbyCustomer(job.CustomerID)).ID);
            Assert.Equal(1, (await data.GetAll(barcode)).Rows.Count);
            Assert.Contains(await data.GetAll(), j => j.ID == job.ID);
            // Convert.ToInt32 accepts whatever numeric type the ID column comes back as.
            Assert.Contains((await data.GetAll(DateTime.Today, DateTime.Today)).Rows.Cast<System.Data.DataRow>(), r => Convert.ToInt32(r["ID"]) == job.ID);

            // The job is moved to a second fresh customer, so it must be the only job found for
            // that customer.
            job.CustomerID = Db.Customer();
            await data.Update(job);
            Assert.Equal(job.ID, Assert.Single(await data.GetAllbyCustomer(job.CustomerID)).ID);
            // Status 7 is the one the job status dialog returns for "Ready To Collect".
            await data.UpdateJobStatus(job, 7);
            Assert.Equal(7, (await data.GetAll(job.ID)).StatusID);
            // A hidden job drops out of the full list but can still be read by ID until it is
            // deleted.
            await data.UpdateVisible(job, false);
            Assert.DoesNotContain(await data.GetAll(), j => j.ID == job.ID);

            await data.Delete(job);
            Assert.Null(await data.GetAll(job.ID));
        }

        [Fact]
        public async Task Float_IsPutInAndReadBack()
        {
            var data = new FloatData();
            int id = await data.Insert(new FloatClass { UserID = 1, FloatAmount = 150.25 });
            Assert.True(id > 0);
            // Both look-ups return the newest float, which must be this one.
            Assert.Equal(150.25, (await data.GetAllFloat()).FloatAmount);
            Assert.Equal(150.25, (await data.GetAllFloatByDate()).FloatAmount);
            Assert.Equal(150.25, Assert.Single(await data.GetAllFloatRep(id)).FloatAmount);
        }

        /// <summary>
        /// One object serves both views. The cast chosen when building EmailEventData picks which
        /// presenter is made.
        /// </summary>
        class EmailViews : IRepisotoryEmailList, IRepisotoryAddEmail
        {
            public event EventHandler DeleteEmailEvent;
            public event EventHandler InsertEmail;
            public event EventHandler UpdateEmail;
            public void Insert() => InsertEmail(this, EventArgs.Empty);
            public void Update() => UpdateEmail(this, EventArgs.Empty);
            public void Delete() => DeleteEmailEvent(this, EventArgs.Empty);
        }

        [Fact]
        public void EmailAccounts_AreAddedChangedMadeDefaultAndDeleted()
        {
            var data = new EmailData();
            var views = new EmailViews();
            var email = new EmailClass { Server = "mail.test", SMTP = "smtp.test", Email = Unique + "@shop.test", Port = 587, SSL = true, DefaultEmail = true };
            // Built as the add view, the presenter handles Insert and Update for this email
            // object.
            new EmailEventData((IRepisotoryAddEmail)views, email);
            // Ui.Wait runs the async read to completion. The presenters do not hand back their
            // saves, so the checks poll with Ui.WaitFor.
            Func<EmailClass> stored = () => Ui.Wait(() => data.GetAllEmail()).SingleOrDefault(m => m.Email == email.Email);
            using (Ui.DismissMessageBox())
            {
                views.Insert();
                Assert.True(Ui.WaitFor(() => stored() != null));
                // DefaultEmail = true makes the new account the default one.
                Assert.Equal(email.Email, Ui.Wait(() => data.GetDefEmail()).Email);

                // The stored ID is copied back so Update changes this row rather than adding one.
                email.ID = stored().ID;
                email.Port = 465;
                views.Update();
                Assert.True(Ui.WaitFor(() => stored().Port == 465));

                // Built as the list view with the ID, the presenter deletes that account.
                new EmailEventData((IRepisotoryEmailList)views, email.ID);
                views.Delete();
                Assert.True(Ui.WaitFor(() => stored() == null));
            }
        }

        [Fact]
        public async Task PaymentTypes_AreAddedFilteredChangedAndDeleted()
        {
            var data = new PaymentTypeData();
            // ShowOnCustomerPayment is left false, so the type is listed for refunds and not for
            // customer payments.
            await data.Insert(new PaymentType { PayMethod = Unique, ShowOnRefund = true });
            var added = (await data.GetAll()).Single(p => p.PayMethod == Unique);
            Assert.Contains(await data.GetAllRef(), p => p.PayID == added.PayID);
            Assert.DoesNotContain(await data.GetAllOnCustomer(), p => p.PayID == added.PayID);

            added.ShowOnCustomerPayment = true;
            await data.Update(added);
            Assert.Contains(await data.GetAllOnCustomer(), p => p.PayID == added.PayID);
            Assert.True(Assert.Single(await data.GetAll(added.PayID)).ShowOnCustomerPayment);

            await data.Delete(added.PayID);
            Assert.Empty(await data.GetAll(added.PayID));
        }

        [Fact]
        public async Task Reasons_AreKeptByType()
        {
            var data = new ReasonData();
            // Type 2 is the type GetAllTypes names "Refund".
            await data.Insert(new ReasonClass { Reason = Unique, TypeID = 2, Discount = 5, DisType = 1 });
            var added = (await data.GetAll(2)).Single(r => r.Reason == Unique);
            Assert.Contains(await data.GetAllTypes(), t => t.TypeID == 2 && t.ReasonType == "Refund");

            added.Discount = 7.5;
            await data.Update(added);
            Assert.Equal(7.5, (await data.GetAllbyID(added.ID)).Discount);
            await data.Delete(added);
            Assert.Null(await data.GetAllbyID(added.ID));
        }

        class SlideView : IRepisotorySecondScreenList
        {
            public event EventHandler SaveSecondScreen;
            public void Save() => SaveSecondScreen(this, EventArgs.Empty);
        }

        [Fact]
        public void SecondScreenSlides_AreSavedOnlyWithAnImage()
        {
            var view = new SlideView();
            // Both presenters listen on one view, so a single Save reaches both.
            var noImage = new SecondScreenEventData(view, new SecondScreen { SlideText = Unique + "-none" });
            var slide = new SecondScreenEventData(view, new SecondScreen { SlideText = Unique, Imagee = new byte[] { 1, 2, 3 } });
            using (Ui.DismissMessageBox())
            {
                view.Save();
                Assert.True(Ui.WaitFor(() => slide.Send));
            }
            // The slide without an image is never sent and never stored.
            Assert.False(noImage.Send);

            var data = new SecondScreenData();
            var saved = Ui.Wait(() => data.GetAll()).Single(s => s.SlideText == Unique);
            // The image bytes must round-trip exactly.
            Assert.Equal(new byte[] { 1, 2, 3 }, Ui.Wait(() => data.GetAll(saved.ID)).Imagee);
            Assert.DoesNotContain(Ui.Wait(() => data.GetAll()), s => s.SlideText == Unique + "-none");
            Ui.Wait(() => data.Delete(saved));
            Assert.Null(Ui.Wait(() => data.GetAll(saved.ID)));
        }

        [Fact]
        public async Task ShopInformation_IsReplacedAndGivesTheComputerId()
        {
            string company = "Shop " + Unique;
            // Insert replaces the shop information, so the read-back must give this company.
            await new ShopInfoData().Insert(new ShopInfo { CompanyName = company, Tel = "0100", Postcode = "AB1 2CD" });
            Assert.Equal(company, new ShopInfoData().GetAllShopInfo().CompanyName);
            Assert.Equal("AB1 2CD", Assert.Single(new ShopInfoData().GetAllShopInfoRep()).Postcode);

            var settings = new ReadWriteData();
            // The text written is not what is read back. For ComputerIDD the stored value is the
            // computer ID made from the saved company name.
            settings.Write("stored", "ComputerIDD");
            Assert.Equal(LicenseApp.License.ComputerInfo.GetComputerId(company), settings.Read("ComputerIDD", "ComputerIDD"));
        }

        [Fact]
        public async Task Attendance_ClocksInAndOutAndPaysTheHours()
        {
            // Wage 12 is the hourly rate the pay check below multiplies by.
            int userID = Db.Insert("INSERT INTO tblUsers (UserName, Wage) VALUES (@name, 12)", new { name = Unique });
            var data = new UserAttData();
            // A fixed day far from real trading keeps other attendance out of the sums.
            var day = new DateTime(2030, 1, 7);
            await data.insertUserAtt(new UserAttendence { UserID = userID, UserIn = day.AddHours(9), Time = "09:00" });
            var open = await data.GetAllUserAttClock(userID);
            Assert.Equal(day.AddHours(9), open.UserIn);

            open.UserOut = day.AddHours(16).AddMinutes(30);
            open.Time = "16:30";
            await data.UpdateUserAtt(open);
            // After clocking out, the user has no open clock left.
            Assert.Null(await data.GetAllUserAttClock(userID));

            // 7.5 hours at 12.00.
            var wage = (await data.GetAllUserWage(day, day)).Single(w => w.UserID == userID);
            Assert.Equal(7.5, wage.Hours);
            // 9:00 to 16:30 is 7.5 hours, and 7.5 × 12 = 90.
            Assert.Equal(90, wage.Total);
            Assert.Equal(90, (await data.GetAllUserWageRep(day, day)).Single(w => w.UserID == userID).Total);
        }

        [Fact]
        public async Task CashDrawerOpenings_AreLogged()
        {
            var data = new CashDrawerHistoryData();
            await data.Insert(new CashDrawerHistoryClass { UserID = 1, Reason = Unique, OpenTime = "12:00", ZReport = "1" });
            Assert.Equal("12:00", (await data.GetAll()).Single(h => h.Reason == Unique).OpenTime);
        }

        [Fact]
        public void JobStatusDialog_ListsTheStatusesAndHandsBackTheOneClicked()
        {
            // The window context is kept so it can be put back before the buttons are used.
            var windowContext = System.Threading.SynchronizationContext.Current;
            using (var form = new Form_JobStatus())
            {
                // Not shown, so LoadAllStatus may finish on a pool thread while this one waits.
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                Assert.True(form.LoadAllStatus().Wait(10000));
                System.Threading.SynchronizationContext.SetSynchronizationContext(windowContext);
                // flowLayoutPanel1 is a private designer field read by name, so renaming it breaks
                // this test.
                var panel = (FlowLayoutPanel)typeof(Form_JobStatus).GetField("flowLayoutPanel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var buttons = panel.Controls.OfType<Button>().ToList();
                Assert.Contains(buttons, b => b.Text == "Completed");
                // PerformClick does nothing while a button cannot be selected, and it cannot be on
                // a form never shown. OnClick is called directly instead.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buttons.Single(b => b.Text == "Ready To Collect"), new object[] { EventArgs.Empty });
                Assert.True(form.Send);
                Assert.Equal(7, form.orderStatus.OrderStatusID);
            }
        }
    }
}
