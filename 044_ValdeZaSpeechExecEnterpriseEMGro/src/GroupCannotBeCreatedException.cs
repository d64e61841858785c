using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a group cannot be created exception
    /// </summary>
    public sealed class GroupCannotBeCreatedException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public GroupCannotBeCreatedException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // Both message strings go to the trace as soon as the exception object exists. Code
            // that builds this exception ahead of time and never throws it still produces a log
            // entry.
            Trace.LogEnter(nameof(GroupCannotBeCreatedException), nameof(GroupCannotBeCreatedException), "{0}, {1}", message, localizedMessage);
        }
    }
}
