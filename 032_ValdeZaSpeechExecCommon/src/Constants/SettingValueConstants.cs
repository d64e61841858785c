/*
 * Holds the text forms of true and false used for settings, plus minimum, default and maximum
 * bounds for purging days and auto-backspace seconds; the private constructor blocks instances.
 */
namespace ValdeZa.SpeechExec.Common.Constants
{
    public sealed class SettingValueConstants
    {
        public const string BOOL_TRUE = "true";
        public const string BOOL_FALSE = "false";

        public const int WL_PURGINGDAYS_MIN = 1;
        public const int WL_PURGINGDAYS_DEFAULT = 30;
        public const int WL_PURGINGDAYS_MAX = 9999;

        public const int AUDIO_AUTOBACKSPACESECONDS_DEFAULT = 3; //snow-7468
        /// <summary>
        /// A double so it can hold 1.5, which still lies within the 1 to 60 bounds above and below.
        /// </summary>
        public const double AUDIO_AUTOBACKSPACESECONDS_DEFAULT_FOR_SEPLAYER = 1.5;
        public const int AUDIO_AUTOBACKSPACESECONDS_MIN = 1;     //snow-7468
        public const int AUDIO_AUTOBACKSPACESECONDS_MAX = 60;    //snow-7468



        #region Constructor

        private SettingValueConstants()
        {
        } // end SettingValueConstants
        #endregion
    }
}
