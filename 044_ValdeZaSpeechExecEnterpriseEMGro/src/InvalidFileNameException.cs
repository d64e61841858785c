using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a invalid file name exception
    /// </summary>
    public sealed class InvalidFileNameException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InvalidFileNameException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // Construction writes a trace entry under this class's own name, holding the
            // unlocalized message followed by the localized one. It is logged even if the instance
            // is never thrown.
            Trace.LogEnter(nameof(InvalidFileNameException), nameof(InvalidFileNameException), "{0}, {1}", message, localizedMessage);
        }
    }
}
