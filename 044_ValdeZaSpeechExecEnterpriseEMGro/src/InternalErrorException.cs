using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;
using System;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a internal error exception
    /// </summary>
    public sealed class InternalErrorException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InternalErrorException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // This overload carries no inner exception. Both constructors log the same two
            // strings, so the log alone does not show which one built the instance.
            Trace.LogEnter(nameof(InternalErrorException), nameof(InternalErrorException), "{0}, {1}", message, localizedMessage);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        /// <param name="innerException">inner exception</param>
        public InternalErrorException(string message, string localizedMessage, Exception innerException)
          : base(message, localizedMessage, innerException)
        {
            // Only the two message strings are traced here. The inner exception is not written to
            // this log line and can only be reached through InnerException on the base class.
            // Anything that needs the underlying cause must read it from there, not from the
            // trace.
            Trace.LogEnter(nameof(InternalErrorException), nameof(InternalErrorException), "{0}, {1}", message, localizedMessage);
        }
    }
}
