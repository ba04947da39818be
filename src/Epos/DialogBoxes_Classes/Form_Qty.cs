namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Asks for one short value under the caption the caller puts in label1 (a quantity, a door
    /// number). After ShowDialog, Sendpara is true when OK was pressed with something typed, and Qty
    /// holds the text.
    /// </summary>
    public partial class Form_Qty : Form
    {
        public Form_Qty()
        {
            InitializeComponent();
        }

        public bool Sendpara { get; set; }
        public string Qty { get; set; } = string.Empty;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                btnOK.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty box leaves the dialog open.
            if (txtQty.Text.Trim() == string.Empty) { return; }
            Qty = txtQty.Text.Trim();
            Sendpara = true;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Sendpara = false;
            Close();
        }
    }
}
