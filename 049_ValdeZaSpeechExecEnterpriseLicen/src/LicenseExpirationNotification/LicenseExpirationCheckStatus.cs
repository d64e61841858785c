/*
 * Records when the expiration check last ran and last sent its email.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.LicenseExpirationNotification
{
    public class LicenseExpirationCheckStatus
    {
        public DateTime LastRunDateTime { get; set; }
        public DateTime LastEmailSentDateTime { get; set; }
    }
}
