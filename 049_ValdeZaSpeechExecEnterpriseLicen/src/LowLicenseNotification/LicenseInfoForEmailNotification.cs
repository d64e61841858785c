/*
 * Snapshot of a licence's name and its used and maximum counts, passed to the low-licence mail
 * check.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.LowLicenseNotification
{
    public class LicenseInfoForEmailNotification
    {
        public string LicenseName { get; set; }

        public int UsedLicenseCount { get; set; }
        
        public int MaxLicenseCount { get; set; }
    }
}
