using System;
using System.Runtime.InteropServices;

namespace DataModel.Restrict_User
{
    /// <summary>
    /// Hides or shows the desktop icon window, which is the top-level "Progman" window.
    /// </summary>
    public static class HideShowDesktop
    {
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        public static void ShowDesktop()
        {
            const int SW_SHOW = 5;
            // If the window is not found, hWnd is zero and the ShowWindow call has no effect.
            var hWnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", null);
            ShowWindow(hWnd, SW_SHOW);
        }
        public static void HideDesktop()
        {
            const int SW_Hide = 0;
            var hWnd = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "Progman", null);
            ShowWindow(hWnd, SW_Hide);
        }
    }
}
