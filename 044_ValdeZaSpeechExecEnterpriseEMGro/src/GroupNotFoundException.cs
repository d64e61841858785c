using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a group not found exception
    /// </summary>
    public sealed class GroupNotFoundException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public GroupNotFoundException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // The trace call uses the "{0}, {1}" format, so the logged line is the plain message,
            // a comma, then the localized message. A null argument is passed to the formatter
            // unchanged.
            Trace.LogEnter(nameof(GroupNotFoundException), nameof(GroupNotFoundException), "{0}, {1}", message, localizedMessage);
        }
    }
}
