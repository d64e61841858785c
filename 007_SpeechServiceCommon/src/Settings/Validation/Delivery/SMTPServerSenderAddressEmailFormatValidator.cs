/*
 * Checks that the SMTP SenderAddress has an email format through the inherited
 * EmailFormatValidator check, whose answer is returned unchanged; the settings object must not be
 * null.
 */
using SpeechService.Common.Settings.Validation.Common;

namespace SpeechService.Common.Settings.Validation.Delivery
{
    public class SMTPServerSenderAddressEmailFormatValidator : EmailFormatValidator, ISettingValidator<SMTPServerSettings>
    {
        public bool Validate(SMTPServerSettings value)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SMTPServerSenderAddressEmailFormatValidator", "Validate", "{0}", value.SenderAddress);

            // Check if SenderAddress has a valid e-mail format
            return ValidateEmailFormat(value.SenderAddress);
        }
    }
}
