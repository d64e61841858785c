using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Contents: API call result status and license server config data: number of users, active users list, version
    /// Format: Plain and simple, used as base class for specific License Server communications
    /// Part of API: YES
    /// </summary>
    [Serializable]
    public class CommonLicenseInfo
    {
        /// <summary>
        /// A string encoded version of the license info, which should be passed back when updating active users list
        /// </summary>
        public string LicenseInfoVersion { get; set; }
        /// <summary>
        /// The maximum number of users, which may be active in the same time
        /// </summary>
        public int MaxUserCount { get; set; }
        /// <summary>
        /// The number of actually active users
        /// </summary>
        public int CurrentUserCount { get; set; }
        /// <summary>
        /// Contains the type of license expiration: none, in a number of days or by date
        /// </summary>
        public LicenseExpirationInformation LicenseExpirationInfo { get; set; }
    }
}
