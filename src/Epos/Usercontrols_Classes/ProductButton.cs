using System.Drawing;
using System.Windows.Forms;

namespace DataModel.Usercontrols_Classes
{
    /// <summary>
    /// The till's product button as Form_AddProduct previews it: the product name on top, the price
    /// below, each with its own back and fore colour and font.
    /// </summary>
    public class ProductButton : UserControl
    {
        private Label lblName;
        private Label lblPrice;

        public ProductButton()
        {
            lblName = new Label();
            lblPrice = new Label();

            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleCenter;

            lblPrice.Dock = DockStyle.Bottom;
            lblPrice.Height = 36;
            lblPrice.TextAlign = ContentAlignment.MiddleCenter;

            Controls.Add(lblName);
            Controls.Add(lblPrice);
            // The labels take this font until ProductFont or ProductPriceFont gives them their own.
            Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(188, 136);
        }

        public string Product_Name
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public string Product_Price
        {
            get { return lblPrice.Text; }
            set { lblPrice.Text = value; }
        }

        public Color ProductNameColor
        {
            get { return lblName.BackColor; }
            set { lblName.BackColor = value; }
        }

        public Color ProductNameForeColor
        {
            get { return lblName.ForeColor; }
            set { lblName.ForeColor = value; }
        }

        public Color ProductPriceColor
        {
            get { return lblPrice.BackColor; }
            set { lblPrice.BackColor = value; }
        }

        public Color ProductPriceForeColor
        {
            get { return lblPrice.ForeColor; }
            set { lblPrice.ForeColor = value; }
        }

        /// <summary>
        /// The button's own colour. Setting it also gives both text areas that colour, as the till
        /// shows a plain button when colours are off.
        /// </summary>
        public Color ControlColor
        {
            get { return BackColor; }
            set
            {
                BackColor = value;
                lblName.BackColor = value;
                lblPrice.BackColor = value;
            }
        }

        public Size ControlSize
        {
            get { return Size; }
            set { Size = value; }
        }

        public Font ProductFont
        {
            get { return lblName.Font; }
            set { lblName.Font = value; }
        }

        public Font ProductPriceFont
        {
            get { return lblPrice.Font; }
            set { lblPrice.Font = value; }
        }
    }
}
