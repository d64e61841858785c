/*
 * Accepts an SMTP PortNumber from 1 to 65535, so 0, negatives and 65536 fail, while 25 or 587
 * pass.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Delivery
{
    public class SMTPServerServerPortValidator : ISettingValidator<SMTPServerSettings>
    {
        public bool Validate(SMTPServerSettings value)
        {
            Trace.LogEnter("SMTPServerServerPortValidator", "Validate", "{0}", value.PortNumber);

            // PortNumber must be > 0 and < 65536
            if (value.PortNumber <= 0 || value.PortNumber >= 65536)
            {
                return false;
            }

            return true;
        }
    }
}
