using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Worklist.Controllers;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Play/stop of a listed dictation without opening the player (File > Play, the import list's play buttons): the
    /// first call plays the dictation (or its special instruction, "namei.ext" beside it) in the hidden player, the
    /// next call for the same file stops it.
    /// </summary>
    internal static class PlayStopToggleHelper
    {
        private static string s_playingFile;

        /// <summary>Plays or stops the dictation selected in the active grid.</summary>
        internal static void playSelectedDictation(bool bSpecialInstruction)
        {
            string file = MainGridController.ActiveController?.SelectedDictationFileSpec;
            if (!string.IsNullOrEmpty(file))
            {
                playSelectedDictation(file, bSpecialInstruction);
            }
        }

        internal static void playSelectedDictation(string sDictFileSpec, bool bSpecialInstruction)
        {
            Trace.LogEnter("PlayStopToggleHelper", "playSelectedDictation", "{0}, {1}", sDictFileSpec, bSpecialInstruction);
            string file = bSpecialInstruction
                ? Path.Combine(Path.GetDirectoryName(sDictFileSpec) ?? "", Path.GetFileNameWithoutExtension(sDictFileSpec) + "i" + Path.GetExtension(sDictFileSpec))
                : sDictFileSpec;
            bool wasPlayingIt = s_playingFile != null && StringHelper.compare(s_playingFile, file, true);
            stop();
            if (wasPlayingIt || !File.Exists(file))
            {
                return;
            }
            PlayRecController.I.playFileHidden(file);
            s_playingFile = file;
        }

        /// <summary>Stops the hidden playback, if one runs.</summary>
        internal static void stop()
        {
            if (s_playingFile != null)
            {
                s_playingFile = null;
                PlayRecController.I?.stop();
            }
        }

        /// <summary>A speech recognition dictation (DRA) plays only through Dragon, when it is used and installed.</summary>
        internal static bool IsDraPlayEnabled()
        {
            return UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.IsDragonAvailable;
        }

        /// <summary>The playback makes no temporary copies (it plays the files where they are): nothing to delete.</summary>
        internal static void deleteTempFiles()
        {
            s_playingFile = null;
        }
    }
}
