namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
    using System;
    using SpeechExec.Core.Exceptions;
    using Resources;

    /// <summary>
    /// This type of exception's localized message can be parsed and displayed on the UI. This is usually meant for errors which are 'user friendly'.
    /// The localized strings are in 'Resources/ErrorStrings.resx' file.
    /// </summary>
    public class AudioException : SpeechExecLocalizedException
    {
        #region .ctor

        /// <summary>
        /// Internal constructors mean only code in this assembly can raise this exception. Other
        /// callers can catch it but cannot create it.
        /// </summary>
        internal AudioException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal AudioException(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the localized error message.
        /// </summary>
        /// <returns>Localized error message.</returns>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                return ErrorStrings.NonSpecificAudioError;
            }
            catch
            {
                // Reached when the translated string cannot be loaded. Returning fixed English
                // text keeps the error message from throwing a second exception while it is built.
                return "Some audio error occured.";
            }
        }

        #endregion
    }
}
