/*
 * Works like WaitFormFunc but without a parent form. Close blocks until the form's handle is
 * created, then closes the form on its own thread.
 */
using System.Windows.Forms;
using System.Threading;


namespace DataModel
{
    public class WaitFormFuncBig
    {
        Form_WaitFormBig wait;
        Thread loadthread;
        ManualResetEvent loaded;

        public void Show()
        {
            loaded = new ManualResetEvent(false);
            loadthread = new Thread(LoadingProcess);
            loadthread.Start();
        }

        public void Close()
        {
            // If Show was never called, loaded is null and there is nothing to wait for.
            if (loaded != null)
                loaded.WaitOne();
            if (wait != null)
            {
                wait.BeginInvoke(new ThreadStart(wait.CloseWaitForm));
                wait = null;
                loadthread = null;
            }
        }

        void LoadingProcess()
        {
            // The local copy ties this form's handler to the event from this Show call, even if a
            // later Show replaces loaded.
            ManualResetEvent ready = loaded;
            wait = new Form_WaitFormBig();
            wait.HandleCreated += (s, e) => ready.Set();
            wait.ShowDialog();
        }

    }

}
