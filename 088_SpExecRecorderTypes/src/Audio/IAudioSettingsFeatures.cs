/*
 * Declares the application's audio settings that the recorder's audio manager reads and changes.
 * They cover the playback level, speed, tone and balance, the recording format, volume and
 * channels, and the acoustic cues and standby behaviour. It also has one call that opens the
 * application's preferences dialog.
 */
using ValdeZa.SpeechExec.Shared;

namespace SpExec.Recorder.Types.Audio
{
    /// <summary>
    /// The application's audio settings as the audio manager reads and changes them.
    /// </summary>
    public interface IAudioSettingsFeatures
    {
        bool AutoResumePlaybackAfterPosChange { get; set; }
        int VALevel { get; set; }
        enAudioFormat RecordingFormat { get; set; }
        WAVEFORMATEX CustomRecordingFormat { get; set; }
        bool EnableCMDForSpokenInstruction { get; set; }
        int Volume { get; set; }
        int Speed { get; set; }
        int Tone { get; set; }
        bool AcousticSpokenInstructionIndication { get; set; }
        bool EnableRecordStandby { get; set; }
        bool AcousticRecordingStartedIndication { get; set; }
        enAcousticRecordingStartedIndicationLevel AcousticRecordingStartedIndicationLevel { get; set; }
        bool PushToTalkEnabled { get; set; }
        int Balance { get; set; }
        int RecordingVolume { get; set; }
        AudioChannelMode ChannelMode { get; set; }

        /// <summary>
        /// The owner window handle is passed as an int rather than an IntPtr.
        /// </summary>
        void ShowPreferencesDialog(int handle, bool isRecorder);
    }
}
