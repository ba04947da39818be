/*
 * Shows a wait form on its own thread, with its own message loop, so the calling thread can keep
 * working, and closes it later. Show must be called before Close.
 */
using System.Windows.Forms;
using System.Threading;


namespace DataModel
{
    public class WaitFormFunc
    {
        WaitFormCustom wait;
        Thread loadthread;
        ManualResetEvent ready;

        public void Show(Form parent)
        {
            ready = new ManualResetEvent(false);
            loadthread = new Thread(new ParameterizedThreadStart(LoadingProcess));
            loadthread.Start(parent);
        }

        public void Close()
        {
            // Blocks until the form's Shown event fires, so that wait is assigned and has a handle
            // before BeginInvoke is used.
            if (loadthread != null)
                ready.WaitOne();

            if (wait != null)
            {
                // BeginInvoke runs the close on the form's own thread, which is the thread that
                // must touch the form.
                wait.BeginInvoke(new ThreadStart(wait.CloseWaitForm));
                wait = null;
                loadthread = null;
            }
        }


        void LoadingProcess()
        {
            
            wait = new  WaitFormCustom();
            wait.ShowDialog();
        }

        void LoadingProcess(object parent)
        {
            Form parentForm = parent as Form; 
            wait = new  WaitFormCustom(parentForm);
            wait.Shown += delegate { ready.Set(); };
            wait.ShowDialog();
        }
    }
}
