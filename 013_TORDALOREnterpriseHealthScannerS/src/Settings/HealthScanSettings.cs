/*
 * Exposes typed properties that read and write named values in another ApplicationSettingsBase
 * passed to the constructor, not in this object's own property collection. Each getter casts the
 * stored object directly, so a value of another type, or null for the bool, ushort and int
 * properties, makes the getter throw instead of returning a default.
 */
using System.Configuration;

namespace TORDALOR.Enterprise.HealthScannerServer.Settings
{
    public class HealthScanSettings : ApplicationSettingsBase
    {
        private ApplicationSettingsBase m_underlying;

        public HealthScanSettings(ApplicationSettingsBase underlyingSettingsStore)
        {
            m_underlying = underlyingSettingsStore;
        }

        public string DeliveryInfo
        {
            // Setters change the value only in memory on the underlying store; keeping the change
            // needs a Save call on that store.
            get => (string)m_underlying["DeliveryInfo"];
            set => m_underlying["DeliveryInfo"] = value;
        }

        public bool IsLicenseNotificationEnabled
        {
            get => (bool)m_underlying["IsLicenseNotificationEnabled"];
            set => m_underlying["IsLicenseNotificationEnabled"] = value;
        }

        public ushort LicenseNotificationThreshold
        {
            get => (ushort)m_underlying["LicenseNotificationThreshold"];
            set => m_underlying["LicenseNotificationThreshold"] = value;
        }

        public string LicenseNotificationRecipients
        {
            get => (string)m_underlying["LicenseNotificationRecipients"];
            set => m_underlying["LicenseNotificationRecipients"] = value;
        }

        public string HealthScannerSettings
        {
            get => (string)m_underlying["HealthScannerSettings"];
            set => m_underlying["HealthScannerSettings"] = value;
        }

        public int HealthScanIntervalInSeconds
        {
            get => (int)m_underlying["HealthScanIntervalInSeconds"];
            set => m_underlying["HealthScanIntervalInSeconds"] = value;
        }

        public int HealthScanTimeoutInSeconds
        {
            get => (int)m_underlying["HealthScanTimeoutInSeconds"];
            set => m_underlying["HealthScanTimeoutInSeconds"] = value;
        }

        public int HealthScanWaitInSeconds
        {
            get => (int)m_underlying["HealthScanWaitInSeconds"];
            set => m_underlying["HealthScanWaitInSeconds"] = value;
        }
    }
}
