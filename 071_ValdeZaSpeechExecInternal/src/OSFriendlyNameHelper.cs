/*
 * Reads the Windows product name from the registry and falls back to the .NET version string of
 * the OS.
 */
using System;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Internal
{
    /// <summary>
    /// The operating system's product name for the start-up banner.
    /// </summary>
    public static class OSFriendlyNameHelper
    {
        public static string FriendlyName
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    {
                        // A missing key, a value that is not a string or an empty name ends at the
                        // fallback below, as does any exception while reading.
                        if (key?.GetValue("ProductName") is string name && name.Length > 0)
                            return name;
                    }
                }
                catch (Exception)
                {
                }
                return Environment.OSVersion.VersionString;
            }
        }
    }
}
