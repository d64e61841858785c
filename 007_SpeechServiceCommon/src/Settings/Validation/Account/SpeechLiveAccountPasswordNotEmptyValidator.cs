/*
 * Fails an account whose Password is null or empty; unlike the ID and Login checks, it does not
 * pass the value to the trace call.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountPasswordNotEmptyValidator : ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            Trace.LogEnter("SpeechLiveAccountPasswordNotEmptyValidator", "Validate");

            // Password must not be empty
            return !string.IsNullOrEmpty(value.Password);
        }
    }
}
