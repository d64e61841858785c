using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a invalid group definition file exception
    /// </summary>
    public sealed class InvalidGroupDefnintionFileException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InvalidGroupDefnintionFileException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // The type name is spelled "Defnintion", and nameof passes that spelling into the
            // trace. Renaming the class changes the logged name and breaks every catch site that
            // names this type.
            Trace.LogEnter(nameof(InvalidGroupDefnintionFileException), nameof(InvalidGroupDefnintionFileException), "{0}, {1}", message, localizedMessage);
        }
    }
}
