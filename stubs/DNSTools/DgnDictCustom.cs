// Stand-in for the dictation objects of the Dragon NaturallySpeaking COM interop (DNSTools): DgnDictCustom keeps a
// dictation's text, and TranscribeFile "recognizes" a PCM WAV file on a thread of its own into text made from the
// file's name and length (the words of the name, then the length in seconds), one result per three words, each
// word timed evenly over the audio; DgnMicBtn is the microphone switch, DgnVoiceCmd the voice command menus.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace DNSTools
{
    public delegate void _DDgnDictCustomEvents_MakeChangesEventHandler(ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars);
    public delegate void _DDgnDictCustomEvents_GetChangesEventHandler(ref bool HaveChanges, ref int Start, ref int NumChars, ref string Text, ref int SelStart, ref int SelNumChars, ref int VisibleStart, ref int VisibleNumChars);
    public delegate void _DDgnDictCustomEvents_PlaybackNowPlayingEventHandler(ref DgnNowPlayingInfos PlayInfos);
    public delegate void _DDgnDictCustomEvents_PlaybackNoSpeechEventHandler(ref int Start, ref int NumChars);
    public delegate void _DDgnDictCustomEvents_PlaybackBeginningEventHandler();
    public delegate void _DDgnDictCustomEvents_PlaybackStoppedEventHandler();
    public delegate void _DDgnDictCustomEvents_TranscriptionStoppedEventHandler();
    public delegate void _DDgnMicBtnEvents_MicStateChangedEventHandler(ref short NewState);
    public delegate void _DDgnMicBtnEvents_VUMeterEventHandler(ref int Level, ref DgnMicVUConstants VUState);
    public delegate void _DDgnVoiceCmdEvents_CommandRecognizeEventHandler(ref string Command, ref int ID, ref string Action, ref DgnStrings ListResults);

    public interface DgnDictCustom
    {
        event _DDgnDictCustomEvents_MakeChangesEventHandler MakeChanges;
        event _DDgnDictCustomEvents_GetChangesEventHandler GetChanges;
        event _DDgnDictCustomEvents_PlaybackNowPlayingEventHandler PlaybackNowPlaying;
        event _DDgnDictCustomEvents_PlaybackNoSpeechEventHandler PlaybackNoSpeech;
        event _DDgnDictCustomEvents_PlaybackBeginningEventHandler PlaybackBeginning;
        event _DDgnDictCustomEvents_PlaybackStoppedEventHandler PlaybackStopped;
        event _DDgnDictCustomEvents_TranscriptionStoppedEventHandler TranscriptionStopped;
        bool Active { get; set; }
        int hWndActivate { get; set; }
        IDgnResult LastResult { get; }
        void Register(DgnRegisterConstants Flags);
        void UnRegister();
        void set_Option(DgnDictationOptionConstants Option, object Value);
        void Reset();
        void TranscribeFile(string FileName);
        void TranscribeStop();
        void TextGet(ref string Text, object Start, object NumChars);
        void TextSet(string Text, int Start, int NumChars);
        void TextSelSet(int Start, int NumChars);
        void VisibleTextSet(int Start, int NumChars);
        void SessionSave(string FileName);
        void SessionLoad(string FileName, DgnDictationSessionLoadConstants Flags);
        void SnapshotSave(string IndexFileName, string WaveFileName);
        void PlaybackEx(int Start, int NumChars, int Flags);
        void PlaybackStop();
        void PlaybackSpeedUp(int Reserved);
        void PlaybackSlowDown(int Reserved);
        DgnStrings get_Choices(int Window);
        void QuickCorrectList(int Window, DgnStrings Choices, int hWndParent, int TrainOption, int X, int Y, int X2, int Y2);
        void QuickCorrectListHide();
        void CorrectionDialog(int hWndParent);
    }

    public class DgnDictCustomClass : DgnDictCustom
    {
        private const int WordsPerResult = 3;

        private readonly DragonStandInState _state = DragonStandInState.Current;
        private readonly StringBuilder _text = new StringBuilder();
        private readonly Dictionary<DgnDictationOptionConstants, object> _options = new Dictionary<DgnDictationOptionConstants, object>();
        private readonly List<ResWord> _words = new List<ResWord>();
        private string _audioFile;
        private bool _registered;
        private volatile bool _stopRequested;
        private Thread _transcription;

        public event _DDgnDictCustomEvents_MakeChangesEventHandler MakeChanges;
        public event _DDgnDictCustomEvents_GetChangesEventHandler GetChanges;
        public event _DDgnDictCustomEvents_PlaybackNowPlayingEventHandler PlaybackNowPlaying;
        public event _DDgnDictCustomEvents_PlaybackNoSpeechEventHandler PlaybackNoSpeech;
        public event _DDgnDictCustomEvents_PlaybackBeginningEventHandler PlaybackBeginning;
        public event _DDgnDictCustomEvents_PlaybackStoppedEventHandler PlaybackStopped;
        public event _DDgnDictCustomEvents_TranscriptionStoppedEventHandler TranscriptionStopped;

        public bool Active { get; set; }

        public int hWndActivate { get; set; }

        public IDgnResult LastResult { get; private set; }

        public int SelStart { get; private set; }

        public int SelNumChars { get; private set; }

        private void CheckReady()
        {
            if (!_registered)
            {
                throw new InvalidOperationException("The dictation object is not registered.");
            }
            if (string.IsNullOrEmpty(_state.Speaker))
            {
                throw new InvalidOperationException("No Dragon user profile is open.");
            }
        }

        public void Register(DgnRegisterConstants Flags) { _registered = true; }

        public void UnRegister()
        {
            TranscribeStop();
            _registered = false;
        }

        /// <summary>
        /// Options are stored, but nothing in this stub reads them, so they change no behavior.
        /// </summary>
        public void set_Option(DgnDictationOptionConstants Option, object Value) { _options[Option] = Value; }

        public void Reset()
        {
            lock (_text)
            {
                _text.Clear();
                _words.Clear();
                LastResult = null;
                _audioFile = null;
            }
        }

        /// <summary>The text a recognition of the file gives: the words of its name, then its length in seconds.</summary>
        public static string[] RecognizeWords(string fileName, long durationMilliseconds)
        {
            string name = Regex.Replace(Path.GetFileNameWithoutExtension(fileName), "(?<=[a-z])(?=[A-Z])", " ");
            var words = Regex.Split(name, "[^A-Za-z0-9]+").Where(x => x.Length > 0).Select(x => x.ToLowerInvariant()).ToList();
            words.Add((durationMilliseconds / 1000.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
            words.Add("seconds");
            return words.ToArray();
        }

        public void TranscribeFile(string FileName)
        {
            CheckReady();
            WaveInfo wave = WaveInfo.Read(FileName);
            string[] words = RecognizeWords(FileName, wave.DurationMilliseconds);
            _stopRequested = false;
            _audioFile = FileName;
            long sessionStart = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            long perWord = wave.DurationMilliseconds / words.Length;

            // MakeChanges and TranscriptionStopped are raised on this background thread, not on
            // the caller's, so handlers that touch UI must marshal back themselves.
            _transcription = new Thread(() =>
            {
                for (int i = 0; i < words.Length && !_stopRequested; i += WordsPerResult)
                {
                    var resultWords = words.Skip(i).Take(WordsPerResult)
                        .Select((w, j) => new ResWord(w, sessionStart + (i + j) * perWord, sessionStart + (i + j + 1) * perWord)).ToList();
                    int start, numChars = 0, selStart, selNumChars = 0;
                    string text;
                    lock (_text)
                    {
                        start = _text.Length;
                        text = (start > 0 ? " " : "") + string.Join(" ", resultWords.Select(x => x.Text));
                        _text.Append(text);
                        _words.AddRange(resultWords);
                        LastResult = new Result(new ResPhrase(resultWords));
                        selStart = _text.Length;
                    }
                    MakeChanges?.Invoke(ref start, ref numChars, ref text, ref selStart, ref selNumChars);
                }
                TranscriptionStopped?.Invoke();
            }) { IsBackground = true, Name = "Dragon stand-in transcription" };
            _transcription.Start();
        }

        public void TranscribeStop()
        {
            _stopRequested = true;
            if (_transcription != null && _transcription.IsAlive && _transcription != Thread.CurrentThread)
            {
                _transcription.Join();
            }
        }

        public void TextGet(ref string Text, object Start, object NumChars)
        {
            lock (_text)
            {
                int start = Start is int ? (int)Start : 0;
                int count = NumChars is int ? (int)NumChars : _text.Length - start;
                Text = _text.ToString(start, Math.Min(count, _text.Length - start));
            }
        }

        public void TextSet(string Text, int Start, int NumChars)
        {
            lock (_text)
            {
                if (Start < 0 || Start > _text.Length)
                {
                    Start = _text.Length;
                }
                NumChars = Math.Max(0, Math.Min(NumChars, _text.Length - Start));
                _text.Remove(Start, NumChars).Insert(Start, Text ?? "");
            }
        }

        public void TextSelSet(int Start, int NumChars)
        {
            SelStart = Start;
            SelNumChars = NumChars;
        }

        /// <summary>
        /// Ignored in this stub: the visible range is not stored, and recognition never depends on
        /// it.
        /// </summary>
        public void VisibleTextSet(int Start, int NumChars) { }

        /// <summary>A session (.dra) holds the audio file and the text.</summary>
        public void SessionSave(string FileName)
        {
            CheckReady();
            lock (_text)
            {
                File.WriteAllLines(FileName, new[] { "DRA-STANDIN", _audioFile ?? "", _text.ToString().Replace("\n", "\\n") });
            }
        }

        public void SessionLoad(string FileName, DgnDictationSessionLoadConstants Flags)
        {
            CheckReady();
            string[] lines = File.ReadAllLines(FileName);
            if (lines.Length < 3 || lines[0] != "DRA-STANDIN")
            {
                throw new System.Runtime.InteropServices.COMException("Not a dictation session file: " + FileName);
            }
            Reset();
            _audioFile = lines[1].Length > 0 ? lines[1] : null;
            lock (_text)
            {
                _text.Append(lines[2].Replace("\\n", "\n"));
            }
        }

        /// <summary>
        /// Writes the word index (IDX: the words with their start and end in seconds, then the text as one TRN per word,
        /// input word and output text, with SPC between words) and the transcribed audio.
        /// </summary>
        public void SnapshotSave(string IndexFileName, string WaveFileName)
        {
            var idx = new System.Xml.Linq.XElement("IDX");
            lock (_text)
            {
                long start = _words.Count > 0 ? ConvertTime(_words[0].BeginningTime) : 0;
                var fragment = new System.Xml.Linq.XElement("FRAGMENT", _words.Select(w => new System.Xml.Linq.XElement("WRD",
                    new System.Xml.Linq.XAttribute("Start", ((ConvertTime(w.BeginningTime) - start) / 1000.0).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("End", ((ConvertTime(w.EndTime) - start) / 1000.0).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture)))));
                var reco = new System.Xml.Linq.XElement("RECO", fragment);
                for (int i = 0; i < _words.Count; i++)
                {
                    if (i > 0)
                    {
                        reco.Add(new System.Xml.Linq.XElement("SPC"));
                    }
                    reco.Add(new System.Xml.Linq.XElement("TRN",
                        new System.Xml.Linq.XElement("INP", new System.Xml.Linq.XElement("W", new System.Xml.Linq.XAttribute("WRD_Id", i + 1))),
                        new System.Xml.Linq.XElement("OUT", _words[i].Text)));
                }
                idx.Add(reco);
            }
            idx.Save(IndexFileName);
            if (_audioFile != null && !string.Equals(Path.GetFullPath(_audioFile), Path.GetFullPath(WaveFileName), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(_audioFile, WaveFileName, true);
            }
        }

        private static long ConvertTime(IDgnLongLong value)
        {
            return value.High * 2147483648L + value.Low;
        }

        /// <summary>
        /// Plays no audio. It raises PlaybackBeginning, then PlaybackNoSpeech for the whole
        /// requested range, then PlaybackStopped, all at once on the caller's thread, and never
        /// PlaybackNowPlaying, whereas Dragon plays the recorded speech of that range.
        /// </summary>
        public void PlaybackEx(int Start, int NumChars, int Flags)
        {
            CheckReady();
            PlaybackBeginning?.Invoke();
            PlaybackNoSpeech?.Invoke(ref Start, ref NumChars);
            PlaybackStopped?.Invoke();
        }

        public void PlaybackStop() { PlaybackStopped?.Invoke(); }

        /// <summary>
        /// Playback speed is not kept; both calls do nothing here.
        /// </summary>
        public void PlaybackSpeedUp(int Reserved) { }

        public void PlaybackSlowDown(int Reserved) { }

        /// <summary>The alternatives of the selection: the stand-in has only the recognized text.</summary>
        public DgnStrings get_Choices(int Window)
        {
            var choices = new DgnStringsClass();
            lock (_text)
            {
                if (SelNumChars > 0 && SelStart + SelNumChars <= _text.Length)
                {
                    choices.Add(_text.ToString(SelStart, SelNumChars));
                }
            }
            return choices;
        }

        /// <summary>
        /// Shows no list in this stub, and QuickCorrectListHide has nothing to hide.
        /// </summary>
        public void QuickCorrectList(int Window, DgnStrings Choices, int hWndParent, int TrainOption, int X, int Y, int X2, int Y2) { }

        public void QuickCorrectListHide() { }

        /// <summary>
        /// Opens no correction dialog here; it only throws if the object is unregistered or no
        /// profile is open.
        /// </summary>
        public void CorrectionDialog(int hWndParent) { CheckReady(); }
    }

    public interface DgnMicBtn
    {
        event _DDgnMicBtnEvents_MicStateChangedEventHandler MicStateChanged;
        event _DDgnMicBtnEvents_VUMeterEventHandler VUMeter;
        DgnMicStateConstants MicState { get; set; }
        void Register(int Flags);
        void UnRegister();
    }

    /// <summary>The microphone switch: its state is the engine's, shared by all switches; no sound is taken.</summary>
    public class DgnMicBtnClass : DgnMicBtn
    {
        private static readonly List<DgnMicBtnClass> _registered = new List<DgnMicBtnClass>();
        private static DgnMicStateConstants _micState = DgnMicStateConstants.dgnmicOff;

        public event _DDgnMicBtnEvents_MicStateChangedEventHandler MicStateChanged;
        public event _DDgnMicBtnEvents_VUMeterEventHandler VUMeter;

        public DgnMicStateConstants MicState
        {
            get { return _micState; }
            set
            {
                if (value == DgnMicStateConstants.dgnmicOn && string.IsNullOrEmpty(DragonStandInState.Current.Speaker))
                {
                    throw new System.Runtime.InteropServices.COMException("No Dragon user profile is open.");
                }
                if (_micState == value)
                {
                    return;
                }
                _micState = value;
                short state = (short)value;
                DgnMicBtnClass[] buttons;
                lock (_registered) buttons = _registered.ToArray();
                foreach (var button in buttons)
                {
                    button.MicStateChanged?.Invoke(ref state);
                }
            }
        }

        public void Register(int Flags) { lock (_registered) _registered.Add(this); }

        public void UnRegister() { lock (_registered) _registered.Remove(this); }
    }

    public interface IDgnVoiceMenu
    {
        bool Active { get; set; }
        void Add(string Command, int ID, string Action);
    }

    public interface DgnVoiceCmd
    {
        event _DDgnVoiceCmdEvents_CommandRecognizeEventHandler CommandRecognize;
        void Register(string Flags);
        void UnRegister();
        IDgnVoiceMenu MenuCreate(string App, string State, DgnLanguageConstants Language, string Dialect, int Flags);
        void Recognize(string Command);
    }

    /// <summary>Voice command menus: a spoken command is delivered by Recognize (as the engine would on hearing it).</summary>
    public class DgnVoiceCmdClass : DgnVoiceCmd
    {
        private readonly List<VoiceMenu> _menus = new List<VoiceMenu>();

        public event _DDgnVoiceCmdEvents_CommandRecognizeEventHandler CommandRecognize;

        /// <summary>
        /// Flags are ignored, and commands are recognized even without registering.
        /// </summary>
        public void Register(string Flags) { }

        public void UnRegister() { _menus.Clear(); }

        /// <summary>
        /// App, State, Language, Dialect and Flags are ignored. A new menu starts inactive, so
        /// Recognize skips it until Active is set.
        /// </summary>
        public IDgnVoiceMenu MenuCreate(string App, string State, DgnLanguageConstants Language, string Dialect, int Flags)
        {
            var menu = new VoiceMenu();
            _menus.Add(menu);
            return menu;
        }

        /// <summary>
        /// Nothing is heard in this stub. Only a call with the exact command text, in any case,
        /// fires CommandRecognize, with an empty result list, for the first active menu that holds
        /// it.
        /// </summary>
        public void Recognize(string Command)
        {
            foreach (var menu in _menus.Where(x => x.Active))
            {
                KeyValuePair<int, string> entry;
                if (menu.Commands.TryGetValue(Command, out entry))
                {
                    string command = Command, action = entry.Value;
                    int id = entry.Key;
                    DgnStrings results = new DgnStringsClass();
                    CommandRecognize?.Invoke(ref command, ref id, ref action, ref results);
                    return;
                }
            }
        }

        private class VoiceMenu : IDgnVoiceMenu
        {
            public readonly Dictionary<string, KeyValuePair<int, string>> Commands = new Dictionary<string, KeyValuePair<int, string>>(StringComparer.OrdinalIgnoreCase);

            public bool Active { get; set; }

            public void Add(string Command, int ID, string Action) { Commands[Command] = new KeyValuePair<int, string>(ID, Action); }
        }
    }

    /// <summary>Reads the format and length of a PCM WAV file.</summary>
    public class WaveInfo
    {
        public int Channels { get; private set; }
        public int SamplesPerSecond { get; private set; }
        public int BitsPerSample { get; private set; }
        public long DurationMilliseconds { get; private set; }

        public static WaveInfo Read(string fileName)
        {
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (reader.BaseStream.Length < 12 || new string(reader.ReadChars(4)) != "RIFF")
                {
                    throw new System.Runtime.InteropServices.COMException("Not a WAV file: " + fileName);
                }
                reader.ReadInt32();
                if (new string(reader.ReadChars(4)) != "WAVE")
                {
                    throw new System.Runtime.InteropServices.COMException("Not a WAV file: " + fileName);
                }
                var info = new WaveInfo();
                int byteRate = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunk = new string(reader.ReadChars(4));
                    int size = reader.ReadInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (chunk == "fmt ")
                    {
                        reader.ReadInt16();
                        info.Channels = reader.ReadInt16();
                        info.SamplesPerSecond = reader.ReadInt32();
                        byteRate = reader.ReadInt32();
                        reader.ReadInt16();
                        info.BitsPerSample = reader.ReadInt16();
                    }
                    else if (chunk == "data")
                    {
                        long dataLength = Math.Min(size, reader.BaseStream.Length - reader.BaseStream.Position);
                        info.DurationMilliseconds = byteRate > 0 ? dataLength * 1000 / byteRate : 0;
                        return info;
                    }
                    reader.BaseStream.Position = next;
                }
                throw new System.Runtime.InteropServices.COMException("WAV file without data: " + fileName);
            }
        }
    }

    /// <summary>A topic's vocabulary file: one word a line, written form and optionally a tab and the spoken form.</summary>
    public static class VocabularyFile
    {
        public static Dictionary<string, string> Read(string file)
        {
            var words = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(x => x.Length > 0))
                {
                    string[] parts = line.Split('\t');
                    words[parts[0]] = parts.Length > 1 ? parts[1] : "";
                }
            }
            return words;
        }

        public static void Add(string file, string writtenForm, string spokenForm)
        {
            if (!Read(file).ContainsKey(writtenForm))
            {
                File.AppendAllText(file, writtenForm + (string.IsNullOrEmpty(spokenForm) ? "" : "\t" + spokenForm) + Environment.NewLine);
            }
        }
    }
}
