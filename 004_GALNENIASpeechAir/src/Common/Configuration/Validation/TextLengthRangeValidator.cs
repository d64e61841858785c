namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    using NLog;

    using SDKLog = GALNENIA.SpeechAir.Common.SDKLog;

    /// <summary>
    ///   Validates if the supplied string has an acceptable size.
    /// </summary>
    internal class TextLengthRangeValidator : ISettingValidator<string>
    {
        #region Static Fields

        /// <summary>
        ///   The logger.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        ///   The minimum allowed size for the text.
        /// </summary>
        private int _MinLength;

        /// <summary>
        ///   The maximum allowed size for the text.
        /// </summary>
        private int _MaxLength;

        /// <summary>
        ///   If true then empty item is allowed.
        /// </summary>
        private bool _EmptyIsValid;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TextLengthRangeValidator" /> class.
        /// </summary>
        /// <param name="minLength">
        ///   The minimum allowed length for the text.
        /// </param>
        /// <param name="maxLength">
        ///   The maximum allowed length for the text.
        /// </param>
        /// <param name="emptyIsValid">
        /// If true then empty item is allowed.
        /// </param>
        public TextLengthRangeValidator(int minLength, int maxLength, bool emptyIsValid = false)
        {
            // No check is made that the minimum is at most the maximum; if it is larger, no length
            // can pass.
            this._MinLength = minLength;
            this._MaxLength = maxLength;
            this._EmptyIsValid = emptyIsValid;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Validates if a text length is within the allowed range.
        /// </summary>
        /// <param name="value">
        /// The value to be validated
        /// </param>
        /// <param name="logPropertyValue">Whether to log the value or not.</param>
        /// <returns>
        /// The validation result.
        /// </returns>
        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate", null);
            }

            // The empty check runs first so an empty value passes even when the minimum length is
            // above zero.
            if (this._EmptyIsValid && value.Length == 0)
            {
                return ValidationResult.OK;
            }

            // Both bounds are inclusive: with 4 to 16, lengths 4 and 16 pass while 3 and 17 fail.
            if (value.Length >= this._MinLength && value.Length <= this._MaxLength)
            {
                return ValidationResult.OK;
            }
            else
            {
                return ValidationResult.TextLenghtIsOutOfRange;
            }
        }

        #endregion
    }
}
