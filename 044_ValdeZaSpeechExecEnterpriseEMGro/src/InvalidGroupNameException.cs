using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a invalid group name exception
    /// </summary>
    public sealed class InvalidGroupNameException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InvalidGroupNameException(string message, string localizedMessage)
           : base(message, localizedMessage)
        {
            // The log entry is written in the constructor, so creating this exception always
            // traces the plain and localized messages, whether or not the instance is thrown
            // afterwards.
            Trace.LogEnter(nameof(InvalidGroupNameException), nameof(InvalidGroupNameException), "{0}, {1}", message, localizedMessage);
        }
    }
}
