/*
 * Holds the device, account, user email, role and application type strings sent together in a
 * desktop license validation ping.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Data
{
    public class DesktopLicenseValidationPingData
    {
        public string DeviceId { get; set; }
        public string AccountId { get; set; }
        public string UserEmail { get; set; }
        public string UserRole { get; set; }
        public string ApplicationType { get; set; }
        
    }
}
