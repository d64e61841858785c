/*
 * Holds the kind of license expiry, plus a calendar date split into year, month and day that only
 * applies to the date-based expiry kind.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    [Serializable]
    public class LicenseExpirationInformation
    {
        public LicenseExpirationType ExpirationType { get; set; }

        //if ExpirationType == LicenseExpirationType.LicenseExpirationDate
        public int ValidUntilDateYear { get; set; }
        public int ValidUntilDateMonth { get; set; }
        public int ValidUntilDateDay { get; set; }
        // END if ExpirationType == LicenseExpirationType.LicenseExpirationDate
    }
}
