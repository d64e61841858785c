/*
 * A router exception with a fixed English message saying license settings are not configured for
 * task execution.
 */
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.Router.Exceptions.Settings
{
    internal class LicenseSettingsNotValidException : RouterException
    {
        internal LicenseSettingsNotValidException()
            : base("License settings are not properly configured for task execution")
        {
        }
    }
}
