using ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties;
using TORDALOR.Enterprise.HealthScannerInterface;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    /// <summary>
    /// Helper extension class for Server Connection Validation Status
    /// </summary>
    public static class ResultCodeExtensions
    {
        /// <summary>
        /// Extension method for getting matching localized string for Server Connection Validation status
        /// </summary>
        /// <param name="errorCode">Server Connection Validation status</param>
        /// <returns>Localized String</returns>
        public static string GetLocalizedErrorMessage(this ValidationErrorCode errorCode)
        {
            // The enum member name is the resource key, so renaming a member needs a matching
            // string resource; a missing key gives null.
            return Strings.ResourceManager.GetString(errorCode.ToString());
        }

        /// <summary>
        /// Gets server health scan step string
        /// </summary>
        /// <param name="step">Health scan step</param>
        /// <returns>Localized String</returns>
        public static string GetLocalizedString(this HealthScanStep step)
        {
            // Same lookup as above: the step name must exist as a key in Strings.
            return Strings.ResourceManager.GetString(step.ToString());
        }

        /// <summary>
        /// Gets server health scan result string
        /// </summary>
        /// <param name="result">Health scan result</param>
        /// <returns>Localized String</returns>
        public static string GetLocalizedString(this HealthScanResultCode result)
        {
            // Same lookup as above: the result code name must exist as a key in Strings.
            return Strings.ResourceManager.GetString(result.ToString());
        }
    }
}
