namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// On-screen keyboard for touch tills. KeyText is the text to edit; after ShowDialog, Send is true
    /// when Enter was pressed and SendText holds the edited text.
    /// </summary>
    public partial class Form_Keyboard : Form
    {
        /// <summary>
        /// Each row is ten keys of 64 px plus a 2 px margin on each side, so 680 px per row.
        /// </summary>
        private static readonly string[] KeyRows = { "1234567890", "qwertyuiop", "asdfghjkl@", "zxcvbnm,.-" };

        public Form_Keyboard()
        {
            InitializeComponent();
            AddKeys();
        }

        public string KeyText
        {
            get { return txtText.Text; }
            set { txtText.Text = value; }
        }

        public bool Send { get; set; }
        public string SendText { get; set; } = string.Empty;

        /// <summary>
        /// One button per character, row after row; each types its own caption.
        /// </summary>
        private void AddKeys()
        {
            foreach (string row in KeyRows)
            {
                foreach (char c in row)
                {
                    Button key = new Button();
                    key.BackColor = Color.FromArgb(24, 65, 95);
                    key.FlatStyle = FlatStyle.Flat;
                    key.ForeColor = Color.White;
                    key.Font = new Font("Segoe UI", 15.75F);
                    key.Margin = new Padding(2);
                    key.Size = new Size(64, 56);
                    key.Text = c.ToString();
                    key.Name = "key_" + c;
                    key.Click += key_Click;
                    flowKeys.Controls.Add(key);
                }
                // Break after the row's last key so that each string in KeyRows starts a new line.
                // A row must not be empty, or the break falls on the previous row's key, or on
                // index -1 for the first row.
                flowKeys.SetFlowBreak(flowKeys.Controls[flowKeys.Controls.Count - 1], true);
            }
        }

        private void key_Click(object sender, EventArgs e)
        {
            txtText.Text += ((Button)sender).Text;
        }

        private void btnSpace_Click(object sender, EventArgs e)
        {
            txtText.Text += " ";
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Guard needed: on empty text Substring(0, -1) would throw.
            if (txtText.Text.Length > 0)
            {
                txtText.Text = txtText.Text.Substring(0, txtText.Text.Length - 1);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtText.Text = string.Empty;
        }

        /// <summary>
        /// Switches the letter keys between lower and upper case.
        /// </summary>
        private void btnCaps_Click(object sender, EventArgs e)
        {
            foreach (Control key in flowKeys.Controls)
            {
                // Digits and symbols read the same in both cases, so they stay as they are.
                // Letters all start in lower case, so they flip together.
                key.Text = key.Text == key.Text.ToLower() ? key.Text.ToUpper() : key.Text.ToLower();
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            SendText = txtText.Text;
            Send = true;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Send = false;
            Close();
        }
    }
}
