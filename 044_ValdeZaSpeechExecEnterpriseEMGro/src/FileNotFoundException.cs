using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a file not found exception
    /// </summary>
    public sealed class FileNotFoundException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public FileNotFoundException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // Inside this namespace, an unqualified FileNotFoundException resolves to this type
            // rather than System.IO.FileNotFoundException. Catch blocks must qualify the name to
            // get the framework type. Construction logs both messages.
            Trace.LogEnter(nameof(FileNotFoundException), nameof(FileNotFoundException), "{0}, {1}", message, localizedMessage);
        }
    }
}
