namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Asks the question set in lblMessage. After ShowDialog the caller reads YesNO, which is true
    /// only when Yes was pressed.
    /// </summary>
    public partial class Form_YesNo : Form
    {
        public Form_YesNo()
        {
            InitializeComponent();
        }

        public string lblMessage
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }

        public bool YesNO { get; set; }

        private void btnYes_Click(object sender, EventArgs e)
        {
            YesNO = true;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            YesNO = false;
            Close();
        }
    }
}
