/*
 * Wraps a web licence session of the MobileServer licence, and reads or writes the user licence
 * count of MobileServerUserCAL through the license server. GetUserLicenseInfo stores the version
 * string the server returns. SetUserLicenseInfo sends that stored version and keeps the newer one
 * from its result. A read should therefore come before the first write; until then, the write
 * sends a null version.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient.UserBasedWebLicenseClients
{
    /// <summary>
    /// The mobile server's licence: a web licence session of the MobileServer licence, through which the server
    /// reads and sets how many mobile server user licences are in use.
    /// </summary>
    public class MobileServerLicenseClient : WebLicenseClient, IMobileServerLicenseClient
    {
        /// <summary>
        /// Stays null until a read returns info, and a read that returns null clears it again.
        /// </summary>
        private string _licenseInfoVersion;

        public MobileServerLicenseClient() : base((uint)LicenseClient.LicenseId.MobileServer, LicensingGlobals.c_Default_RequestTimeout)
        {
        }

        public void RequestLicense(int timeout = 5)
        {
            RequestLicense();
        }

        public CommonLicenseInfo GetUserLicenseInfo()
        {
            Trace.LogEnter(nameof(MobileServerLicenseClient), nameof(GetUserLicenseInfo));
            CommonLicenseInfo info = LicensingGlobals.LicenseServer.GetUserBasedLicenseInfo(SessionId, LicenseClient.LicenseId.MobileServerUserCAL);
            _licenseInfoVersion = info?.LicenseInfoVersion;
            return info;
        }

        public CommonLicenseResult SetUserLicenseInfo(uint currentCount)
        {
            Trace.LogEnter(nameof(MobileServerLicenseClient), nameof(SetUserLicenseInfo), "{0}", currentCount);
            CommonLicenseResult result = LicensingGlobals.LicenseServer.SetUserBasedLicenseInfo(SessionId, LicenseClient.LicenseId.MobileServerUserCAL, currentCount, _licenseInfoVersion);
            // A result without a version keeps the previous one, so later writes still send the
            // last known version.
            _licenseInfoVersion = result.LicenseInfoVersion ?? _licenseInfoVersion;
            return result;
        }

        public new void DeInitialize()
        {
            // Forwards to DeInitialize called on the WebLicenseClient type itself. The new
            // modifier hides the base member of the same name, so which method runs depends on the
            // compile-time type of the reference.
            WebLicenseClient.DeInitialize();
        }
    }
}
