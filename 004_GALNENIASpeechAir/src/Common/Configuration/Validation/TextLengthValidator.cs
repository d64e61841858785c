namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    using NLog;

    using SDKLog = GALNENIA.SpeechAir.Common.SDKLog;

    /// <summary>
    ///   Validates if the supplied string has an acceptable size.
    /// </summary>
    internal class TextLengthValidator : ISettingValidator<string>
    {
        #region Static Fields

        /// <summary>
        ///   The logger.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        ///   The maximum allowed size for the text.
        /// </summary>
        private int _MaxLength;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TextLengthValidator" /> class.
        /// </summary>
        /// <param name="maxLength">
        ///   The maximum allowed length for the text.
        /// </param>
        public TextLengthValidator(int maxLength)
        {
            this._MaxLength = maxLength;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Validates if a text has an acceptable size
        /// </summary>
        /// <param name="value">
        /// The value to be validated, the text
        /// </param>
        /// <param name="logPropertyValue">Whether to log the value or not.</param>
        /// <returns>
        /// The validation result.
        /// </returns>
        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                // The maximum length is logged even when the value is hidden, so a failure can
                // still be explained.
                SDKLog.Enter(logger, "Validate", null, value, this._MaxLength);
            }
            else
            {
                SDKLog.Enter(logger, "Validate", null, this._MaxLength);
            }

            // The limit is inclusive and counts UTF-16 characters; a null value throws here
            // instead of returning a result.
            if (value.Length <= this._MaxLength)
            {
                return ValidationResult.OK;
            }
            else
            {
                return ValidationResult.TextIsTooLong;
            }
        }

        #endregion
    }
}
