/*
 * Fails an account whose Login is null or empty, while a Login of only spaces passes; the account
 * must not be null.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountLoginNotEmptyValidator : ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            Trace.LogEnter("SpeechLiveAccountLoginNotEmptyValidator", "Validate", "{0}", value.Login);

            // Login must not be empty
            return !string.IsNullOrEmpty(value.Login);
        }
    }
}
