/*
 * Accepts an empty string, or a PIN made only of 4 to 16 digits.
 */
using System.Text.RegularExpressions;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class PINValidator : ISettingValidator<string>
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

            // Only the exact empty string is exempt. A null value reaches Regex.IsMatch, which
            // throws ArgumentNullException.
            if (value == "")
            {
                return ValidationResult.OK;
            }

            // has only 4-16 digits characters. 
            string pattern = @"^\d{4,16}$";
            // Under default .NET options, \d also matches non-ASCII decimal digits. For example,
            // "1234" passes while "123" and "12a4" fail.
            var reg = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);

            if (reg.IsMatch(value) == false)
            {
                // Format NG
                return ValidationResult.PINFormatIsInvalid;
            }

            return ValidationResult.OK;
        }
    }
}
