using Newtonsoft.Json;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
    [JsonConverter(typeof(ValidationErrorCodeEnumStringEnumConverter))]
    public enum ValidationErrorCode
    {
        /// <summary>
        /// The unknown code is the fallback from the converter; keeping it at 2000 leaves it clear
        /// of the sequential codes below.
        /// </summary>
        VALIDATION_ERROR_UNKNOWN= 2000, //sets default to 2000 so that new codes can be added in a chance that any scenario falls out of the range

        VALIDATION_ERROR_SERVER_URL_MUST_START_WITH_HTTP_OR_HTTPS = 1,
        /// <summary>
        /// Numbering here is implicit, so this is 2 and the following codes are 3 to 6; inserting a
        /// member shifts them all.
        /// </summary>
        VALIDATION_ERROR_SERVER_URL_EMPTY,
        VALIDATION_ERROR_SERVER_URL_INVALID_CHAR,
        VALIDATION_ERROR_PORT_EMPTY,
        VALIDATION_ERROR_PORT_INVALID,
        VALIDATION_ERROR_FRIENDLY_NAME_INVALID_CHAR
    }
}
