using System.Management;
using System.Windows;

namespace DataModel.Restrict_User
{
    public static class ShutDownTill
    {
        /// <summary>
        /// Shuts the machine down through WMI on every Win32_OperatingSystem instance returned.
        /// </summary>
        public static void Shutdown()
        {
            ManagementClass win32 = new ManagementClass("Win32_OperatingSystem");
            win32.Get();
            // Privileges must be enabled before the method is invoked, or Windows refuses the
            // shutdown.
            win32.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject paramList = win32.GetMethodParameters("Win32Shutdown");
            paramList["Flags"] = "1";
            paramList["Reserved"] = "0";
            foreach (ManagementObject manObj in win32.GetInstances())
            {
                manObj.InvokeMethod("Win32Shutdown", paramList, null);
            }
        }
    }
}
