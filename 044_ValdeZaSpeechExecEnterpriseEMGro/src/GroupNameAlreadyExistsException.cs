using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a group name already exists
    /// </summary>
    public sealed class GroupNameAlreadyExistsException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public GroupNameAlreadyExistsException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // The exception is logged as soon as it is constructed, so an instance that is created
            // but never thrown still leaves a trace entry with the plain and localized texts.
            Trace.LogEnter(nameof(GroupNameAlreadyExistsException), nameof(GroupNameAlreadyExistsException), "{0}, {1}", message, localizedMessage);
        }
    }
}
