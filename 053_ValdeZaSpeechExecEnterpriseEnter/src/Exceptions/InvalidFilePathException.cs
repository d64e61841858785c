/*
 * Subclass of SpeechExecLocalizedException whose constructor forwards its message and localized
 * message to the base, adding nothing else.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class InvalidFilePathException : SpeechExecLocalizedException
    {
        internal InvalidFilePathException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
