/*
 * Reads the current user's country code and locale name from the registry and returns them as a
 * LocaleInfo, using country "1" and an empty name when they are missing.
 */
using ValdeZa.SpeechExec.Common.Utility;
using Microsoft.Win32;
using System;
namespace ValdeZa.SpeechExec.Common.SystemSettings
{
    public class LocaleInfoProvider
    {
        private const string REGKEY_CP_INTERNATIONAL = "Control Panel\\International";//Do not localize
        public LocaleInfo GetLocaleInfoFromRegistry
        {
            get
            {
                string countryNumber = "";
                string countryName = "";
                try
                {
                    // If the key is absent, OpenSubKey returns null and the GetValue call throws,
                    // which the catch turns into the "1" fallback.
                    using (RegistryKey regKeyInternational = Registry.CurrentUser.OpenSubKey(REGKEY_CP_INTERNATIONAL))
                    {
                        // "as string" gives null for an absent or non-string value rather than
                        // throwing.
                        countryNumber = regKeyInternational.GetValue("iCountry") as string;
                        countryName = regKeyInternational.GetValue("LocaleName") as string;    
                    }
                }
                catch (Exception e)
                {
                    Trace.LogError("Failed to read 'iCountry' and/or 'LocaleName' from registry, fallback to US english in EULA", e);
                    countryNumber = "1";
                }
                // Handles a readable key that lacks iCountry, which the catch never sees.
                if (countryNumber == null)
                {
                    countryNumber = "1";
                    Trace.LogDebug("Value of iCountry key is NULL in Registry");
                }
                // Ensures LocaleInfo never receives a null name.
                if(countryName == null)
                {
                    countryName = "";
                }
                return new LocaleInfo(countryNumber, countryName);
            }
        }
    }
}
