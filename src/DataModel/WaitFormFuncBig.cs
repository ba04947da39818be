using System.Windows.Forms;
using System.Threading;


namespace DataModel
{
    /// <summary>
    /// Shows Form_WaitFormBig modally on its own thread, with no parent form.
    /// </summary>
    public class WaitFormFuncBig
    {
        Form_WaitFormBig wait;
        Thread loadthread;

        public void Show()
        {
            loadthread = new Thread(LoadingProcess);
            loadthread.Start();
        }

        public void Close()
        {
            if (wait != null)
            {
                // The close is marshalled to the form's thread, and clearing wait makes a repeated
                // Close do nothing.
                wait.BeginInvoke(new ThreadStart(wait.CloseWaitForm));
                wait = null;
                loadthread = null;
            }
        }

        void LoadingProcess()
        {
            wait = new Form_WaitFormBig();
            wait.ShowDialog();
        }

    }

}
