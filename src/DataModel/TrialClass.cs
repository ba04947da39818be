/*
 * Stores string values in a registry key under the current user's hive, and adds or removes a
 * per-user startup entry. SettingsAppRoot is created or opened once, when the class is first used,
 * and stays open for all reads and writes.
 */
using IRepository;
using static System.Collections.Specialized.BitVector32;
using System;
using Common;
using Microsoft.Win32;

namespace DataModel
{
    public static class TrialClass
    {
        #region Registry Keys for Trial Period
        public static RegistryKey SettingsAppRoot { get; set; } = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Settings");

        //Read Registry Key or Property
        public static string ReadRegistryPropertyValue(string p_RegistryKey)
        {
            // A missing value returns an empty string, so callers cannot tell a missing value from
            // one stored as empty.
            if (SettingsAppRoot.GetValue(p_RegistryKey) != null)
            {
                return Convert.ToString(SettingsAppRoot.GetValue(p_RegistryKey));
            }
            else
            {
                return string.Empty;
            }
        }

        //Write Registry Key or Property
        public static void WriteRegistryPropertyValue(string p_RegistryKey, string p_RegistryValue)
        {
            // The value is stored as a string and overwrites any existing value with the same
            // name.
            SettingsAppRoot.SetValue(p_RegistryKey, p_RegistryValue);
        }

        //Write Registry Key or Property to Auto-Run At System Start.
        public static void WriteRegistryAutoRun(String comName, String path)
        {
            // If the Run key cannot be opened, OpenSubKey returns null and the next line throws.
            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // Windows launches the path under this name when the user logs on, and an existing
            // entry with the same name is overwritten.
            regkey.SetValue(comName, path);
            regkey.Close();
        }

        //Delete Registry Key or Property to Auto-Run At System Start.
        public static void DeleteRegistryAutoRun(String comName)
        {

            RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            // DeleteValue throws an ArgumentException if no value with this name exists.
            regkey.DeleteValue(comName);
            regkey.Close();
        }

        #endregion
    }
}
