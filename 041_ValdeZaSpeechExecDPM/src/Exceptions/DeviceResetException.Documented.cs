using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.DPM.Exceptions
{
    /// <summary>
    /// Exception that is thrown after failed reset attempts.
    /// </summary>
    public class DeviceResetException : SpeechExecLocalizedException
    {
        /// <summary>
        /// Constructs a localisable Exception. Message is used in logfiles (english), 
        /// localizedMessage should be added to string resources and used for user display.
        /// </summary>
        /// <param name="message">Message for logfile and exception text. In English,
        /// not localized</param>
        /// <param name="localizedMessage">Message shown to user, localized.</param>
        public DeviceResetException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
        }
    }
}
