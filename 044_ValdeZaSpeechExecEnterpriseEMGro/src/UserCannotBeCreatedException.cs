using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a user cannot be created exception
    /// </summary>
    public sealed class UserCannotBeCreatedException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public UserCannotBeCreatedException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // The constructor logs under this class's name with the plain and localized messages.
            // It adds no state beyond what the base class stores, so callers see only those two
            // texts.
            Trace.LogEnter(nameof(UserCannotBeCreatedException), nameof(UserCannotBeCreatedException), "{0}, {1}", message, localizedMessage);
        }
    }
}
