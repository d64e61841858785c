/*
 * Contract for checking one setting value of a given type, returning pass or fail.
 */
using SpeechService.Common.Enums;

namespace SpeechService.Common.Settings.Validation
{
    interface ISettingValidator<DATATYPE>
    {
        bool Validate(DATATYPE value);
    }
}
