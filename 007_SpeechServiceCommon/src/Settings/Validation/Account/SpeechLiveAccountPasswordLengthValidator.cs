/*
 * Requires the account Password to have at least five characters, so "abcd" fails and "abcde"
 * passes; a null Password throws instead of returning false.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountPasswordLengthValidator : ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            Trace.LogEnter("SpeechLiveAccountPasswordLengthValidator", "Validate");

            // Password must have at least 5 characters
            return value.Password.Length >= 5;
        }
    }
}
