using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Contents: API call result status only
    /// Format: Plain and simple, used as base class for specific License Server communications
    /// Part of API: YES
    /// </summary>
    [Serializable]
    public class CommonLicenseResult
    {
        /// <summary>
        /// Result of a licence call; the version string should be passed back on the next update.
        /// </summary>
        public LicenseStatusCode StatusCode { get; set; }
        public string LicenseInfoVersion { get; set; }
    }
}
