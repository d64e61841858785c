/*
 * A licensing error that carries a plain message, a localized message for display and the causing
 * exception, all passed to SpeechExecLocalizedException.
 */
using ValdeZa.SpeechExec.Core.Exceptions;
using System;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Exceptions
{
    public class UnknownLicensingErrorException : SpeechExecLocalizedException
    {
        public UnknownLicensingErrorException(string message, string localizedMessage, Exception innerException) 
            : base(message, localizedMessage, innerException)
        {
        }
    }
}
