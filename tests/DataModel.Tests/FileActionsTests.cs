using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The file actions of countries, organisations and products, with the file dialog answered the way a
    /// user answers it: the file name typed in and the dialog's Save or Open button pressed.
    /// </summary>
    public class FileActionsTests : IDisposable
    {
        private readonly MudFixture f = new MudFixture();
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Answers the next file dialog with aPath from the dialog's own message loop.
        /// </summary>
        private void Answer(string aPath)
        {
            // Mono's dialog opens in the folder it used last (kept in ~/.mono/mwf_config); once that folder is gone it
            // refuses every name typed in, so it is sent to an empty folder of the test's: where it shows an image, its
            // thumbnail thread and its Save button can wait on each other for ever.
            string start = Directory.CreateDirectory(Path.Combine(folder, Guid.NewGuid().ToString())).FullName;
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", start });
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Dispose();
                Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = aPath;
                controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
            timer.Start();
        }

        private Bitmap NewImage()
        {
            Bitmap image = new Bitmap(4, 2);
            image.SetPixel(3, 1, Color.Red);
            return image;
        }

        [Fact]
        public void FlagAndLogoAreSavedAsJpegWhereTheUserChose()
        {
            Country country = Country.Objects(f.dm).New() as Country;
            country.FlagImage = NewImage();
            Organization organization = f.New<Organization>("DM_Organizations");
            organization.SetValue("LogoImage", NewImage());

            Answer(Path.Combine(folder, "flag.jpeg"));
            country.Save_FlagImage();
            Answer(Path.Combine(folder, "logo.jpeg"));
            organization.Save_LogoImage();

            foreach (string name in new[] { "flag.jpeg", "logo.jpeg" })
                using (Image saved = Image.FromFile(Path.Combine(folder, name)))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, saved.RawFormat);
                    Assert.Equal(new Size(4, 2), saved.Size);
                }
        }

        [Fact]
        public void BulletinIsLoadedFromTheChosenFile()
        {
            string pdf = Path.Combine(folder, "bulletin.pdf");
            File.WriteAllBytes(pdf, new byte[] { 0x25, 0x50, 0x44, 0x46 });

            Answer(pdf);
            f.Polymer.Load_Bulletin();

            Assert.Equal("bulletin.pdf", f.Polymer.Bulletin.FileName);
            Assert.Equal(new byte[] { 0x25, 0x50, 0x44, 0x46 }, f.Polymer.Bulletin.Data);
        }
    }
}
