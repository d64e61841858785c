/*
 * Accepts an account only when its ID parses as an Int32, so null, empty, "12a" or "3000000000"
 * fail, while "-5" passes.
 */
using ValdeZa.SpeechExec;

namespace SpeechService.Common.Settings.Validation.Account
{
    public class SpeechLiveAccountIDNumericValidator : ISettingValidator<SpeechLiveAccount>
    {
        public bool Validate(SpeechLiveAccount value)
        {
            Trace.LogEnter("SpeechLiveAccountIDNumericValidator", "Validate", "{0}", value.ID);

            // ID must be numeric
            int ignored;
            return int.TryParse(value.ID, out ignored);
        }
    }
}
