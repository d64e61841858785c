/*
 * Checks that the account Login has an email format, using the shared check inherited from
 * EmailFormatValidator; that check alone decides the result, including for an empty Login.
 */
using SpeechService.Common.Settings.Validation.Common;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountLoginEmailFormatValidator : EmailFormatValidator, ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("SpeechLiveAccountLoginEmailFormatValidator", "Validate", "{0}", value.Login);

            // Check if Login has a valid e-mail format
            return ValidateEmailFormat(value.Login);
        }
    }
}
