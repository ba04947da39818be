using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalsaRaFood.User_Controls;
using DataModel;
using DataModel.DialogBoxes_Classes;
using DataModel.SerialPort_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Printer_Name_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Xunit;

namespace Epos.Tests
{
    /// <summary>
    /// The scale and scanner on a pseudo-terminal stand-in, the registry and the printer list.
    /// </summary>
    public class DeviceTests
    {
        static string SettingPath(string name)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + name;
        }

        /// <summary>
        /// Shows the weight keypad on a fresh install (no baud rate saved) with a scale of this
        /// protocol on the port answering 0.512, runs check, then presses OK. Message boxes the form
        /// shows are closed.
        /// </summary>
        private static Config_Price WeighWith(string protocol, Action<Config_Price> check)
        {
            var store = new ReadWriteData();
            using (var scale = new SerialStandIn("scale", "0.512"))
            using (Timer closer = new Timer { Interval = 50 })
            {
                try
                {
                    File.Delete(SettingPath("BaudRate"));
                    store.Write(protocol, "WeightType");
                    store.Write(scale.Port, "WeightPole");
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is Config_Price) && f.Visible).ToList())
                            f.Close();
                    };
                    closer.Start();
                    Config_Price form = new Config_Price();
                    form.label1.Text = "Enter Weight";
                    form.Show();
                    check(form);
                    ((Button)form.Controls.Find("button10", true)[0]).PerformClick();
                    return form;
                }
                finally
                {
                    foreach (string name in new[] { "WeightType", "WeightPole", "BaudRate" })
                        File.Delete(SettingPath(name));
                }
            }
        }

        /// <summary>
        /// DataLogic is polled with "W" by the timer and its reply read after the first character;
        /// Dibal is asked "$" once and its reply shown as it comes. OK hands the weight over.
        /// </summary>
        [Theory]
        [InlineData("DataLogic")]
        [InlineData("Dibal")]
        public void Scale_weight_is_read_into_the_keypad(string protocol)
        {
            Config_Price form = WeighWith(protocol, f => Assert.True(SerialStandIn.RaiseDataReceived(() => f._port), "no reply on the scale port"));

            Assert.True(form.Sendpara);
            Assert.Equal(0.512, form.Amt, 6);
            Assert.False(form._port.IsOpen);
        }

        /// <summary>
        /// "Other" stops before Open under Mono 6.8, whose SerialPort.ReceivedBytesThreshold setter
        /// throws NotImplementedException (the form shows it). The rest of that protocol runs here
        /// on the port the form set up: ask "P\r\n" as each tick does, and the form's DoUpdate takes
        /// the number out of the reply.
        /// </summary>
        [Fact]
        public void Other_scale_reply_is_read_into_the_keypad()
        {
            Config_Price form = WeighWith("Other", f =>
            {
                Assert.Equal(4800, f._port.BaudRate);
                f._port.Open();
                f._port.Write("P\r\n");
                System.Threading.Thread.Sleep(300);
                f.inputData = f._port.ReadExisting();
                f.DoUpdate();
            });

            Assert.Equal(0.512, form.Amt, 6);
        }

        [Fact]
        public async Task Scanner_port_hands_each_barcode_to_the_handler()
        {
            var store = new ReadWriteData();
            using (var scanner = new SerialStandIn("scanner", "5012345678900"))
            {
                try
                {
                    string read = null;
                    store.Write(scanner.Port, "BarcodePort");
                    await SerialPortData.BarcodePort((s, e) => read = ((SerialPort)s).ReadExisting());

                    Assert.True(SerialStandIn.RaiseDataReceived(() => SerialPortData.BarcodePortt));
                    Assert.Equal("5012345678900", read?.Trim());

                    // "NA" (no scanner) leaves the open port as it is.
                    store.Write("NA", "BarcodePort");
                    SerialPort before = SerialPortData.BarcodePortt;
                    await SerialPortData.BarcodePort((s, e) => { });
                    Assert.Same(before, SerialPortData.BarcodePortt);
                    Assert.True(before.IsOpen);
                }
                finally
                {
                    SerialPortData.BarcodePortt?.Close();
                    File.Delete(SettingPath("BarcodePort"));
                }
            }
        }

        /// <summary>
        /// "Show on Display" on the add-product dialog: the name on the top line and the price on
        /// the bottom, each cut or padded to the display's 20 characters.
        /// </summary>
        [Fact]
        public void Pole_display_shows_the_name_over_the_price()
        {
            string shown = Path.GetTempFileName();
            try
            {
                using (var pole = new SerialStandIn("display", shown))
                using (var form = new Form_AddProduct())
                {
                    new ReadWriteData().Write(pole.Port, "PolePort");
                    form.Controls.Find("txtProductName", true)[0].Text = "Earl Grey Tea, loose leaf";
                    form.Controls.Find("txtRetail", true)[0].Text = "4.50";
                    typeof(Form_AddProduct).GetMethod("button10_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    for (int i = 0; i < 100 && new FileInfo(shown).Length < 41; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                }
                Assert.Equal("\x0C" + "Earl Grey Tea, loose" + "                4.50", File.ReadAllText(shown));
            }
            finally
            {
                File.Delete(SettingPath("PolePort"));
                File.Delete(shown);
            }
        }

        /// <summary>
        /// The value is the test's own (no trial value is written); it lives in Mono's file-backed registry.
        /// </summary>
        [Fact]
        public void Registry_value_is_written_and_read_back()
        {
            string name = "EposTest" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.Equal(string.Empty, TrialClass.ReadRegistryPropertyValue(name));
                TrialClass.WriteRegistryPropertyValue(name, "Veltaren");
                Assert.Equal("Veltaren", TrialClass.ReadRegistryPropertyValue(name));
            }
            finally
            {
                TrialClass.SettingsAppRoot.DeleteValue(name, false);
            }
        }

        /// <summary>
        /// Mono lists the CUPS queues; .ci/run adds one.
        /// </summary>
        [Fact]
        public async Task Printer_list_is_the_systems_print_queues()
        {
            Process lpstat = Process.Start(new ProcessStartInfo("lpstat", "-e") { UseShellExecute = false, RedirectStandardOutput = true });
            string[] queues = lpstat.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            lpstat.WaitForExit();

            Assert.NotEmpty(queues);
            Assert.Equal(queues, await new PrinterNameData().GetPrinters());
        }
    }
}
