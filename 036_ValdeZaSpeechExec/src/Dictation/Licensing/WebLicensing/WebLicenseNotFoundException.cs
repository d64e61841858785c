/*
 * Exception raised when no license id is configured and the reserved mutex is absent, carrying a
 * fixed message plus a localized resource string.
 */
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Dictation.Resources;

namespace ValdeZa.SpeechExec.Dictation.Licensing.WebLicensing
{
    public class WebLicenseNotFoundException : SpeechExecLocalizedException
    {
        public WebLicenseNotFoundException()
            : base("No valid license is found.", ErrorStrings.WebLicenseNotFound)
        {
        }
    }
}
