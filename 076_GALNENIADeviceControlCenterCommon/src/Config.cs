using System;
using Microsoft.Win32;

namespace GALNENIA.DeviceControlCenter.Common
{
    /// <summary>
    /// The settings of the Device Control Center in the registry: a user's values (window state, last device) under
    /// HKCU\Software\Zentevik Speech\Device Control Center, the installation's (log, Dragon, update check; the calls
    /// that pass userSetting false) under the same key in HKLM.
    /// </summary>
    public static class Config
    {
        public const string KeyPath = @"Software\Zentevik Speech\Device Control Center";

        /// <summary>The stored value, or the default when it is missing or can't be read as a T.</summary>
        public static T GetValue<T>(string name, T defaultValue, bool userSetting = true)
        {
            try
            {
                using (RegistryKey key = (userSetting ? Registry.CurrentUser : Registry.LocalMachine).OpenSubKey(KeyPath))
                {
                    object value = key?.GetValue(name);
                    if (value == null)
                        return defaultValue;
                    return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                GALNENIA.Common.Logger.Trace.LogWarn("Config: value {0} is no {1}", name, typeof(T).Name);
                return defaultValue;
            }
        }

        public static void SetValue<T>(string name, T value, bool userSetting = true)
        {
            using (RegistryKey key = (userSetting ? Registry.CurrentUser : Registry.LocalMachine).CreateSubKey(KeyPath))
            {
                if (value is int || value is bool)
                    key.SetValue(name, Convert.ToInt32(value), RegistryValueKind.DWord);
                else
                    key.SetValue(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "");
            }
        }
    }
}
