namespace DataModel
{
    /// <summary>
    /// Full "please wait" screen that WaitFormFuncBig shows on its own thread while a long job runs.
    /// </summary>
    public partial class Form_WaitFormBig : Form
    {
        public Form_WaitFormBig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run on the form's own thread (WaitFormFuncBig calls it through BeginInvoke).
        /// </summary>
        public void CloseWaitForm()
        {
            Close();
        }
    }
}
