/*
 * Requires an SMTP AuthenticationUsername only when UseSMTPAuthentication is set; with
 * authentication off, the check passes even if the user name is empty.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Delivery
{
    public class SMTPServerUserNameNotEmptyValidator : ISettingValidator<SMTPServerSettings>
    {
        public bool Validate(SMTPServerSettings value)
        {
            Trace.LogEnter("SMTPServerUserNameNotEmptyValidator", "Validate", "{0}", value.AuthenticationUsername);

            // If authentication in use, AuthenticationUsername must not be empty
            if (!value.UseSMTPAuthentication)
            {
                return true;
            }
            // Authentication is on here, so a null or empty user name fails.
            if (string.IsNullOrEmpty(value.AuthenticationUsername))
            {
                return false;
            }

            return true;
        }
    }
}
