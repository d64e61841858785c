/*
 * Fails SMTP settings with a null or empty ServerAddress; any other string passes, with no check
 * that it names a reachable host.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Delivery
{
    public class SMTPServerServerAddressNotEmptyValidator : ISettingValidator<SMTPServerSettings>
    {
        public bool Validate(SMTPServerSettings value)
        {
            Trace.LogEnter("SMTPServerServerAddressNotEmptyValidator", "Validate", "{0}", value.ServerAddress);

            // ServerAddress must not be empty
            if (string.IsNullOrEmpty(value.ServerAddress))
            {
                return false;
            }

            return true;
        }
    }
}
