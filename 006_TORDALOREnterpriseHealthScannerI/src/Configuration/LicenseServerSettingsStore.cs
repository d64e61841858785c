/*
 * Exposes license notification, delivery and health scan settings as typed properties over an
 * ApplicationSettingsBase that the caller supplies. Each property reads or writes one named entry
 * in that object and casts the untyped value it gets back. Changes stay in that object until Save
 * persists them.
 */
using System.Configuration;

namespace TORDALOR.Enterprise.HealthScannerInterface.Configuration
{
    public class LicenseServerSettingsStore : ILicenseServerSettings
    {
        public LicenseServerSettingsStore(ApplicationSettingsBase LicenseServerSettings)
        {
            _Settings = LicenseServerSettings;
        }

        /// <summary>
        /// Every property uses this object. The store keeps no values of its own, so changes made
        /// through the same settings object elsewhere show up here as well.
        /// </summary>
        private ApplicationSettingsBase _Settings;

        public string DeliveryInfo
        {
            get { return (string)_Settings["DeliveryInfo"]; }
            set { _Settings["DeliveryInfo"] = value; }
        }

        public bool IsLicenseNotificationEnabled
        {
            get { return (bool) _Settings["IsLicenseNotificationEnabled"]; }
            set { _Settings["IsLicenseNotificationEnabled"] = value; }
        }

        public ushort LicenseNotificationThreshold
        {
            // Unboxing needs the stored value to be exactly a ushort. A setting stored with
            // another numeric type throws InvalidCastException instead of being converted.
            get { return (ushort) _Settings["LicenseNotificationThreshold"]; }
            set { _Settings["LicenseNotificationThreshold"] = value; }
        }

        public string LicenseNotificationRecipients
        {
            get { return (string) _Settings["LicenseNotificationRecipients"]; }
            set { _Settings["LicenseNotificationRecipients"] = value; }
        }

        /// <summary>
        ///     List of Health Scanner Configuration Items
        /// </summary>
        public string HealthScannerSettings
        {
            get { return (string) _Settings["HealthScannerSettings"]; }
            set { _Settings["HealthScannerSettings"] = value; }
        }

        /// <summary>
        /// Gets or sets health scan interval.
        /// </summary>
        public int HealthScanIntervalInSeconds
        {
            get { return (int)_Settings["HealthScanIntervalInSeconds"]; }
            set { _Settings["HealthScanIntervalInSeconds"] = value; }
        }

        /// <summary>
        /// Gets or sets health scan timeout
        /// </summary>
        public int HealthScanTimeoutInSeconds
        {
            get { return (int)_Settings["HealthScanTimeoutInSeconds"]; }
            set { _Settings["HealthScanTimeoutInSeconds"] = value; }
        }

        /// <summary>
        /// Saves new values
        /// </summary>
        public void Save()
        {
            // Writes the current values of the wrapped settings object to its storage. The setters
            // alone only change those values in memory.
            _Settings.Save();
        }
    }
}
