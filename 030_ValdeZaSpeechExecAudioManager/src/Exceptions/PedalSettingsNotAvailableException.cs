namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
    using System;
    using SpeechExec.Core.Exceptions;
    using Resources;
    
    /// <summary>
    /// Exception raised if an attempt is made to set the behaviour of a connected Foot Control while in "Automatic Pedal Detection" mode.
    /// </summary>
    public class PedalSettingsNotAvailableException : SpeechExecLocalizedException
    {
        #region .ctor

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="message">The message.</param>
        public PedalSettingsNotAvailableException(string message) : base(message)
        {
        }

        /// <summary>
        /// Additional constructor having localized message for the exception.
        /// </summary>
        /// <param name="message">Message string.</param>
        /// <param name="localizedMessage">Localized message string.</param>
        public PedalSettingsNotAvailableException(string message, string localizedMessage) : base(message, localizedMessage)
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
            // Any failure in the translation lookup is swallowed here, so reporting this error
            // cannot itself raise a different exception.
            try
            {
                return ErrorStrings.FootControlPedalSettingsUnavailable;
            }
            catch
            {
                // Fixed English text for when translations cannot be loaded. This is the only
                // message here that does not depend on the resource files.
                return "The connected Foot Control device does not support pedal style changes.";
            }
        }

        #endregion
    }
}
