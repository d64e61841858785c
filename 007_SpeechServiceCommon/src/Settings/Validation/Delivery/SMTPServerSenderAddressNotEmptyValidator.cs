/*
 * Fails SMTP settings whose SenderAddress is null or empty; a string of spaces passes, and its
 * format is not examined here.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Delivery
{
    public class SMTPServerSenderAddressNotEmptyValidator : ISettingValidator<SMTPServerSettings>
    {
        public bool Validate(SMTPServerSettings value)
        {
            Trace.LogEnter("SMTPServerSenderAddressNotEmptyValidator", "Validate", "{0}", value.SenderAddress);

            // Check if SenderAddress is not empty
            if (string.IsNullOrEmpty(value.SenderAddress))
            {
                return false;
            }

            return true;
        }
    }
}
