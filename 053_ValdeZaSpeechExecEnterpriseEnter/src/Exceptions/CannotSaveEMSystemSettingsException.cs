/*
 * Adds no fields or logic; its two message strings go straight to the SpeechExecLocalizedException
 * base constructor.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class CannotSaveEMSystemSettingsException : SpeechExecLocalizedException
    {
        internal CannotSaveEMSystemSettingsException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
