namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    using System.Text.RegularExpressions;

    using NLog;

    using SDKLog = GALNENIA.SpeechAir.Common.SDKLog;

    /// <summary>
    ///   Checks if text is valid screenlock password text.
    /// </summary>
    internal class ScreenLockPasswordValidator : ISettingValidator<string>
    {
        #region Static Fields

        /// <summary>
        ///   The logger.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Validates a screenlock password value.
        /// </summary>
        /// <param name="value">
        /// The value to be validated
        /// </param>
        /// <param name="logPropertyValue">
        /// Whether to log the value or not.
        /// </param>
        /// <returns>
        /// The validation result.
        /// </returns>
        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            // The value is left out of the log when the caller asks, since it is a password.
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate", null);
            }

            // An empty string clears the password and passes; null is not handled here, so it goes
            // on to the regex.
            if (value == "")
            {
                return ValidationResult.OK;
            }

            // The pattern requires 4 to 16 characters, at least one of them an ASCII letter;
            // "1234" fails and "a123" passes. Singleline lets "." match newlines too.
            Regex regEx = new Regex(@"^(?=.*[A-Za-z]).{4,16}$", RegexOptions.Singleline);
            if (!regEx.IsMatch(value))
            {
                return ValidationResult.ScreenLockPasswordIsInvalid;
            }

            return ValidationResult.OK;
        }

        #endregion
    }
}
