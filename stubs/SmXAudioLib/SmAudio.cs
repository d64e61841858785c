// Stand-in for the interfaces of the SpeechMagic audio COM engine (ValdeZa.SpeechMagic.SmXAudioLib).
using System;

namespace ValdeZa.SpeechMagic.SmXAudioLib
{
    /// <summary>
    /// The global playback and recording levels of the engine.
    /// </summary>
    public interface IAudioFeatures
    {
        int GlobalWaveVolume { get; set; }
        int GlobalWaveInVolume { get; set; }
        bool GlobalWaveInMute { get; set; }
        int GlobalWaveBalance { get; set; }
        int GlobalTone { get; set; }
        int GlobalPlaybackSpeed { get; set; }
    }

    /// <summary>
    /// The engine: one sound file at a time, positions and lengths in milliseconds.
    /// </summary>
    public interface ISmAudio : IAudioFeatures
    {
        void Initialize();
        void Deinitialize();

        SmXAudioState State { get; }

        SmXFileType NewFileType { get; set; }
        SmXAudioFormat NewFileFormat { get; set; }
        void NewFile();
        void OpenFile(string fileName);
        void SaveFile();
        void SaveFileAs(string fileName);
        void CloseFile();
        bool OpenReadOnly { get; set; }
        string FileName { get; }
        bool FileModified { get; }
        bool IsEncrypted { get; }
        string EncryptionPassword { get; set; }
        SmXAudioFormat AudioFormat { get; }
        SmXAudioWAVEFORMATEX WaveFormat { get; }

        int SoundLength { get; }
        int SoundPosition { get; set; }
        SmXRecordMode RecordMode { get; set; }
        void Play();
        void PlayFromTo(int from, int to);
        void Stop();
        void Record();
        void RecordPause();
        void FastForward();
        void FastRewind();
        void Delete(int from, int to);
        void UndoDelete();
        void RecordSpokenInstruction();
        void SetIndexMark();

        int VORLevel { get; set; }
        int WindingSpeed { get; set; }
        bool AudioFeedback { get; set; }
        int AutoBackspaceInterval { get; set; }
        bool HandsFreeMode { get; set; }
        bool AcousticRecordStandbyIndication { get; set; }
        int PreferredWaveOutDeviceId { get; set; }
        int PreferredWaveInDeviceId { get; set; }
        SmXChannelConfiguration ChannelConfiguration { get; set; }

        bool get_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device);
        void set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device, bool value);
        bool get_ControlDeviceButtons(SmXAudioControlDevice device);
        void set_ControlDeviceButtons(SmXAudioControlDevice device, bool value);
        bool get_AudioResourceAvailable(SmXAudioResource resource);
        void ActivateDeviceControl();
        void DeactivateDeviceControl();
    }

    /// <summary>
    /// Events of the engine. They are raised on the engine's timer thread while it plays, winds or
    /// records, and on the caller's thread for the calls that change state.
    /// </summary>
    public interface _ISmAudioEvents_Event
    {
        event Action<SmXAudioState> StateChanged;
        event Action<int> PositionChanged;
        event Action<int> LengthChanged;
        event Action<int, int> LevelChanged;
        event Action<SmXAudioError> Error;
        event Action<SmXAudioControlDeviceEvent, SmXAudioControlDevice> ControlDeviceEvent;
    }

    /// <summary>
    /// Coclass interface of the engine.
    /// </summary>
    public interface SmAudio : ISmAudio, _ISmAudioEvents_Event
    {
    }
}
