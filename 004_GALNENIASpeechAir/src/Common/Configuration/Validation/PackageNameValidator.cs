/*
 * Accepts dot-separated names in which every segment starts with a lowercase letter or underscore,
 * followed by lowercase letters, digits or underscores.
 */
using System.Text.RegularExpressions;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class PackageNameValidator : ISettingValidator<string>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// パッケージ名のバリデータ
        /// </summary>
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

            // For example, "com.example.app" passes, while "Com.app", "com..app", "1app" and the
            // empty string fail with PackageNameIsInvalid. A null value makes IsMatch throw
            // ArgumentNullException.
            string pattern = @"^[a-z_][a-z0-9_]*(\.[a-z_][a-z0-9_]*)*$";
            var reg = new Regex(pattern, RegexOptions.Singleline);

            if (reg.IsMatch(value) == false)
            {
                // Format NG
                return ValidationResult.PackageNameIsInvalid;
            }

            return ValidationResult.OK;
        }
    }
}
