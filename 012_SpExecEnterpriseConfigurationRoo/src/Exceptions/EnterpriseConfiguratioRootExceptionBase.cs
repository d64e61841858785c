namespace SpExec.Enterprise.ConfigurationRoot.Exceptions
{
    using ValdeZa.SpeechExec;
    using ValdeZa.SpeechExec.Core.Exceptions;
    using System;

    /// <summary>
    /// Core configuration root exception with no additional features.
    /// </summary>
    public class EnterpriseConfiguratioRootExceptionBase : SpeechExecLocalizedException
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseConfiguratioRootExceptionBase"/> class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="localizedMessage">
        /// The localized message that describes the error.
        /// </param>
        public EnterpriseConfiguratioRootExceptionBase(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // Constructing this exception is traced with both messages.
            Trace.LogEnter("EnterpriseConfiguratioRootExceptionBase", "EnterpriseConfiguratioRootExceptionBase", "{0}, {1}", message, localizedMessage);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterpriseConfiguratioRootExceptionBase"/> class.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="localizedMessage">
        /// The message that describes the error.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception. If the
        /// <paramref name="innerException"/> parameter is not a null reference, the current exception is raised in a
        /// catch block that handles the inner exception.
        /// </param>
        public EnterpriseConfiguratioRootExceptionBase(string message, string localizedMessage, Exception innerException)
            : base(message, localizedMessage, innerException)
        {
            // The inner exception is passed to the base but not traced.
            Trace.LogEnter("EnterpriseConfiguratioRootExceptionBase", "EnterpriseConfiguratioRootExceptionBase", "{0}, {1}", message, localizedMessage);
        }
        #endregion constructors
    }
}
