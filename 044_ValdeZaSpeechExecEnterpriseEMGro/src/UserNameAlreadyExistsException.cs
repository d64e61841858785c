using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a user name already exists exception
    /// </summary>
    public sealed class UserNameAlreadyExistsException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public UserNameAlreadyExistsException(string message, string localizedMessage)
         : base(message, localizedMessage)
        {
            // Logging happens in the constructor, so the duplicate-user error is traced at the
            // point the instance is created. The entry carries the unlocalized message first and
            // the localized text second.
            Trace.LogEnter(nameof(UserNameAlreadyExistsException), nameof(UserNameAlreadyExistsException), "{0}, {1}", message, localizedMessage);
        }
    }
}
