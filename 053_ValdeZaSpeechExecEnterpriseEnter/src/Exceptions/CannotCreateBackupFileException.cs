/*
 * Exception type whose internal constructor hands a plain message and a localized message
 * unchanged to SpeechExecLocalizedException.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class CannotCreateBackupFileException : SpeechExecLocalizedException
    {
        internal CannotCreateBackupFileException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
