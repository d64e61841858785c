/*
 * Numeric error codes for roaming configuration failures, kept together in the 500 range.
 */
namespace ValdeZa.SpeechExec.Recognition.Configuration
{
    public static class ConfigurationErrorConstants
    {
        public const int ROAMING_ERROR = 500;

        public const int ROAMING_NO_PERMISSION_TO_WRITE_IN_ROAMING_DIRECTORY = 501;

        public const int ROAMING_NO_PERMISSION = 502;
    }
}
