namespace DataModel.DialogBoxes_Classes
{
    /// <summary>
    /// Shows the message set in lblMessage until OK is pressed.
    /// </summary>
    public partial class Form_OK : Form
    {
        public Form_OK()
        {
            InitializeComponent();
        }

        public string lblMessage
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
