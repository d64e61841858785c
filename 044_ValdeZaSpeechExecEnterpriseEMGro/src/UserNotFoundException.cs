using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a user not found exception
    /// </summary>
    public sealed class UserNotFoundException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public UserNotFoundException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // Construction traces the class name and both messages in "{0}, {1}" form. An instance
            // that is built but never thrown still produces this log entry.
            Trace.LogEnter(nameof(UserNotFoundException), nameof(UserNotFoundException), "{0}, {1}", message, localizedMessage);
        }
    }
}
