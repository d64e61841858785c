using System;

namespace ValdeZa.SpeechExec.Enterprise.WorkflowServer.Exceptions
{
    /// <summary>
    /// Defines the 'WorkflowServerException' class.
    /// <para>This project defines top-level exception, which extends the <see cref="System.ApplicationException"/> exception.
    /// For more information, refer <see cref="System.ApplicationException"/> Class.
    /// </para>
    /// </summary>
    internal abstract class WorkflowServerException : ApplicationException
    {
        /// <summary>
        /// Constructor. Takes the message as the string.
        /// </summary>
        /// <param name="message">Message, that contains the details of the exception.</param>
        internal WorkflowServerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor. Takes the message as the string and an exception.
        /// </summary>
        /// <param name="message">Message, that contains the details of the exception.</param>
        /// <param name="innerException">Exception to be added as inner exception.</param>
        internal WorkflowServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
