namespace TORDALOR.Enterprise.HealthScannerInterface.Configuration
{
    /// <summary>
    /// License notification and health scanner settings kept together so callers can save them with
    /// one Save call.
    /// </summary>
    public interface ILicenseServerSettings
    {
        void Save();

        string DeliveryInfo { get; set; }

        bool IsLicenseNotificationEnabled { get; set; }

        ushort LicenseNotificationThreshold { get; set; }

        string LicenseNotificationRecipients { get; set; }

        /// <summary>
        ///     List of Health Scanner Configuration Items
        /// </summary>
        string HealthScannerSettings { get; set; }

        /// <summary>
        /// Gets or sets health scan interval.
        /// </summary>
        int HealthScanIntervalInSeconds { get; set; }

        /// <summary>
        /// Gets or sets health scan timeout
        /// </summary>
        int HealthScanTimeoutInSeconds { get; set; }
    }
}
