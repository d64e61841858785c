// Stand-in for the audio COM control of the SpeechMike test recorder (SmEXAudio, interop assembly PIA.SMEXAudio):
// a recorder without sound hardware. It keeps one "file" whose length grows while it records and whose position
// moves while it plays or winds, in milliseconds of wall-clock time; an opened .wav file gives its length.
using System;
using System.IO;
using System.Threading;

namespace PIA.SMEXAudio
{
    /// <summary>
    /// Keeps state, position and length under one lock, and raises events only after that lock is
    /// released. SetState starts a 100 ms timer when the state changes to a running one and
    /// disposes it on Pause or Empty. Each tick measures the real time since the previous tick
    /// instead of assuming 100 ms, and winding moves five times faster than that. Reaching an end
    /// while playing or winding calls Stop, which goes to Pause. NewFile or OpenFile must come
    /// before the transport calls. Record is refused once a named file is open. In OpenFile, a byte
    /// rate of 32000 and a data size of 64000 give 2000 ms.
    /// </summary>
    public enum SmXAudioState
    {
        SmXEmpty = 0,
        SmXPause = 1,
        SmXPlay = 2,
        SmXRecord = 3,
        SmXFwd = 4,
        SmXRewind = 5,
    }

    public delegate void SmXAudioStateEventHandler(SmXAudioState NewState);
    public delegate void SmXAudioValueEventHandler(int NewValue);

    public class SmXAudioControlClass
    {
        private const int TICK_MS = 100;
        private const int WIND_FACTOR = 5;

        private readonly object _Sync = new object();
        private Timer _Timer;
        private DateTime _LastTick;
        private SmXAudioState _State = SmXAudioState.SmXEmpty;
        private int _Position;
        private int _Length;

        public event SmXAudioStateEventHandler StateChanged;
        public event SmXAudioValueEventHandler SoundPositionChanged;
        public event SmXAudioValueEventHandler SoundLengthChanged;
        public event SmXAudioValueEventHandler VolumeChanged;

        public SmXAudioState State { get { lock (_Sync) return _State; } }

        public int SoundLength { get { lock (_Sync) return _Length; } }

        public int SoundPosition
        {
            get { lock (_Sync) return _Position; }
            set
            {
                lock (_Sync)
                {
                    if (_State == SmXAudioState.SmXEmpty) throw new InvalidOperationException("no sound file");
                    _Position = Math.Max(0, Math.Min(value, _Length));
                }
                SoundPositionChanged?.Invoke(value);
            }
        }

        public bool RecordStandbyAfterNewFile { get; set; }

        public string FileName { get; private set; }

        public void NewFile()
        {
            Open(null, 0);
        }

        /// <summary>Opens a .wav file: its length is its data size over its byte rate.</summary>
        public void OpenFile(string fileName)
        {
            int length;
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                reader.BaseStream.Seek(28, SeekOrigin.Begin);
                int byteRate = reader.ReadInt32();
                reader.BaseStream.Seek(40, SeekOrigin.Begin);
                int dataSize = reader.ReadInt32();
                length = byteRate > 0 ? (int)(dataSize * 1000L / byteRate) : 0;
            }
            Open(fileName, length);
        }

        public void CloseFile()
        {
            SetState(SmXAudioState.SmXEmpty);
            lock (_Sync)
            {
                _Position = 0;
                _Length = 0;
                FileName = null;
            }
        }

        public void Record() { Start(SmXAudioState.SmXRecord); }

        public void Play() { Start(SmXAudioState.SmXPlay); }

        public void FastForward() { Start(SmXAudioState.SmXFwd); }

        public void FastRewind() { Start(SmXAudioState.SmXRewind); }

        public void Stop()
        {
            if (State != SmXAudioState.SmXEmpty) SetState(SmXAudioState.SmXPause);
        }

        private void Open(string fileName, int length)
        {
            lock (_Sync)
            {
                FileName = fileName;
                _Position = 0;
                _Length = length;
            }
            SetState(SmXAudioState.SmXPause);
            SoundLengthChanged?.Invoke(length);
            SoundPositionChanged?.Invoke(0);
        }

        private void Start(SmXAudioState state)
        {
            if (State == SmXAudioState.SmXEmpty) throw new InvalidOperationException("no sound file");
            if (state == SmXAudioState.SmXRecord && FileName != null) throw new InvalidOperationException("the file is read-only");
            SetState(state);
        }

        private void SetState(SmXAudioState state)
        {
            lock (_Sync)
            {
                if (_State == state) return;
                _State = state;
                bool running = state != SmXAudioState.SmXEmpty && state != SmXAudioState.SmXPause;
                if (running && _Timer == null)
                {
                    _LastTick = DateTime.UtcNow;
                    _Timer = new Timer(Tick, null, TICK_MS, TICK_MS);
                }
                else if (!running && _Timer != null)
                {
                    _Timer.Dispose();
                    _Timer = null;
                }
            }
            StateChanged?.Invoke(state);
        }

        /// <summary>Moves the position (and the length while recording) by the time that passed.</summary>
        private void Tick(object unused)
        {
            int position, length, level = 0;
            bool atEnd = false, lengthChanged = false;
            lock (_Sync)
            {
                if (_Timer == null) return;
                var now = DateTime.UtcNow;
                int elapsed = (int)(now - _LastTick).TotalMilliseconds;
                _LastTick = now;
                switch (_State)
                {
                    case SmXAudioState.SmXRecord:
                        _Position += elapsed;
                        if (_Position > _Length) { _Length = _Position; lengthChanged = true; }
                        level = 50;
                        break;
                    case SmXAudioState.SmXPlay:
                        _Position = Math.Min(_Length, _Position + elapsed);
                        atEnd = _Position == _Length;
                        break;
                    case SmXAudioState.SmXFwd:
                        _Position = Math.Min(_Length, _Position + elapsed * WIND_FACTOR);
                        atEnd = _Position == _Length;
                        break;
                    case SmXAudioState.SmXRewind:
                        _Position = Math.Max(0, _Position - elapsed * WIND_FACTOR);
                        atEnd = _Position == 0;
                        break;
                }
                position = _Position;
                length = _Length;
            }
            SoundPositionChanged?.Invoke(position);
            if (lengthChanged) SoundLengthChanged?.Invoke(length);
            VolumeChanged?.Invoke(level);
            if (atEnd) Stop();
        }
    }
}
