using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataModel.Usercontrols_Classes
{
    /// <summary>
    /// A touch colour picker laid over a form: a grid of swatches and a close button. ControlName
    /// tells the owner which colour is being picked; touching a swatch sets SelectedColor, raises
    /// ColorSelected and hides the picker.
    /// </summary>
    public class ColorPicker : UserControl
    {
        /// <summary>
        /// Array order is the grid order: left to right, wrapping onto the next row.
        /// </summary>
        private static readonly Color[] Swatches =
        {
            Color.White, Color.Silver, Color.Gray, Color.Black, Color.Red, Color.Maroon,
            Color.Orange, Color.Yellow, Color.Olive, Color.Lime, Color.Green, Color.Teal,
            Color.Aqua, Color.Blue, Color.Navy, Color.Fuchsia, Color.Purple, Color.Brown,
            Color.Pink, Color.Gold, Color.FromArgb(1, 175, 166), Color.FromArgb(24, 65, 95)
        };

        private FlowLayoutPanel pnlSwatches;
        private Button btnClose;

        public string ControlName { get; set; }
        public Color SelectedColor { get; set; }
        public event EventHandler ColorSelected;

        public ColorPicker()
        {
            pnlSwatches = new FlowLayoutPanel();
            btnClose = new Button();

            pnlSwatches.Dock = DockStyle.Fill;
            foreach (Color color in Swatches)
            {
                Panel swatch = new Panel();
                swatch.BackColor = color;
                swatch.BorderStyle = BorderStyle.FixedSingle;
                // 44 plus a 4-pixel margin each side takes 52 pixels per swatch, about six across
                // the 320-wide control.
                swatch.Size = new Size(44, 44);
                swatch.Margin = new Padding(4);
                swatch.Click += swatch_Click;
                pnlSwatches.Controls.Add(swatch);
            }

            btnClose.Dock = DockStyle.Bottom;
            btnClose.Height = 40;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;

            // Fill is added before the Bottom button; docking runs in reverse z-order, so the
            // button takes its strip first and the panel fills the rest.
            Controls.Add(pnlSwatches);
            Controls.Add(btnClose);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Size = new Size(320, 220);
        }

        private void swatch_Click(object sender, EventArgs e)
        {
            SelectedColor = ((Panel)sender).BackColor;
            // Hidden before the event fires, so a handler may show the picker again and it stays
            // visible.
            Visible = false;
            ColorSelected?.Invoke(this, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing raises no ColorSelected, so SelectedColor keeps its previous value.
            Visible = false;
        }
    }
}
