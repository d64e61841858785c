/*
 * Holds the licence server's user-scoped settings in one synchronized instance, Default. The
 * constructor registers EnterpriseLicenseSettingsProvider and points every declared property at
 * it, so loading and saving go through that provider. Each property reads and writes the base
 * indexer by its own name, and the attribute defaults apply until stored values are loaded.
 */
using System.Configuration;

namespace ValdeZa.SpeechExec.Enterprise.LicenseServer.Properties
{
    /// <summary>
    /// The license server's notification and Health Scanner settings, kept by EnterpriseLicenseSettingsProvider in
    /// EnterpriseLicenseServer.settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so threads of the server can use Default at the same
        /// time.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        public Settings()
        {
            // The provider is added to Providers and then set on every property; without the loop
            // the properties would keep the provider the base class chose for them, and the values
            // would be stored elsewhere.
            var settingsProvider = new EnterpriseLicenseSettingsProvider();
            Providers.Add(settingsProvider);
            foreach (SettingsProperty property in Properties)
            {
                property.Provider = settingsProvider;
            }
        }

        /// <summary>The delivery settings (SMTP profile) of the notification mails, Base64.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DeliveryInfo
        {
            // Stored as text; the getter returns it unchanged, and the default is the empty
            // string.
            get => (string)this["DeliveryInfo"];
            set => this["DeliveryInfo"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsLicenseNotificationEnabled
        {
            // Off by default, so no low-licence mail is sent until it is switched on.
            get => (bool)this["IsLicenseNotificationEnabled"];
            set => this["IsLicenseNotificationEnabled"] = value;
        }

        /// <summary>Percentage of a licence's use at which the low licence mail is sent.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("90")]
        public ushort LicenseNotificationThreshold
        {
            // The indexer hands back the value already converted to ushort, so the threshold
            // ranges from 0 to 65535; the default is 90.
            get => (ushort)this["LicenseNotificationThreshold"];
            set => this["LicenseNotificationThreshold"] = value;
        }

        /// <summary>Recipients of the notification mails, separated by ';'.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LicenseNotificationRecipients
        {
            get => (string)this["LicenseNotificationRecipients"];
            set => this["LicenseNotificationRecipients"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsLicenseExpirationNotificationEnabled
        {
            // On by default, unlike IsLicenseNotificationEnabled above.
            get => (bool)this["IsLicenseExpirationNotificationEnabled"];
            set => this["IsLicenseExpirationNotificationEnabled"] = value;
        }

        /// <summary>The services the Health Scanner scans, a JSON array of HealthScanConfigurationItem.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string HealthScannerSettings
        {
            get => (string)this["HealthScannerSettings"];
            set => this["HealthScannerSettings"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("300")]
        public int HealthScanIntervalInSeconds
        {
            // Default 300 seconds, that is one scan every five minutes unless changed.
            get => (int)this["HealthScanIntervalInSeconds"];
            set => this["HealthScanIntervalInSeconds"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int HealthScanTimeoutInSeconds
        {
            // Default 10 seconds per scan.
            get => (int)this["HealthScanTimeoutInSeconds"];
            set => this["HealthScanTimeoutInSeconds"] = value;
        }
    }
}
