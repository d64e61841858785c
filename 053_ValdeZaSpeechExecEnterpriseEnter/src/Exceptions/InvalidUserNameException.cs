/*
 * Separate catchable exception type; its internal constructor passes both message strings to
 * SpeechExecLocalizedException and adds no state.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class InvalidUserNameException : SpeechExecLocalizedException
    {
        internal InvalidUserNameException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
