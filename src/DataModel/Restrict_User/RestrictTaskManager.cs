using Microsoft.Win32;

namespace DataModel.Restrict_User
{
    public static class RestrictTaskManager
    {
        public static void enable()
        {
            // CreateSubKey opens the policy key, or creates it if it is missing, so the value
            // calls below always have a key.
            RegistryKey registry = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System");
            // Passing false means a missing value does not throw.
            registry.DeleteValue("DisableTaskMgr", false);
            registry.Close();
        }
        public static void disable()
        {
            RegistryKey registry = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System");
            // An existing value is left unchanged, even one that does not block Task Manager.
            if (registry.GetValue("DisableTaskMgr") == null)
                registry.SetValue("DisableTaskMgr", "1");
            registry.Close();
        }
    }
}
