using System;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using GALNENIA.Common.Logger;
using Trace = GALNENIA.Common.Logger.Trace;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Wrapper class for configuration activities
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Reads application setting value. 
        /// First checks from CurrentUser, if not found falls back to LocalMachine.
        /// </summary>
        /// <typeparam name="TYPE">Type of the setting</typeparam>
        /// <param name="key">Registry key</param>
        /// <param name="defaultValue">Default value if setting not found from the registry or type doesn't match</param>
        /// <returns>Setting value from the registry, otherwise defaultValue</returns>
        public static TYPE GetValue<TYPE>(string key, TYPE defaultValue) 
        {
            // The value must match TYPE exactly, with no conversion. A registry DWORD is read as
            // int, so asking for long or bool falls back to the default.
            Trace.LogEnter(nameof(Config), nameof(GetValue) + "<TYPE>", "TYPE={0}, {1}, {2}", typeof(TYPE), key, defaultValue);

            // Read from current user first
            if (_CurrentUserKey == null)
            {
                // The handle is opened once and then cached. If the key did not exist at the first
                // read, later reads never see it, even after SetValue creates it.
                _CurrentUserKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(c_RegistryRoot + Globals.ApplicationName);
            }

            if (_CurrentUserKey != null)
            {
                object value = _CurrentUserKey.GetValue(key);
                if (value != null)
                {
                    if (value.GetType() == typeof(TYPE))
                    {
                        return (TYPE)value;
                    }
                    else
                    {
                        Trace.LogWarn("Setting {0} in HKCU has different type than expected. Ingored.", key);
                    }
                }
            }

            // Value not set by user -> read from local machine
            if (_LocalMachineKey == null)
            {
                // The machine-wide value is used only when the user value is missing or has the
                // wrong type.
                _LocalMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_RegistryRoot+Globals.ApplicationName);
            }

            if (_LocalMachineKey != null)
            {
                object value = _LocalMachineKey.GetValue(key);
                if (value != null)
                {
                    if (value.GetType() == typeof(TYPE))
                    {
                        return (TYPE)value;
                    }
                    else
                    {
                        Trace.LogWarn("Setting {0} in HKLM has different type than expected. Ignored", key);
                    }
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Reads application setting directly from root (without version control)
        /// </summary>
        /// <typeparam name="TYPE">Type of the setting</typeparam>
        /// <param name="key">Registry key</param>
        /// <param name="defaultValue">Default value if setting not found from the registry or type doesn't match</param>
        /// <returns>Setting value from the registry, otherwise defaultValue</returns>
        public static TYPE GetValueFromRoot<TYPE>(string key, TYPE defaultValue)
        {
            Trace.LogEnter(nameof(Config), nameof(GetValueFromRoot) + "<TYPE>", "TYPE={0}, {1}, {2}", typeof(TYPE), key, defaultValue);

            // This reads from the shared root, without the application name suffix, so all
            // applications under that root see the same value. The key is opened and disposed on
            // every call.
            using (var localMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_RegistryRoot))
            {
                object value = localMachineKey?.GetValue(key);
                if (value != null)
                {
                    if (value.GetType() == typeof(TYPE))
                    {
                        return (TYPE)value;
                    }
                    else
                    {
                        Trace.LogWarn("Setting {0} in HKLM has different type than expected. Ignored", key);
                    }
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Sets or creates new application setting to current user
        /// </summary>
        /// <typeparam name="TYPE">Type of the setting</typeparam>
        /// <param name="key">Registry key</param>
        /// <param name="newValue">Setting value</param>
        public static void SetValue<TYPE>(string key, TYPE newValue)
        {
            // Write to the current user
            if (_CurrentUserKey_Updatable == null)
            {
                // CreateSubKey opens the key writable and creates it if missing. A separate
                // writable handle is used because the cached read handle is read-only.
                _CurrentUserKey_Updatable = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(c_RegistryRoot + Globals.ApplicationName);
            }
            _CurrentUserKey_Updatable.SetValue(key, newValue);
        }

        /// <summary>
        /// Delete application setting from current user
        /// </summary>
        /// <param name="key">Registry key</param>
        public static void DeleteValue(string key)
        {
            // Delete from the current user
            if (_CurrentUserKey_Updatable == null)
            {
                _CurrentUserKey_Updatable = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(c_RegistryRoot + Globals.ApplicationName);
            }
            // Passing false means a missing value does not throw.
            _CurrentUserKey_Updatable.DeleteValue(key, false);
        }

        // Cached handle to local machine key
        private static Microsoft.Win32.RegistryKey _LocalMachineKey = null;
        // Cached handle to current user registry key
        private static Microsoft.Win32.RegistryKey _CurrentUserKey = null;
        // Where do we store in the registry
        private const string c_RegistryRoot = "SOFTWARE\\Zentevik Speech\\Remote Device Manager\\";

        // Cached handle to current user key (updatable)
        private static Microsoft.Win32.RegistryKey _CurrentUserKey_Updatable = null;
    }
}
