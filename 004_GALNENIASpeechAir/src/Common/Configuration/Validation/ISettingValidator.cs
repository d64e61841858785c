namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    /// <summary>
    /// The interface for a setting validator that validates setting values.
    /// </summary>
    /// <typeparam name="DATATYPE">
    /// The type of object the validator validates
    /// </typeparam>
    internal interface ISettingValidator<DATATYPE>
    {
        /// <summary>
        /// Validates a setting value.
        /// </summary>
        /// <param name="value">
        ///   The value to be validated
        /// </param>
        /// <param name="logPropertyValue">Whether to log the value or not.</param>
        /// <returns>
        ///   The validation result.
        /// </returns>
        ValidationResult Validate(DATATYPE value, bool logPropertyValue = true);
    }
}
