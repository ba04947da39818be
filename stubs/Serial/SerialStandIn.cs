// Test side of the serial scale and scanner stand-in: starts stubs/Serial/serial-standin.sh on a
// pseudo-terminal, lets Mono open that port, and raises DataReceived, which Mono never raises.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Epos.Tests
{
    public sealed class SerialStandIn : IDisposable
    {
        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        static SerialStandIn()
        {
            // Mono 6.8 sets DTR and RTS while opening a port, and a pseudo-terminal answers that
            // ioctl (TIOCMGET) with ENOTTY, so Open throws "Inappropriate ioctl for device". With
            // set_signal pointed at isatty (1 for a terminal) the port opens with no modem lines to
            // set, as later Mono does for pseudo-terminals; the other serial calls stay where they were.
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null);
        }

        private readonly Process _process;

        public string Port { get; }

        /// <summary>
        /// mode "scale" answers with value as the weight; mode "scanner" writes value as a barcode;
        /// mode "display" keeps what it is sent in the file value.
        /// </summary>
        public SerialStandIn(string mode, string value)
        {
            Port = Path.Combine(Path.GetTempPath(), "epos-" + mode + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(SerialStandIn).Assembly.CodeBase).LocalPath), "../../../../../stubs/Serial/serial-standin.sh"));
            _process = Process.Start(new ProcessStartInfo("bash", $"\"{script}\" {mode} {Port} {value}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Pumps the form's messages (its timer sends the scale's requests) until the port has
        /// bytes waiting, then raises the port's DataReceived as Windows would. False when the port
        /// never opened or nothing came.
        /// </summary>
        public static bool RaiseDataReceived(Func<SerialPort> port)
        {
            for (int i = 0; i < 300; i++)
            {
                Application.DoEvents();
                SerialPort p = port();
                if (p != null && p.IsOpen && p.BytesToRead > 0)
                {
                    Thread.Sleep(100);
                    typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null)
                        .Invoke(p, new object[] { null });
                    Application.DoEvents();
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        public void Dispose()
        {
            // The scanner's side ends by itself once the port it wrote to is closed.
            try
            {
                _process.Kill();
                _process.WaitForExit();
            }
            catch (Exception)
            {
            }
        }
    }
}
