using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a invalid user name exception
    /// </summary>
    public sealed class InvalidUserNameException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InvalidUserNameException(string message, string localizedMessage)
         : base(message, localizedMessage)
        {
            // Every construction writes a trace line with both message strings. The constructor
            // only forwards them to the base class and checks neither one, so null or empty text
            // reaches the log unchanged.
            Trace.LogEnter(nameof(InvalidUserNameException), nameof(InvalidUserNameException), "{0}, {1}", message, localizedMessage);
        }
    }
}
