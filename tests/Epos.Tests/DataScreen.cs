using System;
using System.Threading;
using System.Windows.Forms;

namespace Epos.Tests
{
    /// <summary>
    /// Runs a screen's part of a data test with a message-loop context of this thread, so that
    /// the presenters' async handlers carry on on this thread, as they do in the program. Mono's
    /// own WindowsFormsSynchronizationContext (which each new form installs unless AutoInstall is
    /// off) posts to the first thread that used a form, which is not this one once an earlier
    /// async test has moved the run to another thread.
    /// </summary>
    static class Screen
    {
        public static void Run(Action action)
        {
            var old = SynchronizationContext.Current;
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            using (var context = new ThreadContext())
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    action();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(old);
                    WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                }
            }
        }

        sealed class ThreadContext : SynchronizationContext, IDisposable
        {
            readonly Control _control = new Control();

            public ThreadContext() => _control.CreateControl();

            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);

            public override void Send(SendOrPostCallback d, object state) => _control.Invoke(d, state);

            public void Dispose() => _control.Dispose();
        }
    }
}
