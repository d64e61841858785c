/*
 * Declares an exception that hands both a plain message and a localized message unchanged to its
 * base class.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.DPM.Exceptions
{
    public class DeviceResetException : SpeechExecLocalizedException
    {
        public DeviceResetException(string message, string localizedMessage) : base(message, localizedMessage)
        {
        }
    }
}
