using System;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Exceptions
{
    /// <summary>
    /// Defines the 'InitializationException' class.
    /// <para>This project defines top-level exception, which extends the <see cref="WorkflowServerException"/> exception.
    /// For more information, refer <see cref="WorkflowServerException"/> and <see cref="System.ApplicationException"/> Class.
    /// </para>
    /// </summary>
    internal sealed class InitializationException : WorkflowServerException
    {
        /// <summary>
        /// Constructor. Takes the message as the string.
        /// </summary>
        /// <param name="message">Message, that contains the details of the exception.</param>
        internal InitializationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor. Takes the message as the string and an exception.
        /// </summary>
        /// <param name="message">Message, that contains the details of the exception.</param>
        /// <param name="innerException">Exception to be added as inner exception.</param>
        internal InitializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
