using System;
using System.Runtime.InteropServices;

namespace DataModel.Restrict_User
{
    /// <summary>
    /// A static-only helper that hides or shows the taskbar window ("Shell_TrayWnd"). The private
    /// constructor blocks instances.
    /// </summary>
    public class TaskStartAltDelTabWin
    {
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 1;
        [DllImport("User32.dll")]
        private static extern int FindWindow(String className, String windowText);
        [DllImport("User32.dll")]
        private static extern int ShowWindow(int hwnd, int command);
        protected static int Handle
        {
            get
            {
                // The handle is looked up on every access, so a taskbar recreated by Explorer is
                // still found.
                return FindWindow("Shell_TrayWnd", String.Empty);
            }
        }
        private TaskStartAltDelTabWin()
        {
            //disable default constructor
        }
        public static void Show()
        {
            ShowWindow(Handle, SW_SHOW);
        }
        public static void Hide()
        {
            ShowWindow(Handle, SW_HIDE);
        }
    }
}
