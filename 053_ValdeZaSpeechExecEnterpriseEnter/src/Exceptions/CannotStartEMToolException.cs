/*
 * Internal exception type: only code in the same assembly can construct it, supplying a message
 * and its localized text.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class CannotStartEMToolException : SpeechExecLocalizedException
    {
        internal CannotStartEMToolException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
