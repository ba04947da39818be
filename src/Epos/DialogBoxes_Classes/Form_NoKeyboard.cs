namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// On-screen number pad. KeyText is the value shown first; the first key pressed replaces it.
    /// After ShowDialog, _ReturnDit holds { true: number } when OK was pressed with a number, or
    /// { false: 0 } when the pad was closed.
    /// </summary>
    public partial class Form_NoKeyboard : Form
    {
        private const string PadKeys = "789456123.0";
        private bool firstKey = true;

        public Form_NoKeyboard()
        {
            InitializeComponent();
            AddKeys();
        }

        public string KeyText
        {
            get { return txtText.Text; }
            set { txtText.Text = value; }
        }

        public Dictionary<bool, double> _ReturnDit { get; set; } = new Dictionary<bool, double>();

        private void AddKeys()
        {
            foreach (char c in PadKeys)
            {
                Button key = new Button();
                key.BackColor = Color.FromArgb(24, 65, 95);
                key.FlatStyle = FlatStyle.Flat;
                key.ForeColor = Color.White;
                key.Font = new Font("Segoe UI", 20.25F);
                key.Margin = new Padding(2);
                key.Size = new Size(86, 66);
                key.Text = c.ToString();
                key.Name = "key_" + c;
                key.Click += key_Click;
                flowKeys.Controls.Add(key);
            }
        }

        private void key_Click(object sender, EventArgs e)
        {
            if (firstKey)
            {
                txtText.Text = string.Empty;
                firstKey = false;
            }
            txtText.Text += ((Button)sender).Text;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtText.Text = string.Empty;
            firstKey = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Anything that is not a number leaves the pad open.
            if (double.TryParse(txtText.Text, out double value))
            {
                _ReturnDit = new Dictionary<bool, double> { { true, value } };
                Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _ReturnDit = new Dictionary<bool, double> { { false, 0.0 } };
            Close();
        }
    }
}
