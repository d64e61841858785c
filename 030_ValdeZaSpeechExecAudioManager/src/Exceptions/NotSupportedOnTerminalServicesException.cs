namespace ValdeZa.SpeechExec.AudioManager.Exceptions
{
    using System;
    using SpeechExec.Core.Exceptions;
    using Resources;
    
    /// <summary>
    /// Exception raised when Audio manager is accessed in an unsupported "Terminal services" environment.
    /// </summary>
    public class NotSupportedOnTerminalServicesException : SpeechExecLocalizedException
    {
        #region .ctor

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="message">The message.</param>
        public NotSupportedOnTerminalServicesException(string message) : base(message)
        {
        }

        /// <summary>
        /// Additional constructor having localized message for the exception.
        /// </summary>
        /// <param name="message">Message string.</param>
        /// <param name="localizedMessage">Localized message string.</param>
        public NotSupportedOnTerminalServicesException(string message, string localizedMessage) : base(message, localizedMessage)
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
            // The catch takes any exception from the resource lookup, so this method always
            // returns text and never throws while the error is being reported.
            try
            {
                return ErrorStrings.SpeechMikeFunctionalityNotSupportedUnderCitrixTs;
            }
            catch
            {
                // Fixed English fallback for when translations cannot be loaded. Keep its meaning
                // in step with the resource string above.
                return "This SpeechMike functionality is not supported under Citrix/Terminal Services.";
            }
        }

        #endregion
    }
}
