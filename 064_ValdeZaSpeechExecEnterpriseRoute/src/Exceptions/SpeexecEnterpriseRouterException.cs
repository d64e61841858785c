using System;
using System.Text;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Exceptions
{
    /// <summary>
    /// Represents failure to load document type xml.
    /// </summary>
    internal sealed class InvalidDictPropXmlException : ApplicationException
    {
        /// <summary>
        /// Constructor for message and an inner exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        internal InvalidDictPropXmlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Failed to connect to the server.
    /// </summary>
    internal class RouterServerConnectionException : SpeechExec.Core.Exceptions.SpeechExecLocalizedException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public RouterServerConnectionException()
            : base(DefaultErrorMessage)
        {
        }

        /// <summary>
        /// Constructor for inner exception.
        /// </summary>
        /// <param name="ex">Inner exception.</param>
        public RouterServerConnectionException(Exception ex)
            : base(DefaultErrorMessage, ex)
        {
        }

        /// <summary>
        /// Constructor for message and a localizedMessage.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="localizedMessage">The localized error message that explains the reason for the exception.</param>
        public RouterServerConnectionException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }

        /// <summary>
        /// Constructor for message and an inner exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="ex">The exception that is the cause of the current exception.</param>
        public RouterServerConnectionException(string message, Exception ex)
            : base(message, ex)
        {
        }

        /// <summary>
        /// Declare default error message, To be redefined in child classes (otherwise the same constant would be used for all exceptions)
        /// </summary>
        protected static string m_defaultErrorMessage;
        /// <summary>
        /// Runs once, before the first instance is built, so DefaultErrorMessage is already set
        /// when the constructors pass it to the base class. Any exception escaping here would
        /// surface as a TypeInitializationException and leave the type unusable, hence the
        /// catch-all below.
        /// </summary>
        static RouterServerConnectionException()
        {
            try
            {
                // Resolved a single time in the LogCultureInfo culture and shared by every
                // instance.
                m_defaultErrorMessage = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.ResourceManager.GetString("ErrorRouterServerConnectionFailed", LogCultureInfo);
            }
            catch
            {
                // Fixed English text used whenever the resource lookup throws.
                m_defaultErrorMessage = "Connection to the server failed";
            }
        }
        /// <summary>
        /// Default error message of the error dialog
        /// </summary>
        protected static string DefaultErrorMessage
        {
            // Returns the one static field, so every instance, and any subclass that reads it,
            // sees the same value.
            get { return m_defaultErrorMessage; }
        }

        /// <summary>
        /// Return default localized error message to be displayed inside Exception Dialog. Can be rewritten in child classes
        /// </summary>
        protected override string GetDefaultLocalizedErrorMessage()
        {
            try
            {
                // Looked up on each call rather than cached, unlike DefaultErrorMessage.
                return ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings.ErrorRouterServerConnectionFailed;
            }
            catch
            {
                // Falls back to the message cached at type initialization, which may itself be the
                // English fallback.
                return DefaultErrorMessage;
            }
        }
        #region Objects serialization/deserialization
        /// <summary>
        /// Overloaded deserialization constructor
        /// </summary>
        /// <param name="info">Serialized data</param>
        /// <param name="context">Streaming context</param>
        protected RouterServerConnectionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
