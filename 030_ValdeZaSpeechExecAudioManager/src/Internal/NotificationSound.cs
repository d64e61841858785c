using System.IO;
using System.Media;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.AudioManager.Internal
{
    /// <summary>
    /// Plays the short sounds that tell the user that recording starts or that a spoken instruction
    /// is to be entered. They are played to the end before the caller goes on.
    /// </summary>
    internal static class NotificationSound
    {
        internal static void PlayRecordingStarted(enAcousticRecordingStartedIndicationLevel level)
        {
            switch (level)
            {
                case enAcousticRecordingStartedIndicationLevel.Low:
                    Play(Properties.Resources.RecordingStartedNotifyLow);
                    break;
                case enAcousticRecordingStartedIndicationLevel.Mid:
                    Play(Properties.Resources.RecordingStartedNotifyMid);
                    break;
                default:
                    Play(Properties.Resources.RecordingStartedNotify);
                    break;
            }
        }

        internal static void PlayEnterSpokenInstruction()
        {
            Play(Properties.Resources.EnterSpokenInstructionNotify);
        }

        private static void Play(Stream sound)
        {
            using (sound)
            using (var player = new SoundPlayer(sound))
            {
                player.PlaySync();
            }
        }
    }
}
