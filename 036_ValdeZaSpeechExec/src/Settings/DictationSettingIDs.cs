/*
 * Holds the keys for the dictation audio values and the window position. These are shared by the
 * default definitions and the typed accessors in DictationSettings, and each key string names one
 * stored entry.
 */
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Settings
{
    internal sealed class DictationSettingIDs
    {
        public static SettingID        Audio_Volume = 
            new SettingID("AUDIO_VOLUME");
        public static SettingID        Audio_Tone = 
            new SettingID("AUDIO_TONE");
        public static SettingID        Audio_PlaybackSpeed = 
            new SettingID("AUDIO_PLAYBACKSPEED");
        public static SettingID        Audio_StereoChannelMode =
            new SettingID("AUDIO_STEREO_CHANNEL_MODE");

        /// <summary>
        /// The window position is kept as two separate integer keys, one for each coordinate.
        /// </summary>
        public static SettingID        Window_X_Position =
            new SettingID("WINDOW_X_POSITION");
        public static SettingID        Window_Y_Position = 
            new SettingID("WINDOW_Y_POSITION");
    }
}
