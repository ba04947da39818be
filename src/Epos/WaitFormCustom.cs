namespace DataModel
{
    /// <summary>
    /// Small "please wait" box that WaitFormFunc shows on its own thread. With a parent it sits
    /// over the middle of that form, otherwise in the middle of the screen.
    /// </summary>
    public partial class WaitFormCustom : Form
    {
        public WaitFormCustom()
        {
            InitializeComponent();
        }

        public WaitFormCustom(Form parent)
        {
            InitializeComponent();
            if (parent != null)
            {
                // The parent belongs to another thread, so only its bounds are read, not its handle.
                StartPosition = FormStartPosition.Manual;
                Rectangle b = parent.Bounds;
                Location = new Point(b.Left + (b.Width - Width) / 2, b.Top + (b.Height - Height) / 2);
            }
        }

        /// <summary>
        /// Must run on the form's own thread (WaitFormFunc calls it through BeginInvoke).
        /// </summary>
        public void CloseWaitForm()
        {
            Close();
        }
    }
}
