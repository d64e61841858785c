/*
 * Rejects a SpeechLive account whose ID is null or empty, while an ID of only spaces passes; the
 * account itself must not be null.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountIDNotEmptyValidator : ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            Trace.LogEnter("SpeechLiveAccountIDNotEmptyValidator", "Validate", "{0}", value.ID);

            // ID must not be empty
            return !string.IsNullOrEmpty(value.ID);
        }
    }
}
