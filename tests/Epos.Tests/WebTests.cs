using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataModel;
using DataModel.DialogBoxes_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The postcode look-up and the billing calls against stand-ins on 127.0.0.1.
    /// </summary>
    public class WebTests
    {
        static string SettingPath(string name)
        {
            // One file per setting name. The test deletes it afterwards so the URL does not carry
            // into other tests.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + name;
        }

        /// <summary>
        /// Looks the postcode up on the UI thread as the till does, answering the door-number
        /// dialog with door; any other dialog (an error message) is closed and counted.
        /// </summary>
        private static string LookUp(string postcode, string door, out int doorAsked, out int others)
        {
            int asked = 0, other = 0;
            using (var geocode = new GeocodeStandIn())
            using (var answer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                try
                {
                    new ReadWriteData().Write(geocode.ServiceUrl, "GeocodeUrl");
                    answer.Tick += (s, e) =>
                    {
                        // Copied with ToList first because closing a form changes
                        // Application.OpenForms while it is being walked.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            if (f is Form_Qty qty)
                            {
                                asked++;
                                qty.Controls.Find("txtQty", true)[0].Text = door;
                                ((Button)qty.Controls.Find("btnOK", true)[0]).PerformClick();
                            }
                            else
                            {
                                // Every other dialog is closed so the look-up never waits on it,
                                // and the count lets a test assert that none appeared.
                                other++;
                                f.Close();
                            }
                        }
                    };
                    answer.Start();
                    // Kept if the task has not completed, so a hang shows up as a mismatch rather
                    // than blocking on Result.
                    string result = "(no answer)";
                    Screen.Run(() =>
                    {
                        Task<string> address = PostData.GetAddress(postcode, "test-key", null);
                        if (Ui.WaitFor(() => address.IsCompleted))
                            result = address.Result;
                    });
                    doorAsked = asked;
                    others = other;
                    return result;
                }
                finally
                {
                    File.Delete(SettingPath("GeocodeUrl"));
                }
            }
        }

        [Fact]
        public void Known_postcode_gives_door_number_and_address()
        {
            Assert.Equal("12 Park Row, Leeds LS1 1UR, UK", LookUp("LS1 1UR", "12", out int doorAsked, out int others));
            Assert.Equal(1, doorAsked);
            Assert.Equal(0, others);
        }

        [Fact]
        public void Unknown_postcode_gives_an_empty_address_without_asking_the_door()
        {
            // The look-up ends without any dialog, neither the door prompt nor an error message.
            Assert.Equal(string.Empty, LookUp("ZZ9 9ZZ", "12", out int doorAsked, out int others));
            Assert.Equal(0, doorAsked);
            Assert.Equal(0, others);
        }

        [Fact]
        public async Task Billing_push_with_the_key_is_kept_and_one_without_is_refused_with_the_services_answer()
        {
            // serverUrlBase is static, so it is put back in finally for other tests.
            string before = ServiceCall.serverUrlBase;
            using (var billing = new BillingStandIn())
            {
                try
                {
                    ServiceCall.serverUrlBase = billing.Url;
                    string reply = await ServiceCall.PushDataBilling("invoices", "{\"Total\":12.5}", HttpMethod.Post, billing.ApiKey);
                    Assert.Equal("{\"status\":\"unpaid\",\"amount_paid\":0}", reply);
                    Assert.Equal(new[] { "POST /invoices {\"Total\":12.5}" }, billing.Pushed);

                    // The message is the service's body as returned.
                    Exception refused = await Assert.ThrowsAsync<Exception>(() => ServiceCall.PushDataBillingNew("invoices", "{\"Total\":12.5}", HttpMethod.Post, billing.Url));
                    Assert.Equal("{\"message\":\"Unauthenticated.\"}", refused.Message);
                    // The refused call must not add to what was pushed.
                    Assert.Single(billing.Pushed);
                }
                finally
                {
                    ServiceCall.serverUrlBase = before;
                }
            }
        }
    }
}
