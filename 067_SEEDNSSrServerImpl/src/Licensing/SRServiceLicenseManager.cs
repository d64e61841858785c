/*
 * Wraps a single, lazily created LicenseClient configured from the enterprise license server name
 * and port settings. RequestLicense creates the client on first use and drops it if that first
 * request fails, so the next call starts fresh. On later calls, a validation error reporting that
 * the license was deleted on the server makes it tear down the client, recreate it and request
 * once more. Other errors propagate. FreeLicense does nothing until a client exists.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseClient.Exceptions;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using SEEDNSSrServerImpl.Settings;
using System;

namespace SEEDNSSrServerImpl.Licensing
{
    /// <summary>Tweaks EDNSLicenseClient for the sake of SR Server.</summary>
    public class SRServiceLicenseManager
    {
        //Do NOT change this value, it's used by Licensing to identify where the license comes from
        //and it's arbitrarly chosen as SEESRService vs SEESRApp
        private const string SRServiceCachedLicenseRegKey = "SEESRService";

        /// <summary>
        /// Null before the first request and after a failed first request; otherwise holds the
        /// client that last requested a license.
        /// </summary>
        private LicenseClient _licenseClient;

        public SRServiceLicenseManager()
        {
            Trace.LogEnter("SRServiceLicenseManager", "SRServiceLicenseManager");
        }

        public void RequestLicense()
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SRServiceLicenseManager", "RequestLicense");

            if (_licenseClient == null)
            {
                _licenseClient = CreateNewLicenseClient();
                try
                {
                    _licenseClient.RequestLicense();
                }
                catch
                {
                    // Discarding the client means the next call goes through the creation branch
                    // again instead of reusing a client that never obtained a license.
                    _licenseClient = null;
                    throw;
                }
            }
            else
            {
                try
                {
                    _licenseClient.RequestLicense();
                }
                catch (EnterpriseLicenseValidationException ex)
                {
                    // Only this specific message triggers recreation; any other validation error,
                    // and any other exception type, is rethrown unchanged.
                    if (ex.Message.Contains(EnterpriseLicenseValidationException.DEFAULT_VALIDATION_ERROR_LICENSE_DELETED_ON_SERVER))
                    {
                        try
                        {
                            _licenseClient.DeInitialize();
                        }
                        catch
                        {
                        }
                        _licenseClient = null;
                        _licenseClient = CreateNewLicenseClient();
                        // This retry is not guarded: if it throws, the exception propagates while
                        // _licenseClient keeps the new client, so the next call takes the else
                        // branch.
                        _licenseClient.RequestLicense();
                        return;
                    }
                    throw;
                }
            }
        }

        private LicenseClient CreateNewLicenseClient()
        {
            // Server name and port are read when the client is created, so a settings change only
            // takes effect the next time a client is recreated.
            return new LicenseClient(
                serverAddress: ((StringSettingItem)UserSettingsController.I.GetStringItem(SettingIDs.Enterprise_LicenseServerName)).Value,
                serverPort: ((IntSettingItem)UserSettingsController.I.GetIntItem(SettingIDs.Enterprise_LicenseServerPort)).IntValue,
                licenseId: (uint)LicenseClient.LicenseId.SRServiceForDragon,
                requestTimeout: 20,
                adminPassword: null,
                appName: SRServiceCachedLicenseRegKey);
        }

        public void FreeLicense()
        {
            Trace.LogEnter("SRServiceLicenseManager", "FreeLicense");

            if (_licenseClient != null)
            {
                _licenseClient.FreeLicense();
            }
        }
    }
}
