/*
 * Distinct exception type so callers can catch this case apart, with both messages stored by
 * SpeechExecLocalizedException.
 */
using ValdeZa.SpeechExec.Core.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions
{
    internal class EMSLicenseInfoVersionEmptyException : SpeechExecLocalizedException
    {
        internal EMSLicenseInfoVersionEmptyException(string message, string localizedMessage) : base(message, localizedMessage)
        {

        }
    }
}
