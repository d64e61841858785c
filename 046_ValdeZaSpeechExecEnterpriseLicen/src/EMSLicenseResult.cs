/*
 * Serializable holder that pairs a license status code with the license info version it refers to.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    [System.Serializable]
    public class EMSLicenseResult
    {
        #region Public Properties

        public EMSLicenseStatusCode StatusCode { get; set; }

        public string LicenseInfoVersion { get; set; }

        #endregion
    }
}
