/*
 * Groups a licence info version, a maximum user count, the current user list and expiration
 * details into one object.
 */
using ValdeZa.SpeechExec.Enterprise.LicenseClient;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.Types
{
    class CommonLicenseInfoWithUserList
    {
        public string LicenseInfoVersion { get; set; }

        public int MaxUserCount { get; set; }

        public string[] CurrentUserList { get; set; }

        public LicenseExpirationInformation LicenseExpirationInfo { get; set; }
    }
}
