namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    using System;
    using System.IO;

    using NLog;

    using SDKLog = GALNENIA.SpeechAir.Common.SDKLog;

    /// <summary>
    ///   The wallpaper file path validator.
    /// </summary>
    internal class WallpaperFilePathValidator : ISettingValidator<string>
    {
        #region Static Fields

        /// <summary>
        ///   The logger.
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #endregion

        #region Public Methods and Operators
 
        /// <summary>
        /// Validates a wallpaper file path value.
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

            // Null or empty means no wallpaper is set, so it passes without checking the file.
            if (string.IsNullOrEmpty(value))
            {
                return ValidationResult.OK;
            }
            
            try
            {
                // Path.GetExtension throws on illegal path characters; the catch below turns that
                // into PathIsInvalid.
                var extension = Path.GetExtension(value);
                // The extension check ignores case, so ".JPG" and ".Png" are accepted.
                if (string.Compare(extension, ".jpg", true) != 0 && string.Compare(extension, ".png", true) != 0)
                {
                    return ValidationResult.WallpaperExtensionIsInvalid;
                }

                // This call is made only to throw when the file is missing or cannot be reached;
                // its result is not used.
                File.GetAttributes(value);
            }
            catch (Exception ex)
            {
                logger.Error("Wallpaper file path is invalid. Exception: " + ex.ToString());
                return ValidationResult.PathIsInvalid;
            }

            return ValidationResult.OK;
        }

        #endregion
    }
}
