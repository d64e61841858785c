// Stand-in for the coclass SmAudioClass of the SpeechMagic audio COM engine (SmEXAudio.dll): a sound device
// and codec for PCM WAV files. The sound is kept in memory; "playing" and winding move the position in real
// time, "recording" writes silence at the position. Nothing reaches a loudspeaker or comes from a microphone.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace ValdeZa.SpeechMagic.SmXAudioLib
{
    /// <summary>
    /// Initialize must come first. All state sits under one lock, and the sound lives in WaveData
    /// as bytes, which are turned into milliseconds only where properties and events report them.
    /// Start has Flush bring the old run up to date, then notes the clock and byte position and
    /// starts a 50 ms timer. Each Tick works out the position from all the time since then, so late
    /// ticks cause no drift. Recording writes only bytes not yet written, overwriting them or
    /// inserting them by mode. Events are queued under the lock and raised after it. A failed
    /// advance stops the run and raises Error.
    /// </summary>
    public class SmAudioClass : SmAudio
    {
        private const int TICK_MS = 50;
        private const int HR_NOT_INITIALIZED = unchecked((int)0x80040A01);
        private const int HR_SPOKEN_INSTRUCTIONS_NOT_SUPPORTED = unchecked((int)0x80040A10);
        private const int HR_NOT_IMPLEMENTED = unchecked((int)0x80004001);

        private readonly object _sync = new object();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly Dictionary<long, bool> _defaultHandling = new Dictionary<long, bool>();
        private readonly Dictionary<SmXAudioControlDevice, bool> _deviceButtons = new Dictionary<SmXAudioControlDevice, bool>();

        private bool _initialized;
        private WaveData _wave;
        private string _fileName;
        private bool _modified;
        private SmXAudioState _state = SmXAudioState.smxsIDLE;
        private int _position;
        private int _playTo = -1;
        private Timer _timer;
        private long _runStartMs;
        private int _runStartPosition;
        private int _recorded;
        private List<byte> _undoData;
        private int _undoAt;
        private int _preferredWaveOut = -1;
        private int _preferredWaveIn = -1;

        public event Action<SmXAudioState> StateChanged;
        public event Action<int> PositionChanged;
        public event Action<int> LengthChanged;
        public event Action<int, int> LevelChanged;
        public event Action<SmXAudioError> Error;
        public event Action<SmXAudioControlDeviceEvent, SmXAudioControlDevice> ControlDeviceEvent;

        public SmAudioClass()
        {
            NewFileType = SmXFileType.smxUncompressedWave;
            NewFileFormat = SmXAudioFormat.smxfPCM;
            RecordMode = SmXRecordMode.smxrmInsert;
            WindingSpeed = 5;
            ChannelConfiguration = SmXChannelConfiguration.Mono;
            GlobalWaveVolume = 50;
            GlobalWaveInVolume = 50;
        }

        #region Lifetime

        public void Initialize()
        {
            lock (_sync)
            {
                _initialized = true;
            }
        }

        public void Deinitialize()
        {
            lock (_sync)
            {
                StopRun();
                _wave = null;
                _fileName = null;
                _state = SmXAudioState.smxsIDLE;
                _initialized = false;
            }
        }

        #endregion

        #region Files

        public SmXFileType NewFileType { get; set; }
        public SmXAudioFormat NewFileFormat { get; set; }
        public bool OpenReadOnly { get; set; }
        public string EncryptionPassword { get; set; }

        /// <summary>PCM WAV files carry no encryption.</summary>
        public bool IsEncrypted
        {
            get { return false; }
        }

        public string FileName
        {
            get { lock (_sync) { return _fileName ?? string.Empty; } }
        }

        public bool FileModified
        {
            get { lock (_sync) { return _modified; } }
        }

        public void NewFile()
        {
            lock (_sync)
            {
                RequireInitialized();
                RequireNoFile();
                SmXAudioWAVEFORMATEX format;
                if (NewFileType != SmXFileType.smxUncompressedWave || !TryPcmFormat(NewFileFormat, out format))
                {
                    throw WaveData.Failure(SmXAudioError.ZENTEVIK_ERR_INVALID_FORMAT, NewFileFormat.ToString());
                }
                _wave = new WaveData { Format = format };
                _fileName = null;
                OpenReadOnly = false;
                Loaded();
            }
            RaiseFileLoaded();
        }

        public void OpenFile(string fileName)
        {
            lock (_sync)
            {
                RequireInitialized();
                RequireNoFile();
                _wave = WaveData.Read(fileName);
                _fileName = Path.GetFullPath(fileName);
                OpenReadOnly |= (File.GetAttributes(fileName) & FileAttributes.ReadOnly) != 0;
                Loaded();
            }
            RaiseFileLoaded();
        }

        public void SaveFile()
        {
            lock (_sync)
            {
                RequireFile();
                if (_fileName == null)
                {
                    throw WaveData.Failure(SmXAudioError.E_INCORRECT_STATE, "the sound has no file name yet");
                }
                if (OpenReadOnly)
                {
                    throw WaveData.Failure(SmXAudioError.AERR_FILE_READ_ONLY, _fileName);
                }
                Write(_fileName);
            }
        }

        public void SaveFileAs(string fileName)
        {
            lock (_sync)
            {
                RequireFile();
                Write(fileName);
                _fileName = Path.GetFullPath(fileName);
                OpenReadOnly = false;
            }
        }

        public void CloseFile()
        {
            SmXAudioState state;
            lock (_sync)
            {
                RequireFile();
                StopRun();
                _wave = null;
                _fileName = null;
                _modified = false;
                _undoData = null;
                OpenReadOnly = false;
                state = _state = SmXAudioState.smxsIDLE;
            }
            StateChanged?.Invoke(state);
        }

        public SmXAudioFormat AudioFormat
        {
            get
            {
                lock (_sync)
                {
                    if (_wave == null)
                    {
                        return SmXAudioFormat.smxfNONE;
                    }
                    return _wave.Format.nSamplesPerSec == 11025 ? SmXAudioFormat.smxfPCM_11kHz : SmXAudioFormat.smxfPCM;
                }
            }
        }

        public SmXAudioWAVEFORMATEX WaveFormat
        {
            get
            {
                lock (_sync)
                {
                    RequireFile();
                    return _wave.Format;
                }
            }
        }

        #endregion

        #region Position and transport

        public SmXAudioState State
        {
            get { lock (_sync) { return _state; } }
        }

        public int SoundLength
        {
            get { lock (_sync) { return _wave == null ? 0 : _wave.LengthMs; } }
        }

        public int SoundPosition
        {
            get { lock (_sync) { return _wave == null ? 0 : _wave.BytesToMs(_position); } }
            set
            {
                int position;
                lock (_sync)
                {
                    RequireFile();
                    if (value < 0 || value > _wave.LengthMs)
                    {
                        throw WaveData.Failure(SmXAudioError.E_OUT_OF_RANGE, value + " ms");
                    }
                    _position = Math.Min(_wave.MsToBytes(value), _wave.Data.Count);
                    _runStartMs = _clock.ElapsedMilliseconds;
                    _runStartPosition = _position;
                    _recorded = 0;
                    position = _wave.BytesToMs(_position);
                }
                PositionChanged?.Invoke(position);
            }
        }

        public SmXRecordMode RecordMode { get; set; }

        public void Play()
        {
            Start(SmXAudioState.smxsPLAY, -1, -1);
        }

        public void PlayFromTo(int from, int to)
        {
            lock (_sync)
            {
                RequireFile();
                if (from < 0 || to < from || to > _wave.LengthMs)
                {
                    throw WaveData.Failure(SmXAudioError.E_OUT_OF_RANGE, from + "-" + to + " ms");
                }
            }
            Start(SmXAudioState.smxsPLAY, from, to);
        }

        public void FastForward()
        {
            Start(SmXAudioState.smxsFASTFORWARD, -1, -1);
        }

        public void FastRewind()
        {
            Start(SmXAudioState.smxsFASTREWIND, -1, -1);
        }

        public void Record()
        {
            lock (_sync)
            {
                RequireFile();
                if (OpenReadOnly)
                {
                    throw WaveData.Failure(SmXAudioError.AERR_FILE_READ_ONLY, _fileName);
                }
            }
            Start(RecordMode == SmXRecordMode.smxrmInsert ? SmXAudioState.smxsRECORDINSERT : SmXAudioState.smxsRECORD, -1, -1);
        }

        /// <summary>
        /// Pauses a running recording (record standby), or resumes a paused one.
        /// </summary>
        public void RecordPause()
        {
            var raise = new List<Action>();
            bool resume;
            lock (_sync)
            {
                RequireFile();
                resume = _state == SmXAudioState.smxsRECORDSTANDBY;
                if (!resume)
                {
                    if (!IsRecording(_state))
                    {
                        throw WaveData.Failure(SmXAudioError.E_INCORRECT_STATE, "not recording");
                    }
                    Flush(raise);
                    StopRun();
                    _state = SmXAudioState.smxsRECORDSTANDBY;
                }
            }
            if (resume)
            {
                Record();
                return;
            }
            Raise(raise);
            StateChanged?.Invoke(SmXAudioState.smxsRECORDSTANDBY);
        }

        public void Stop()
        {
            var raise = new List<Action>();
            lock (_sync)
            {
                RequireFile();
                Flush(raise);
                StopRun();
                _state = SmXAudioState.smxsSTOP;
            }
            Raise(raise);
            StateChanged?.Invoke(SmXAudioState.smxsSTOP);
        }

        public void Delete(int from, int to)
        {
            int length, position;
            lock (_sync)
            {
                RequireFile();
                if (OpenReadOnly)
                {
                    throw WaveData.Failure(SmXAudioError.AERR_FILE_READ_ONLY, _fileName);
                }
                if (from < 0 || to <= from || to > _wave.LengthMs)
                {
                    throw WaveData.Failure(SmXAudioError.E_OUT_OF_RANGE, from + "-" + to + " ms");
                }
                StopRun();
                int start = _wave.MsToBytes(from);
                int count = Math.Min(_wave.MsToBytes(to), _wave.Data.Count) - start;
                _undoData = _wave.Data.GetRange(start, count);
                _undoAt = start;
                _wave.Data.RemoveRange(start, count);
                _position = start;
                _modified = true;
                length = _wave.LengthMs;
                position = _wave.BytesToMs(_position);
            }
            LengthChanged?.Invoke(length);
            PositionChanged?.Invoke(position);
        }

        public void UndoDelete()
        {
            int length, position;
            lock (_sync)
            {
                RequireFile();
                if (_undoData == null)
                {
                    throw WaveData.Failure(SmXAudioError.AERR_NOTHING_TO_UNDO, "no deletion to undo");
                }
                StopRun();
                _wave.Data.InsertRange(_undoAt, _undoData);
                _position = _undoAt + _undoData.Count;
                _undoData = null;
                _modified = true;
                length = _wave.LengthMs;
                position = _wave.BytesToMs(_position);
            }
            LengthChanged?.Invoke(length);
            PositionChanged?.Invoke(position);
        }

        /// <summary>PCM WAV files hold no spoken instructions.</summary>
        public void RecordSpokenInstruction()
        {
            lock (_sync)
            {
                RequireFile();
            }
            throw new COMException("Spoken instructions are not supported in PCM WAV files", HR_SPOKEN_INSTRUCTIONS_NOT_SUPPORTED);
        }

        /// <summary>The stand-in keeps no index marks.</summary>
        public void SetIndexMark()
        {
            lock (_sync)
            {
                RequireFile();
            }
            throw new COMException("Index marks are not implemented by the audio engine stand-in", HR_NOT_IMPLEMENTED);
        }

        #endregion

        #region Settings

        public int GlobalWaveVolume { get; set; }
        public int GlobalWaveInVolume { get; set; }
        public bool GlobalWaveInMute { get; set; }
        public int GlobalWaveBalance { get; set; }
        public int GlobalTone { get; set; }
        public int GlobalPlaybackSpeed { get; set; }
        public int VORLevel { get; set; }

        /// <summary>Winding runs this many times faster than playback (at least twice).</summary>
        public int WindingSpeed { get; set; }

        public bool AudioFeedback { get; set; }

        /// <summary>Milliseconds that playback steps back when it starts after a stop; 0 switches it off.</summary>
        public int AutoBackspaceInterval { get; set; }

        public bool HandsFreeMode { get; set; }
        public SmXChannelConfiguration ChannelConfiguration { get; set; }
        public bool AcousticRecordStandbyIndication { get; set; }

        /// <summary>-1 is the default device, 0 the stand-in's one playback device.</summary>
        public int PreferredWaveOutDeviceId
        {
            get { return _preferredWaveOut; }
            set { _preferredWaveOut = CheckDeviceId(value); }
        }

        /// <summary>-1 is the default device, 0 the stand-in's one recording device.</summary>
        public int PreferredWaveInDeviceId
        {
            get { return _preferredWaveIn; }
            set { _preferredWaveIn = CheckDeviceId(value); }
        }

        public bool get_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device)
        {
            lock (_sync)
            {
                bool value;
                return !_defaultHandling.TryGetValue(Key(controlEvent, device), out value) || value;
            }
        }

        public void set_DefaultControlDeviceHandling(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device, bool value)
        {
            lock (_sync)
            {
                _defaultHandling[Key(controlEvent, device)] = value;
            }
        }

        public bool get_ControlDeviceButtons(SmXAudioControlDevice device)
        {
            lock (_sync)
            {
                bool value;
                return !_deviceButtons.TryGetValue(device, out value) || value;
            }
        }

        public void set_ControlDeviceButtons(SmXAudioControlDevice device, bool value)
        {
            lock (_sync)
            {
                _deviceButtons[device] = value;
            }
        }

        /// <summary>
        /// The stand-in has one recording and one playback device and no other audio hardware.
        /// </summary>
        public bool get_AudioResourceAvailable(SmXAudioResource resource)
        {
            return resource == SmXAudioResource.AudioInputDevice || resource == SmXAudioResource.AudioOutputDevice;
        }

        /// <summary>
        /// Device control starts and stops taking button events from control devices; the stand-in
        /// has none attached, so no ControlDeviceEvent arrives.
        /// </summary>
        public void ActivateDeviceControl()
        {
            lock (_sync)
            {
                RequireInitialized();
            }
        }

        public void DeactivateDeviceControl()
        {
        }

        #endregion

        #region Private

        private static long Key(SmXAudioControlDeviceEvent controlEvent, SmXAudioControlDevice device)
        {
            return ((long)controlEvent << 32) | (uint)device;
        }

        private static int CheckDeviceId(int id)
        {
            if (id != -1 && id != 0)
            {
                throw WaveData.Failure(SmXAudioError.E_INVALIDARG, "no audio device " + id);
            }
            return id;
        }

        private static bool TryPcmFormat(SmXAudioFormat format, out SmXAudioWAVEFORMATEX waveFormat)
        {
            switch (format)
            {
                case SmXAudioFormat.smxfPCM:
                    waveFormat = WaveData.PcmFormat(16000, 16, 1);
                    return true;
                case SmXAudioFormat.smxfPCM_11kHz:
                    waveFormat = WaveData.PcmFormat(11025, 16, 1);
                    return true;
                default:
                    waveFormat = default(SmXAudioWAVEFORMATEX);
                    return false;
            }
        }

        private static bool IsRecording(SmXAudioState state)
        {
            return state == SmXAudioState.smxsRECORD || state == SmXAudioState.smxsRECORDINSERT;
        }

        private void RequireInitialized()
        {
            if (!_initialized)
            {
                throw new COMException("The audio engine is not initialized", HR_NOT_INITIALIZED);
            }
        }

        private void RequireNoFile()
        {
            if (_wave != null)
            {
                throw WaveData.Failure(SmXAudioError.E_INCORRECT_STATE, "a sound file is open");
            }
        }

        private void RequireFile()
        {
            RequireInitialized();
            if (_wave == null)
            {
                throw WaveData.Failure(SmXAudioError.E_INCORRECT_STATE, "no sound file is open");
            }
        }

        private void Loaded()
        {
            _modified = false;
            _undoData = null;
            _position = 0;
            _playTo = -1;
            _state = SmXAudioState.smxsSTOP;
        }

        private void RaiseFileLoaded()
        {
            int length;
            lock (_sync)
            {
                length = _wave.LengthMs;
            }
            StateChanged?.Invoke(SmXAudioState.smxsSTOP);
            LengthChanged?.Invoke(length);
            PositionChanged?.Invoke(0);
        }

        private void Write(string fileName)
        {
            StopRun();
            if (_state != SmXAudioState.smxsIDLE)
            {
                _state = SmXAudioState.smxsSTOP;
            }
            try
            {
                _wave.Write(fileName);
                _modified = false;
            }
            catch (DirectoryNotFoundException)
            {
                throw WaveData.Failure(SmXAudioError.AERR_PATH_NOT_FOUND, fileName);
            }
            catch (UnauthorizedAccessException)
            {
                throw WaveData.Failure(SmXAudioError.AERR_FILE_READ_ONLY, fileName);
            }
            catch (IOException)
            {
                throw WaveData.Failure(SmXAudioError.AERR_CANT_SAVE_SOUND_FILE, fileName);
            }
        }

        /// <summary>
        /// Starts playing, winding or recording from the position (or from <paramref name="fromMs"/>).
        /// </summary>
        private void Start(SmXAudioState state, int fromMs, int toMs)
        {
            var raise = new List<Action>();
            int position;
            lock (_sync)
            {
                RequireFile();
                bool wasRunning = _timer != null;
                Flush(raise);
                StopRun();
                if (fromMs >= 0)
                {
                    _position = _wave.MsToBytes(fromMs);
                }
                _playTo = toMs >= 0 ? Math.Min(_wave.MsToBytes(toMs), _wave.Data.Count) : -1;
                if (state == SmXAudioState.smxsPLAY)
                {
                    if (_position >= _wave.Data.Count)
                    {
                        _position = 0;
                    }
                    else if (fromMs < 0 && !wasRunning && AutoBackspaceInterval > 0)
                    {
                        _position = Math.Max(0, _position - _wave.MsToBytes(AutoBackspaceInterval));
                    }
                }
                _state = state;
                _runStartMs = _clock.ElapsedMilliseconds;
                _runStartPosition = _position;
                _recorded = 0;
                _timer = new Timer(Tick, null, TICK_MS, TICK_MS);
                position = _wave.BytesToMs(_position);
            }
            Raise(raise);
            StateChanged?.Invoke(state);
            PositionChanged?.Invoke(position);
        }

        private void StopRun()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            _playTo = -1;
        }

        /// <summary>
        /// Timer callback: brings the run up to the time elapsed, and reports the end of a run.
        /// </summary>
        private void Tick(object timerState)
        {
            var raise = new List<Action>();
            lock (_sync)
            {
                if (_timer == null || _wave == null)
                {
                    return;
                }
                Flush(raise);
                if (_timer == null)
                {
                    SmXAudioState state = _state;
                    raise.Add(() => StateChanged?.Invoke(state));
                }
            }
            Raise(raise);
        }

        /// <summary>
        /// Brings the position (and, while recording, the sound) up to the time elapsed since the
        /// run started; the events to raise once the lock is left go to <paramref name="raise"/>.
        /// A failure stops the run and is reported through the Error event.
        /// </summary>
        private void Flush(List<Action> raise)
        {
            if (_timer == null)
            {
                return;
            }
            try
            {
                Advance(raise);
            }
            catch (Exception)
            {
                StopRun();
                _state = SmXAudioState.smxsSTOP;
                raise.Add(() => Error?.Invoke(SmXAudioError.AERR_FAIL));
            }
        }

        private static void Raise(List<Action> raise)
        {
            foreach (var action in raise)
            {
                action();
            }
        }

        private void Advance(List<Action> raise)
        {
            long elapsed = _clock.ElapsedMilliseconds - _runStartMs;
            int oldPosition = _position;
            int left = 0, right = 0;
            switch (_state)
            {
                case SmXAudioState.smxsPLAY:
                {
                    int end = _playTo >= 0 ? _playTo : _wave.Data.Count;
                    _position = Math.Min(end, _runStartPosition + _wave.MsToBytes(elapsed));
                    _wave.Peak(oldPosition, _position, out left, out right);
                    if (_position >= end)
                    {
                        StopRun();
                        _state = SmXAudioState.smxsSTOP;
                    }
                    break;
                }
                case SmXAudioState.smxsFASTFORWARD:
                    _position = Math.Min(_wave.Data.Count, _runStartPosition + _wave.MsToBytes(elapsed * Math.Max(2, WindingSpeed)));
                    if (_position >= _wave.Data.Count)
                    {
                        StopRun();
                        _state = SmXAudioState.smxsSTOP;
                    }
                    break;
                case SmXAudioState.smxsFASTREWIND:
                    _position = Math.Max(0, _runStartPosition - _wave.MsToBytes(elapsed * Math.Max(2, WindingSpeed)));
                    if (_position <= 0)
                    {
                        StopRun();
                        _state = SmXAudioState.smxsSTOP;
                    }
                    break;
                case SmXAudioState.smxsRECORD:
                case SmXAudioState.smxsRECORDINSERT:
                {
                    int total = _wave.MsToBytes(elapsed);
                    int add = total - _recorded;
                    if (add <= 0)
                    {
                        return;
                    }
                    byte silence = (byte)(_wave.Format.wBitsPerSample == 8 ? 128 : 0);
                    int overwrite = _state == SmXAudioState.smxsRECORD ? Math.Min(add, _wave.Data.Count - _position) : 0;
                    for (int i = 0; i < overwrite; i++)
                    {
                        _wave.Data[_position + i] = silence;
                    }
                    var inserted = new byte[add - overwrite];
                    if (silence != 0)
                    {
                        for (int i = 0; i < inserted.Length; i++)
                        {
                            inserted[i] = silence;
                        }
                    }
                    _wave.Data.InsertRange(_position + overwrite, inserted);
                    _position += add;
                    _recorded = total;
                    _modified = true;
                    int length = _wave.LengthMs;
                    if (inserted.Length > 0)
                    {
                        raise.Add(() => LengthChanged?.Invoke(length));
                    }
                    break;
                }
                default:
                    return;
            }
            int position = _wave.BytesToMs(_position);
            SmXAudioState state = _state;
            if (_position != oldPosition)
            {
                raise.Add(() => PositionChanged?.Invoke(position));
            }
            if (state == SmXAudioState.smxsPLAY || IsRecording(state))
            {
                raise.Add(() => LevelChanged?.Invoke(left, right));
            }
        }

        #endregion
    }
}
