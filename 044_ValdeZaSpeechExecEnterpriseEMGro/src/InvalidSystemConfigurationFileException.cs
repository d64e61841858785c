using ValdeZa.SpeechExec.Core.Debug;
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EMGroupManager
{
    /// <summary>
    /// Represents a invalid system configuration file exception
    /// </summary>
    public sealed class InvalidSystemConfigurationFileException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="localizedMessage">localized message</param>
        public InvalidSystemConfigurationFileException(string message, string localizedMessage)
          : base(message, localizedMessage)
        {
            // The trace records the class name twice, as both type and member, followed by the
            // plain message and the localized message separated by a comma. It happens at
            // construction time, before any throw.
            Trace.LogEnter(nameof(InvalidSystemConfigurationFileException), nameof(InvalidSystemConfigurationFileException), "{0}, {1}", message, localizedMessage);
        }
    }
}
