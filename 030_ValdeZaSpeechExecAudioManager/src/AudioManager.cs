using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SpExec.Recorder.Types.Audio;
using SpExec.Recorder.Types.UI;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.AudioManager.Exceptions;
using ValdeZa.SpeechExec.AudioManager.ExtensionMethods;
using ValdeZa.SpeechExec.AudioManager.Interfaces;
using ValdeZa.SpeechExec.AudioManager.Internal;
using ValdeZa.SpeechExec.Shared;
using SmAudio = ValdeZa.SpeechMagic.SmXAudioLib.SmAudio;
using SmAudioClass = ValdeZa.SpeechMagic.SmXAudioLib.SmAudioClass;
using SmXAudioState = ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState;
using SmXAudioError = ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError;
using SmXAudioControlDevice = ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioControlDevice;
using SmXAudioControlDeviceEvent = ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioControlDeviceEvent;
using SmXAudioResource = ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioResource;
using SmXFileType = ValdeZa.SpeechMagic.SmXAudioLib.SmXFileType;
using SmXRecordMode = ValdeZa.SpeechMagic.SmXAudioLib.SmXRecordMode;

namespace ValdeZa.SpeechExec.AudioManager
{
    /// <summary>
    /// The audio of a dictation: creates, opens, records, plays and saves one sound file through the
    /// audio engine, and reports the engine's state, position, length and level as its own events.
    /// </summary>
    public class AudioManager : ISmAudioFunctionality
    {
        private const string CLASS_NAME = "AudioManager";

        /// <summary>
        /// Name of the mutex whose presence lets recording go ahead before a licence has been
        /// requested ("reserved resource use"). The audio manager never creates it.
        /// </summary>
        public const string Reserved = "ValdeZa.SpeechExec.AudioManager.Reserved";

        private readonly SmAudio _smAudio;
        private readonly IAudioSettingsFeatures _audioSettings;
        private readonly IAudioFeatures _audioFeatures;
        private RecordMode _recordMode = RecordMode.Insert;
        private bool _speechMikeAirOutOfRange;

        #region Events

        public event Action<Exception> ExceptionOccured;
        public event Action<bool> SpeechMikeAirOutOfRangeStateChanged;
        public event Action<SmAudioErrors, bool> SmAudioErrorOccured;
        public event Action<AudioState> AudioStateChanged;
        /// <summary>Raised by the recorder's commands when the dictation is finished or closed.</summary>
        public event Action DictationClosed;
        /// <summary>Raised by the recorder's commands when the dictation is suspended.</summary>
        public event Action HideNeeded;
        public event Action<AudioControlDeviceEvent, AudioControlDeviceType> AudioControlDeviceEventOccured;
        public event Action<int> SoundLengthChanged;
        public event Action<int> SoundPositionChanged;
        /// <summary>Level of the sound being played or recorded, 0..100, the mean of both channels.</summary>
        public event Action<int> VolumeChanged;
        public event Action<int, int> VolumeStereoChanged;

        #endregion

        public AudioManager(AudioManagerParameter parameter)
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME, "IsRecorder: {0}", parameter.IsRecorder);
            _smAudio = parameter.SmAudio ?? new SmAudioClass();
            IsRecorder = parameter.IsRecorder;
            _audioSettings = parameter.AudioSettings;
            _audioFeatures = parameter.AudioFeatures;
            SpecialInstruction = parameter.SpecialInstruction;
            RegisterSmAudioEvents();
        }

        #region Properties

        public bool IsRecorder { get; }

        /// <summary>The special instruction of the dictation, for the recorder's commands.</summary>
        public ISpecialInstructionExtended SpecialInstruction { get; }

        /// <summary>The application's audio settings, for the recorder's volume and speed controls.</summary>
        public IAudioSettingsFeatures AudioSettings => _audioSettings;

        /// <summary>When true, recording always goes to the end of the sound.</summary>
        public bool ForceAppendMode { get; set; }

        public RecordMode RecordMode
        {
            get { return ForceAppendMode ? RecordMode.Append : _recordMode; }
            set { _recordMode = value; }
        }

        public string FilePath => _smAudio.FileName;

        public AudioState State => _smAudio.State.ToAudioState();

        public bool FileModified => _smAudio.FileModified;

        /// <summary>A player opens every dictation read-only; a recorder only those it may not write.</summary>
        public bool IsDictationOpenedReadOnly => _smAudio.OpenReadOnly;

        /// <summary>Length of the sound in milliseconds.</summary>
        public int SoundLength => _smAudio.SoundLength;

        /// <summary>
        /// Position in milliseconds. Moving it during playback stops the playback, unless the
        /// settings ask to resume it after a position change.
        /// </summary>
        public int SoundPosition
        {
            get { return _smAudio.SoundPosition; }
            set
            {
                Trace.LogEnter(CLASS_NAME, nameof(SoundPosition), "{0}", value);
                if (State == AudioState.Play)
                {
                    _smAudio.Stop();
                    _smAudio.SoundPosition = value;
                    if (_audioSettings != null && _audioSettings.AutoResumePlaybackAfterPosChange)
                    {
                        _smAudio.Play();
                    }
                    return;
                }
                _smAudio.SoundPosition = value;
            }
        }

        /// <summary>Start of the selection in milliseconds, as the recorder's selection marks set it.</summary>
        public int SelectionStart { get; set; }

        /// <summary>End of the selection in milliseconds.</summary>
        public int SelectionEnd { get; set; }

        public int Volume => _smAudio.GlobalWaveVolume;

        public enAudioFormat AudioFormat => _smAudio.AudioFormat.ToenAudioFormat();

        public WAVEFORMATEX CustomAudioFormat => _smAudio.WaveFormat.ToWAVEFORMATEX();

        /// <summary>True while the sound that announces the start of a recording plays.</summary>
        public bool IsPlayingRecordingNotificationSound { get; private set; }

        public bool IsRunningInTerminalServices => SystemInformation.TerminalServerSession;

        #endregion

        #region Initialization

        /// <summary>
        /// Whether the recorder's commands (finish, suspend, delete selection, exit) run their own
        /// handling or leave it to the application.
        /// </summary>
        public Dictionary<UIControlEvent, bool> UIControlEventDefaultHandling { get; private set; } = new Dictionary<UIControlEvent, bool>();

        public void InitializeUIDefaultHandling(Dictionary<UIControlEvent, bool> defaultHandling)
        {
            Trace.LogEnter(CLASS_NAME, nameof(InitializeUIDefaultHandling));
            UIControlEventDefaultHandling = new Dictionary<UIControlEvent, bool>(defaultHandling);
        }

        public void EnableUIControlEventDefaultHandling(UIControlEvent uiControlEvent, bool enabled)
        {
            Trace.LogEnter(CLASS_NAME, nameof(EnableUIControlEventDefaultHandling), "{0}, {1}", uiControlEvent, enabled);
            UIControlEventDefaultHandling[uiControlEvent] = enabled;
        }

        /// <summary>
        /// Initializes the engine, then lets the application apply its audio settings to it.
        /// </summary>
        public void InitializeAudioControl()
        {
            Trace.LogEnter(CLASS_NAME, nameof(InitializeAudioControl));
            _smAudio.Initialize();
            _audioFeatures?.InitAudioControl();
        }

        public void Deinitialize()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Deinitialize));
            UnregisterSmAudioEvents();
            _smAudio.Deinitialize();
        }

        public void UnregisterSmAudioEvents()
        {
            Trace.LogEnter(CLASS_NAME, nameof(UnregisterSmAudioEvents));
            _smAudio.StateChanged -= OnSmAudioStateChanged;
            _smAudio.PositionChanged -= OnSmAudioPositionChanged;
            _smAudio.LengthChanged -= OnSmAudioLengthChanged;
            _smAudio.LevelChanged -= OnSmAudioLevelChanged;
            _smAudio.Error -= OnSmAudioError;
            _smAudio.ControlDeviceEvent -= OnSmAudioControlDeviceEvent;
        }

        private void RegisterSmAudioEvents()
        {
            _smAudio.StateChanged += OnSmAudioStateChanged;
            _smAudio.PositionChanged += OnSmAudioPositionChanged;
            _smAudio.LengthChanged += OnSmAudioLengthChanged;
            _smAudio.LevelChanged += OnSmAudioLevelChanged;
            _smAudio.Error += OnSmAudioError;
            _smAudio.ControlDeviceEvent += OnSmAudioControlDeviceEvent;
        }

        #endregion

        #region Devices

        public void ActivateDeviceControl()
        {
            Trace.LogEnter(CLASS_NAME, nameof(ActivateDeviceControl));
            _smAudio.ActivateDeviceControl();
        }

        public void DeactivateDeviceControl()
        {
            Trace.LogEnter(CLASS_NAME, nameof(DeactivateDeviceControl));
            _smAudio.DeactivateDeviceControl();
        }

        public bool GetDefaultControlDeviceHandling(AudioControlDeviceEvent controlEvent, AudioControlDeviceType device)
        {
            return _smAudio.get_DefaultControlDeviceHandling(controlEvent.ToSmXAudioControlDeviceEvent(), device.ToSmXAudioControlDevice());
        }

        public void SetDefaultControlDeviceHandling(AudioControlDeviceEvent controlEvent, AudioControlDeviceType device, bool value)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SetDefaultControlDeviceHandling), "{0}, {1}, {2}", controlEvent, device, value);
            _smAudio.set_DefaultControlDeviceHandling(controlEvent.ToSmXAudioControlDeviceEvent(), device.ToSmXAudioControlDevice(), value);
        }

        public bool GetControlDeviceButtons(AudioControlDeviceType device)
        {
            return _smAudio.get_ControlDeviceButtons(device.ToSmXAudioControlDevice());
        }

        public void SetControlDeviceButtons(AudioControlDeviceType device, bool enabled)
        {
            Trace.LogEnter(CLASS_NAME, nameof(SetControlDeviceButtons), "{0}, {1}", device, enabled);
            _smAudio.set_ControlDeviceButtons(device.ToSmXAudioControlDevice(), enabled);
        }

        public bool IsAudioResourceAvailable(AudioResource resource)
        {
            return _smAudio.get_AudioResourceAvailable((SmXAudioResource)resource);
        }

        /// <summary>
        /// Asks the SpeechMike control whether the first SpeechMike Air is out of range, and reports
        /// a change of that answer through SpeechMikeAirOutOfRangeStateChanged.
        /// </summary>
        public bool CheckFirstSpeechMikeIsOutOfRange()
        {
            Trace.LogEnter(CLASS_NAME, nameof(CheckFirstSpeechMikeIsOutOfRange));
            bool outOfRange = SpeechMikeManager.I.IsFirstConnectedSpeechMikeAirOutOfRange;
            if (outOfRange != _speechMikeAirOutOfRange)
            {
                _speechMikeAirOutOfRange = outOfRange;
                SpeechMikeAirOutOfRangeStateChanged?.Invoke(outOfRange);
            }
            return outOfRange;
        }

        #endregion

        #region Files

        /// <summary>
        /// Creates a dictation in the recording format of the settings and, when a file name is
        /// given, writes it there at once.
        /// </summary>
        public void New(string fileName, string password)
        {
            Trace.LogEnter(CLASS_NAME, nameof(New), "{0}", fileName);
            _smAudio.NewFileType = SmXFileType.smxUncompressedWave;
            if (_audioSettings != null)
            {
                _smAudio.NewFileFormat = _audioSettings.RecordingFormat.ToSmXAudioFormat();
            }
            _smAudio.NewFile();
            if (!string.IsNullOrEmpty(password))
            {
                _smAudio.EncryptionPassword = password;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                _smAudio.SaveFileAs(fileName);
            }
        }

        /// <summary>
        /// Opens a dictation; a recorder that gets a write-protected file reports ReadOnlyFile.
        /// </summary>
        public void Open(string fileName)
        {
            Trace.LogEnter(CLASS_NAME, nameof(Open), "{0}", fileName);
            _smAudio.OpenReadOnly = !IsRecorder;
            _smAudio.OpenFile(fileName);
            if (IsRecorder && _smAudio.OpenReadOnly)
            {
                SmAudioErrorOccured?.Invoke(SmAudioErrors.ReadOnlyFile, true);
            }
        }

        public void Save()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Save));
            _smAudio.SaveFile();
        }

        /// <summary>
        /// Closes the dictation at the SDK's request, without saving it.
        /// </summary>
        public void CloseInSdk()
        {
            Trace.LogEnter(CLASS_NAME, nameof(CloseInSdk));
            _smAudio.CloseFile();
        }

        #endregion

        #region Record and playback

        /// <summary>
        /// Starts recording in the record mode, or stops a running recording.
        /// </summary>
        public void Record()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Record));
            AudioState state = State;
            if (state == AudioState.Record || state == AudioState.RecordInsert)
            {
                _smAudio.Stop();
                return;
            }
            RecordMode mode = RecordMode;
            if (mode == RecordMode.Append)
            {
                _smAudio.SoundPosition = _smAudio.SoundLength;
            }
            _smAudio.RecordMode = mode == RecordMode.Overwrite ? SmXRecordMode.smxrmOverwrite : SmXRecordMode.smxrmInsert;
            if (_audioSettings != null && _audioSettings.AcousticRecordingStartedIndication)
            {
                IsPlayingRecordingNotificationSound = true;
                try
                {
                    NotificationSound.PlayRecordingStarted(_audioSettings.AcousticRecordingStartedIndicationLevel);
                }
                catch (Exception ex)
                {
                    // A sound that cannot be played does not keep the recording from starting.
                    Trace.LogError(ex);
                }
                finally
                {
                    IsPlayingRecordingNotificationSound = false;
                }
            }
            _smAudio.Record();
        }

        /// <summary>Pauses a running recording, or resumes a paused one.</summary>
        public void RecordPause()
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecordPause));
            _smAudio.RecordPause();
        }

        public void RecordIndexMarker()
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecordIndexMarker));
            _smAudio.SetIndexMark();
        }

        public void RecordSpokenInstruction()
        {
            Trace.LogEnter(CLASS_NAME, nameof(RecordSpokenInstruction));
            if (_audioSettings != null && _audioSettings.AcousticSpokenInstructionIndication)
            {
                NotificationSound.PlayEnterSpokenInstruction();
            }
            _smAudio.RecordSpokenInstruction();
        }

        /// <summary>
        /// Plays from the position. An engine failure comes as an AudioCOMException with the
        /// localized text of its HRESULT.
        /// </summary>
        public void Play()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Play));
            try
            {
                _smAudio.Play();
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }

        public void PlayFromTo(int from, int to)
        {
            Trace.LogEnter(CLASS_NAME, nameof(PlayFromTo), "{0}, {1}", from, to);
            try
            {
                _smAudio.PlayFromTo(from, to);
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }

        public void Stop()
        {
            Trace.LogEnter(CLASS_NAME, nameof(Stop));
            _smAudio.Stop();
        }

        public void FastForward()
        {
            Trace.LogEnter(CLASS_NAME, nameof(FastForward));
            try
            {
                _smAudio.FastForward();
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }

        public void FastRewind()
        {
            Trace.LogEnter(CLASS_NAME, nameof(FastRewind));
            try
            {
                _smAudio.FastRewind();
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }

        /// <summary>Deletes the selection; the selection then is empty at its start.</summary>
        public void DeleteSelection()
        {
            Trace.LogEnter(CLASS_NAME, nameof(DeleteSelection), "{0}, {1}", SelectionStart, SelectionEnd);
            _smAudio.Delete(SelectionStart, SelectionEnd);
            SelectionEnd = SelectionStart;
        }

        public void UndoDeleteSelection()
        {
            Trace.LogEnter(CLASS_NAME, nameof(UndoDeleteSelection));
            _smAudio.UndoDelete();
        }

        /// <summary>Tells the application that the recorder's command finished or closed the dictation.</summary>
        public void RaiseDictationClosed()
        {
            DictationClosed?.Invoke();
        }

        /// <summary>Tells the application that the recorder's command suspended the dictation.</summary>
        public void RaiseHideNeeded()
        {
            HideNeeded?.Invoke();
        }

        #endregion

        #region Engine events

        private void OnSmAudioStateChanged(SmXAudioState state)
        {
            AudioStateChanged?.Invoke(state.ToAudioState());
        }

        private void OnSmAudioPositionChanged(int position)
        {
            SoundPositionChanged?.Invoke(position);
        }

        private void OnSmAudioLengthChanged(int length)
        {
            SoundLengthChanged?.Invoke(length);
        }

        private void OnSmAudioLevelChanged(int left, int right)
        {
            VolumeChanged?.Invoke((left + right) / 2);
            VolumeStereoChanged?.Invoke(left, right);
        }

        /// <summary>
        /// An error the engine met while playing or recording: reported as the error and as the
        /// COM exception of its HRESULT.
        /// </summary>
        private void OnSmAudioError(SmXAudioError error)
        {
            Trace.LogError("Audio engine error: " + error);
            SmAudioErrorOccured?.Invoke(error.ToSmAudioErrors(), false);
            ExceptionOccured?.Invoke(new COMException(error.ToString(), (int)error));
        }

        private void OnSmAudioControlDeviceEvent(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device)
        {
            AudioControlDeviceEventOccured?.Invoke(controlEvent.ToAudioControlDeviceEvent(), device.ToSmXAudioControlDevice());
        }

        #endregion
    }
}
