/*
 * Declares the dual COM interface for audio preferences. It covers playback values such as volume,
 * speed, tone and balance, the recording format and volume, device, feedback and
 * instruction-recording options, and Open and Save, which take no arguments. A preferences dialog
 * returns a Windows Forms DialogResult.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Dictation.Enums;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec
{
    [Guid("C194FDB0-4887-429f-A9FF-8ECF6F9A1403")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAudioSettings
    {
        string FileName { get; set; }
        bool AutoOpenSave { get; set; }
        bool AudioFeedback { get; set; }
        bool AutoBackspace { get; set; }
        Int32 AutoBackspaceInterval { get; set; }
        Int32 VALevel { get; set; }
        Int32 WindingSpeed { get; set; }
        enAudioFormat RecordingFormat { get; set; }
        /// <summary>
        /// Holds a WAVEFORMATEX structure alongside the RecordingFormat enum value.
        /// </summary>
        WAVEFORMATEX CustomRecordingFormat { get; set; }
        bool EnableCMDForSpokenInstruction { get; set; }
        bool EOLDoubleClick { get; set; }
        bool HandsFreeMode { get; set; }
        Int32 COMPort { get; set; }
        bool AcousticRecordStandbyIndication { get; set; }
        Int32 Volume { get; set; }
        Int32 Speed { get; set; }
        Int32 Tone { get; set; }
        void Open();
        void Save();

        /// <summary>
        /// hWndParent passes the parent window handle as a 32-bit Int32, and appMode takes an
        /// enAppMode value.
        /// </summary>
        DialogResult ShowPreferencesDialog(Int32 hWndParent, enAppMode appMode);
        bool AcousticSpokenInstructionIndication { get; set; }
        bool EnableRecordStandby { get; set; }
        bool AcousticRecordingStartedIndication { get; set; }
        Int32 Balance { get; set; }
        Int32 RecordingVolume { get; set; }
        enAudioChannelMode ChannelMode { get; set; }
        /// <summary>
        /// Determines whether playback is automatically continued after the user has repositioned the player.
        /// </summary>
        bool AutoResumePlaybackAfterPosChange { get; set; }

        /// <summary>
        /// Determines if push-to-talk is enabled during instructions recording.
        /// </summary>
        bool PushToTalkEnabled { get; set; }
        enAcousticRecordingStartedIndicationLevel AcousticRecordingStartedIndicationLevel { get; set; }
    }
}
