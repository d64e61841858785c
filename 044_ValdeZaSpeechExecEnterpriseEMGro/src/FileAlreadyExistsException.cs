using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a file already exists exception
    /// </summary>
    public sealed class FileAlreadyExistsException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public FileAlreadyExistsException(string message, string localizedMessage)
           : base(message, localizedMessage)
        {
            // The class name is passed as both the type and the method argument, so the log entry
            // names the exception itself. It records the unlocalized and localized messages in
            // that order.
            Trace.LogEnter(nameof(FileAlreadyExistsException), nameof(FileAlreadyExistsException), "{0}, {1}", message, localizedMessage);
        }
    }
}
