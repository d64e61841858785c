namespace ValdeZa.SpeechExec.Common.Enums
{
    /// <summary>
    /// Enum for product key validation result values.
    /// </summary>
    public enum ProductKeyValidationResult
    {
        /// <summary>
        /// Implicit values start at 0 with InvalidKey, so default(ProductKeyValidationResult) is
        /// InvalidKey.
        /// </summary>
        InvalidKey,
        InvalidPrefix,
        Valid
    }
}
