using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechMagic.Interop.SmIa;
using SpeechMagic.Interop.SmIaCore;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    /// <summary>
    /// Converts the SDK's session and audio states to the audio state of the program.
    /// </summary>
    internal class EnumConverter
    {
        /// <summary>
        /// A stop that the session asked for itself (ignoreStopEvent) gives None, which is not
        /// reported.
        /// </summary>
        public virtual AudioState ToAudioState(SessionState sessionState, AudioDeviceState audioState, bool isCommandRecognizerActive, bool ignoreStopEvent)
        {
            switch (sessionState)
            {
                case SessionState.Record:
                case SessionState.Transcribing:
                case SessionState.Recognizing:
                    return isCommandRecognizerActive ? AudioState.RecordingInCommand : AudioState.Recording;
                case SessionState.Play:
                    return audioState == AudioDeviceState.Winding ? AudioState.FastForward : AudioState.Playback;
                default:
                    return ignoreStopEvent ? AudioState.None : AudioState.Stop;
            }
        }
    }
}
