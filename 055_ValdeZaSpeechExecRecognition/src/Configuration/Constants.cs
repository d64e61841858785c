/*
 * Holds an executable file name, a set of command name strings and an enum of numbered process
 * exit codes.
 */
namespace ValdeZa.SpeechExec.Recognition.Configuration
{
    public sealed class Constants
    {
        public const string APP_NAME = "SpeechExecConfigurationTool.exe";

        public const string TURN_ON_DRAGON_UITRACKING = "TurnOnDragonUITracking";

        public const string TURN_OFF_DRAGON_UITRACKING = "TurnOffDragonUITracking";

        public const string UPDATE_DICT_PROP_CONF_XML = "UpdateDictPropConfXml";

        public const string CHANGE_ROAMING_SETTINGS = "ChangeRoamingSettings";

        /// <summary>
        /// Unlike the other command strings, this value repeats the constant's own upper-case
        /// identifier.
        /// </summary>
        public const string TURN_OFF_DRAGON_UITRACKING_FOR_ALL_INSTALLED_DRAGON =
            "TURN_OFF_DRAGON_UITRACKING_FOR_ALL_INSTALLED_DRAGON";

        /// <summary>
        /// Values are fixed integers, so Success is zero and the other outcomes take 1 to 4.
        /// </summary>
        public enum ExitCodes
        {
            Success = 0,

            ArgumentNumberMismatch = 1,

            UnknownArgument = 2,

            Failed = 3,

            Cancelled = 4
        }
    }
}
