/*
 * Holds one fixed string constant made of a run of newline characters.
 */
namespace SpeechService.Common.Settings
{
    public static class ESSSettingConstants
    {
        public const string PASSWORD_AVAILABLE_IDENTIFIER_STRING = "\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n";
    }
}
