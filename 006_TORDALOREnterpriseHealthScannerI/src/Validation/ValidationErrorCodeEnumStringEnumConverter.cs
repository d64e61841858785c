using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValdeZa.SpeechExec;

namespace TORDALOR.Enterprise.HealthScannerInterface.Validation
{
    /// <summary>
    /// Determines behaviour when a JSON value does not correspond to a value in the enum specified
    /// </summary>
    public class ValidationErrorCodeEnumStringEnumConverter : StringEnumConverter
    {
        /// <summary>
        /// Constructs an instance of ValidationErrorCodeEnumStringEnumConverter.
        /// </summary>
        public ValidationErrorCodeEnumStringEnumConverter()
        {
            // Numbers are refused for this enum too, so a stored code must be written out by name.
            AllowIntegerValues = false;
        }

        /// <summary>
        /// Any value that is not an exact ValidationErrorCode name becomes VALIDATION_ERROR_UNKNOWN
        /// instead of failing deserialization, so codes this build does not know still read.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                if (reader != null && reader.Value != null)
                {
                    ValidationErrorCode parsedValue;
                    //do a case sensitive match of the ValidationErrorCode enum
                    if (!Enum.TryParse(reader.Value.ToString(), out parsedValue))
                    {
                        return ValidationErrorCode.VALIDATION_ERROR_UNKNOWN;
                    }
                }
                else
                {
                    // A null reader or a JSON null also yields VALIDATION_ERROR_UNKNOWN.
                    return ValidationErrorCode.VALIDATION_ERROR_UNKNOWN;
                }
            }
            catch (Exception ex)
            {
                // Errors while parsing are logged and turned into VALIDATION_ERROR_UNKNOWN, so
                // this converter never throws to the caller.
                Trace.LogError(ex);
                return ValidationErrorCode.VALIDATION_ERROR_UNKNOWN;
            }

            // Only names that parsed above get here, so the base converter sees a known name.
            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
