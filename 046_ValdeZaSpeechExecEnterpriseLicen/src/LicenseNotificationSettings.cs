using System;
using System.Linq;

namespace ValdeZa.SpeechExec.Enterprise.LicenseClient
{
    /// <summary>
    /// Contains the settings for the license notifications
    /// </summary>
    [Serializable]
    public sealed class LicenseNotificationSettings
    {
        /// <summary>
        /// The valid licene notification threshold values are from 1..100
        /// </summary>
        private const ushort LicenseNotificationThresholdMinValue = 1;

        private const ushort LicenseNotificationThresholdMaxValue = 100;

        /// <summary>
        /// Used both as the initial value and as the fallback for any invalid threshold.
        /// </summary>
        private const ushort DefaultLicenseNotificationThreshold = 90;

        private ushort _licenseNotificationThreshold;

        public LicenseNotificationSettings()
        {
            // Goes through the property so the stored value always passes the 1..100 check from
            // the start.
            LicenseNotificationThreshold = DefaultLicenseNotificationThreshold;
        }

        /// <summary>
        /// Gets or sets a value indicating whether license notification is enabled
        /// </summary>

        public bool IsLicenseNotificationEnabled { get; set; }

        /// <summary>
        /// Gets or sets the license notification threshold (e.g. send email to notify users that they should ask for a new license)
        /// The value will be between LicenseNotificationThresholdMinValue and LicenseNotificationThresholdMaxValue values
        /// </summary>
        public ushort LicenseNotificationThreshold
        {
            get
            {
                // Validating again on read covers a zero backing field, for example after
                // deserialization skips the constructor, returning 90 instead of 0.
                return GetValidLicenseNotificationThresholdValue(_licenseNotificationThreshold);
            }

            set
            {
                _licenseNotificationThreshold = GetValidLicenseNotificationThresholdValue(value);
            }
        }
        /// <summary>
        /// Gets or sets the list of emails of the Customer and the Dealer ,to notify them of the situation that additional licenses are needed.
        /// </summary>
        public string CustomerAndDealerEmails { get; set; }

        /// <summary>
        /// Gets or sets the licence notification recipients.
        /// </summary>
        public string LicenseNotificationRecipients { get; set; }


        private ushort GetValidLicenseNotificationThresholdValue(ushort value)
        {
            // Out-of-range values fall back to the default rather than being clamped or rejected,
            // so 0 or 150 both become 90, not 1 or 100.
            if (value < LicenseNotificationThresholdMinValue || value > LicenseNotificationThresholdMaxValue)
            {
                return DefaultLicenseNotificationThreshold;
            }

            return value;
        }
    }
}
