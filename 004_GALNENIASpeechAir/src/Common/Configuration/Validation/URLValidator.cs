using System;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    class URLValidator : ISettingValidator<string>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate");
            }

            // Both the prefix test and the URI test must pass. A null value throws
            // NullReferenceException at StartsWith instead of returning URLIsInvalid.
            if ((!value.StartsWith("http:") && !value.StartsWith("https://"))
                || !Uri.IsWellFormedUriString(value, UriKind.Absolute))
            {
                return ValidationResult.URLIsInvalid;
            }
            
            return ValidationResult.OK;
        }
    }
}
