using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;
namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a cannot save group definition file exception
    /// </summary>
    public sealed class CannotSaveGroupDefinitionFileException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public CannotSaveGroupDefinitionFileException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            // The trace entry is written when the exception is constructed, not when it is thrown,
            // so every instance creates a log line. The log line holds both the plain message and
            // the localized text.
            Trace.LogEnter(nameof(CannotSaveGroupDefinitionFileException), nameof(CannotSaveGroupDefinitionFileException), "{0}, {1}", message, localizedMessage);
        }
    }
}
