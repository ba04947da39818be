/*
 * Checks the point-of-sale helpers with xUnit facts: the ReadWriteData settings store, the
 * computer id, CSV product import, object-to-text, list batching, list-to-DataTable, XML reading,
 * the on-screen keyboard and colour-text parsing. Settings facts take fresh random setting names
 * from NewSetting and delete those files in finally blocks, so they never see each other's values.
 * The keyboard fact drives a real form through a WinForms timer, and it writes the shared
 * ActiveKeyboard setting, which it sets back to false afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Common.ShopInfoClasses;
using DataModel;
using DataModel.Color_Picker_Data_Classes;
using DataModel.DialogBoxes_Classes;
using DataModel.Keyboard_Data_Classes;
using DataModel.Product_Data_Classes;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;
using Newtonsoft.Json;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Epos.Tests
{
    public class CoreTests
    {
        // The settings store keeps one file per setting under <CommonDocuments>\Files; each test
        // uses its own names and removes its files.
        static string SettingPath(string name)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files\\" + name;
        }

        static string NewSetting()
        {
            // The GUID in N format is 32 hex digits without hyphens, so each call gives a name no
            // other fact uses. Any file left under that name is removed so the setting starts out
            // missing.
            string name = "EposTest" + Guid.NewGuid().ToString("N");
            File.Delete(SettingPath(name));
            return name;
        }

        [Fact]
        public void SettingsAreWrittenAndReadBack()
        {
            var store = new ReadWriteData();
            string text = NewSetting(), flag = NewSetting(), number = NewSetting(), amount = NewSetting();
            try
            {
                // Reading the missing setting first makes the store create it with its default, so
                // the Write below has to replace the value in an existing file.
                store.Read(text, "Curr");
                store.Write("Veltaren Call", text);
                store.Write(true, flag);
                store.Write(42, number);
                store.Write(12.5, amount);

                Assert.Equal("Veltaren Call", store.Read(text, "Curr"));
                Assert.True(store.ReadBool(flag));
                Assert.Equal(42, store.ReadInt(number));
                Assert.Equal(12.5, store.ReadDouble(amount));
            }
            finally
            {
                foreach (string name in new[] { text, flag, number, amount })
                    File.Delete(SettingPath(name));
            }
        }

        [Fact]
        public void MissingSettingsGetTheirDefaultsAndKeepThem()
        {
            var store = new ReadWriteData();
            string curr = NewSetting(), inclusive = NewSetting(), keyboard = NewSetting(), baud = NewSetting(), db = NewSetting();
            try
            {
                // A missing Curr setting reads as the pound sign, and that value is also written
                // as the file's first line, so the default persists.
                Assert.Equal("£", store.Read(curr, "Curr"));
                Assert.Equal("£", File.ReadAllLines(SettingPath(curr))[0]);
                // Each reader has its own default for a missing setting: ReadBoolSet gives true,
                // ReadBol gives false and ReadInt gives 0.
                Assert.True(store.ReadBoolSet(inclusive));
                Assert.False(store.ReadBol(keyboard));
                Assert.Equal(0, store.ReadInt(baud));

                // ReadDatabase also fills a missing setting with fixed connection values: server
                // ".", Auth off and user sa.
                var database = store.ReadDatabase(db);
                Assert.Equal(".", database.Server);
                Assert.Equal("NewRetailDer", database.Database);
                Assert.False(database.Auth);
                Assert.Equal("sa", database.UserName);
            }
            finally
            {
                foreach (string name in new[] { curr, inclusive, keyboard, baud, db })
                    File.Delete(SettingPath(name));
            }
        }

        [Fact]
        public void BadSettingContentFallsBackOrThrowsByReader()
        {
            var store = new ReadWriteData();
            string name = NewSetting();
            try
            {
                // For text that is neither a number nor a boolean, ReadBol and ReadBoolSet fall
                // back to their own defaults and ReadInt falls back to 0, while ReadBool lets the
                // parse failure out as a FormatException.
                store.Write("yes", name);
                Assert.False(store.ReadBol(name));
                Assert.True(store.ReadBoolSet(name));
                Assert.Equal(0, store.ReadInt(name));
                Assert.Throws<FormatException>(() => store.ReadBool(name));
            }
            finally
            {
                File.Delete(SettingPath(name));
            }
        }

        [Fact]
        public void StoredComputerIdIsReadBackAndTheFingerprintFollowsTheCompany()
        {
            var store = new ReadWriteData();
            string name = NewSetting();
            try
            {
                // The same name gives the same id twice and a different name gives a different id.
                // The id has the form of five hyphen-separated groups of four upper-case hex
                // digits.
                string id = LicenseApp.License.ComputerInfo.GetComputerId("Veltaren Call");
                store.Write(id, name);

                Assert.Equal(id, store.Read(name, "ComputerID"));
                Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){4}$", id);
                Assert.Equal(id, LicenseApp.License.ComputerInfo.GetComputerId("Veltaren Call"));
                Assert.NotEqual(id, LicenseApp.License.ComputerInfo.GetComputerId("Other Shop"));
            }
            finally
            {
                File.Delete(SettingPath(name));
            }
        }

        [Fact]
        public void ImportFileRowsAreReadAfterTheHeader()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "Barcode,ProductName,Cost,Retail,Category,SKU,KgPrice",
                    "5012345678900,Tea 80 bags,1.10,2.49,Drinks,TEA80,0",
                    "5098765432109,Bananas,0.12,0.25,Fruit,BAN,1.20",
                });
                // ImpProducts returns a task, and Result waits for the rows. The header line is
                // skipped, fields stay as text such as "2.49", the Category column lands in
                // CategoryID, and SupplierID, absent from the file, stays null.
                var rows = new ImportProductData().ImpProducts(file).Result;

                Assert.Equal(2, rows.Count);
                Assert.Equal("5012345678900", rows[0].Barcode);
                Assert.Equal("Tea 80 bags", rows[0].ProductName);
                Assert.Equal("2.49", rows[0].Retail);
                Assert.Equal("Fruit", rows[1].CategoryID);
                Assert.Equal("1.20", rows[1].KgPrice);
                Assert.Null(rows[1].SupplierID);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ImportLineWithAQuotedCommaOrTooFewFieldsIsStillRead()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "Barcode,ProductName,Cost,Retail,Category,SKU,KgPrice",
                    "5012345678900,\"Tea, 80 bags\",1.10,2.49,Drinks,TEA80,0",
                    "",
                    "5098765432109,Bananas,0.12",
                });
                // A quoted field keeps its comma and loses its quotes, and the blank line adds no
                // row. The three-field line fills Barcode, ProductName and Cost, while later
                // fields such as KgPrice stay null.
                var rows = new ImportProductData().ImpProducts(file).Result;

                Assert.Equal(2, rows.Count);
                Assert.Equal(new[] { "Tea, 80 bags", "1.10", "Drinks" }, new[] { rows[0].ProductName, rows[0].Cost, rows[0].CategoryID });
                Assert.Equal("0.12", rows[1].Cost);
                Assert.Null(rows[1].KgPrice);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// JsonProperty renames Code to Post_Code, which ObjectToString prints with the underscore
        /// as a space.
        /// </summary>
        public class Address
        {
            [JsonProperty("Post_Code")]
            public string Code { get; set; }
            public string Town { get; set; }
            public string Note { get; set; }
        }

        public class Customer
        {
            public string First_Name { get; set; }
            public int Visits { get; set; }
            public Address Home { get; set; }
            public List<Address> Others { get; set; }
        }

        [Fact]
        public void ObjectTextUsesJsonNamesSkipsEmptyValuesAndFlattensChildren()
        {
            var customer = new Customer
            {
                First_Name = "Ann",
                Visits = 3,
                Home = new Address { Code = "AB1 2CD", Town = "", Note = null },
                Others = new List<Address> { new Address { Town = "Leeds" }, new Address { Town = "York" } },
            };

            // Each non-empty property gives one "Name: value" line ended by Environment.NewLine.
            // The empty Town and null Note of Home are skipped, and the properties of Home and of
            // each list item appear inline with no line for the parent.
            string text = GlobalModels.ObjectToString(customer);

            string nl = Environment.NewLine;
            Assert.Equal("First Name: Ann" + nl + "Visits: 3" + nl + "Post Code: AB1 2CD" + nl + "Town: Leeds" + nl + "Town: York" + nl, text);
            Assert.Equal(string.Empty, GlobalModels.ObjectToString(null));
        }

        [Fact]
        public void ListIsSplitIntoBatchesWithTheRemainderLast()
        {
            // With no size given, batches hold 1000 items: 2500 items give 1000, 1000 and the
            // remaining 500, in order, so the last batch starts at 2001.
            var batches = GlobalModels.SplitList(Enumerable.Range(1, 2500).ToList()).ToList();

            Assert.Equal(new[] { 1000, 1000, 500 }, batches.Select(b => b.Count));
            Assert.Equal(2001, batches[2][0]);
            // An empty list yields no batches at all, rather than one empty batch.
            Assert.Empty(GlobalModels.SplitList(new List<int>(), 10));
        }

        [Fact]
        public void ListBecomesTableWithOneColumnPerProperty()
        {
            var shops = new List<ShopInfo>
            {
                new ShopInfo { CompanyName = "Veltaren Call", Postcode = "AB1 2CD" },
                new ShopInfo { CompanyName = "Second Shop" },
            };

            // The table is named after the element type and has one column per property, and a
            // null property value becomes DBNull.Value.
            DataTable table = new ListtoDataTableConverter().ToDataTable(shops);

            Assert.Equal("ShopInfo", table.TableName);
            Assert.Contains("CompanyName", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("AB1 2CD", table.Rows[0]["Postcode"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Postcode"]);
        }

        [Fact]
        public void XmlIsReadIntoObjectsFromDocumentAndFile()
        {
            string xml = "<ShopInfo><CompanyName>Veltaren Call</CompanyName><Tel>0123</Tel></ShopInfo>";
            var document = new XmlDocument();
            document.LoadXml(xml);
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, xml);

                // Deserialize works on a loaded XmlDocument and ConvertXmlToObject works on a file
                // path. A document whose root is not ShopInfo throws InvalidOperationException.
                Assert.Equal("Veltaren Call", document.Deserialize<ShopInfo>().CompanyName);
                Assert.Equal("0123", XmlDataClass.ConvertXmlToObject<ShopInfo>(file).Tel);
                document.LoadXml("<Other/>");
                Assert.Throws<InvalidOperationException>(() => document.Deserialize<ShopInfo>());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OnScreenKeyboardHandsBackWhatWasTyped()
        {
            var store = new ReadWriteData();
            // ActiveKeyboard is turned on before KeyboardNew is expected to show a Form_Keyboard.
            // It is a fixed, shared setting name rather than one from NewSetting, so the finally
            // block turns it off again.
            store.Write(true, "ActiveKeyboard");
            // A WinForms timer started before KeyboardNew is used because its Tick runs on this
            // thread's message loop while the keyboard is shown, polling every 200 ms for the
            // visible form.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var keyboard = System.Windows.Forms.Application.OpenForms.OfType<Form_Keyboard>().FirstOrDefault(f => f.Visible);
                if (keyboard == null)
                    return;
                // Stopping the timer before clicking keeps a later tick from typing into the form
                // again.
                timer.Stop();
                ((System.Windows.Forms.Button)keyboard.Controls.Find("key_s", true)[0]).PerformClick();
                ((System.Windows.Forms.Button)keyboard.Controls.Find("btnEnter", true)[0]).PerformClick();
            };
            try
            {
                timer.Start();
                // Starting from "Tea", the clicks on key_s and btnEnter return "Teas" under the
                // key true.
                var typed = KeyboardData.KeyboardNew("Tea");

                Assert.Equal("Teas", typed[true]);
            }
            finally
            {
                timer.Dispose();
                store.Write(false, "ActiveKeyboard");
            }
        }

        [Fact]
        public void ColourTextGivesItsArgbParts()
        {
            // ConvertColo reads the "Color [A=.., R=.., G=.., B=..]" text that Color.ToString
            // gives for an unnamed colour and returns the parts in A, R, G, B order.
            Assert.Equal(new[] { 255, 10, 20, 30 }, ColorClass.ConvertColo(System.Drawing.Color.FromArgb(255, 10, 20, 30).ToString()));
            Assert.Equal(new[] { 128, 0, 128, 255 }, ColorClass.ConvertColo("Color [A=128, R=0, G=128, B=255]"));
        }
    }
}
