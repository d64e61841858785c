/*
 * Serializable data holder for a license: its info version, the maximum user count and the list of
 * current users.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    [System.Serializable]
    public class EMSLicenseInfo
    {
        #region Public Properties

        public string LicenseInfoVersion { get; set; }

        public int MaxUserCount { get; set; }

        public string[] CurrentUserList { get; set; }
        #endregion
    }
}
