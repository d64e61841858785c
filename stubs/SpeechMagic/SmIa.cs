// Stand-in for the SpeechMagic SDK interop SpeechMagic.Interop.SmIa (and SmIaCore, SmIaDocumentConverter): a
// dictation session whose audio transport only changes state (no sound device), a standard document over the
// editor's text document, command results that a host or test "speaks" (Session.SpeakCommand), and a document
// converter that writes plain text and copies audio. No speech is recognized from a microphone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SpeechMagic.InterActive.Editor.TextInterface;
using SpeechMagic.Interop.SmIaCore;

namespace SpeechMagic.Interop.SmIa
{
    public struct SSemanticAttribute
    {
        public string name;
        public string value;
    }

    public enum ChannelBandwidth { Narrow = 1, Broad = 2 }

    public enum ChannelResolution { Low = 1, High = 2, Advanced = 3 }

    public enum ChannelType { Microphone = 1, Telephone = 2, MobileInput = 3, WirelessDECT = 4, WirelessBluetooth = 5 }

    public struct SInputChannel
    {
        public ChannelBandwidth bw;
        public ChannelResolution res;
        public ChannelType type;
    }

    public enum AudioDeviceState { Stopped = 0, Playing = 1, Recording = 2, Winding = 3 }

    public interface IAudio
    {
        AudioDeviceState AudioState { get; }
        int SignalLevel { get; }
        bool SynchronousPlayback { get; set; }
        bool AcousticFeedback { get; set; }
        int AutoBackspaceInterval { get; set; }
        int WindingSpeed { get; set; }
        void Record();
        void Stop();
        void Play();
        void FastRewind();
        void FastForward();
    }

    public interface IDocument
    {
        bool Locked { get; set; }
        void Open(ITextDocument textDocument, string temporaryPath);
    }

    public interface IStandardDocument : IDocument
    {
        void ScratchThat();
        void UndoScratchThat();
        void InsertAutotext(string name, byte[] content);
        void Save(string srrFilePath, string audioFilePath);
    }

    public interface ISpeechAccuracyTrainer
    {
        void Open(string userName, ref SInputChannel inputChannel, Enum language, string context, string uiCulture, string reserved, string templatePath);
        bool IsTrainingPossible(IDocument document);
        void Train(IDocument document, int parentWindow);
    }

    /// <summary>Generates phonetic transcriptions of a text for a language: its words, lowercased, letter by
    /// letter. Quality 2 (automated), or 0 (invalid) for a text without letters.</summary>
    public class PhoneticTranscriptionClass
    {
        public string[] Transcribe(string language, string text, out int quality)
        {
            string[] words = (text ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => new string(w.Where(char.IsLetter).ToArray()).ToLowerInvariant())
                .Where(w => w.Length > 0).ToArray();
            quality = words.Length == 0 ? 0 : 2;
            return words.Length == 0 ? new string[0] : new[] { string.Join(" ", words.Select(w => string.Join("-", w.ToCharArray()))) };
        }
    }

    internal class StandardDocument : IStandardDocument
    {
        private readonly Session _session;
        private readonly Stack<string> _scratched = new Stack<string>();
        private ITextDocument _text;

        public StandardDocument(Session session)
        {
            _session = session;
        }

        public bool Locked { get; set; }

        public void Open(ITextDocument textDocument, string temporaryPath)
        {
            _text = textDocument;
        }

        public void ScratchThat()
        {
            string before = _text.Text;
            if (!Locked && _text.DeleteLastText())
            {
                _scratched.Push(before.Substring(_text.CursorPosition, before.Length - _text.Text.Length));
            }
        }

        public void UndoScratchThat()
        {
            if (!Locked && _scratched.Count > 0)
            {
                _text.InsertText(_scratched.Pop());
            }
        }

        public void InsertAutotext(string name, byte[] content)
        {
            if (Locked)
            {
                throw new InvalidOperationException("The document is locked.");
            }
            ISplitInfo split;
            IDeletionInfo deletion;
            IArea area = _text.InsertArea(SpeechMagic.InterActive.Editor.AreaType.autotext, out split, out deletion);
            area["Name"] = name;
            byte[] empty = new byte[0];
            _text.InsertText(Encoding.ASCII.GetString(content ?? empty));
        }

        public void Save(string srrFilePath, string audioFilePath)
        {
            File.WriteAllText(srrFilePath, _text == null ? "" : _text.Text);
            WaveFile.WriteSilence(audioFilePath, _session.RecordedMilliseconds);
        }
    }

    internal class SpeechAccuracyTrainer : ISpeechAccuracyTrainer
    {
        public string UserName { get; private set; }

        public void Open(string userName, ref SInputChannel inputChannel, Enum language, string context, string uiCulture, string reserved, string templatePath)
        {
            UserName = userName;
        }

        public bool IsTrainingPossible(IDocument document)
        {
            return false;
        }

        public void Train(IDocument document, int parentWindow)
        {
            throw new InvalidOperationException("Nothing recorded to train on.");
        }
    }

    internal static class WaveFile
    {
        /// <summary>Writes a 16-bit mono 16 kHz PCM WAV of the given length in silence.</summary>
        public static void WriteSilence(string path, long milliseconds)
        {
            int dataLength = (int)(milliseconds * 32);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + dataLength);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                writer.Write(16000); writer.Write(32000); writer.Write((short)2); writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data")); writer.Write(dataLength); writer.Write(new byte[dataLength]);
            }
        }
    }
}

namespace SpeechMagic.Interop.SmIaCore
{
    using SpeechMagic.Interop.SmIa;

    public enum SessionState { Idle = 0, Paused = 1, Play = 2, Record = 3, Transcribing = 4, Recognizing = 5 }

    public interface ICommandManipulation
    {
        void Reject();
    }

    public delegate void StateChangedEventHandler(SessionState state);

    public delegate void CommandEventHandler(string grammar, string symbol, string commandText, double confidence, ref SSemanticAttribute[] semanticAttributes, ref string[] textNonterminalTexts, ICommandManipulation commandManipulator);

    public class Session : IAudio
    {
        private readonly Dictionary<string, string[]> _ruleWords = new Dictionary<string, string[]>();
        private DateTime _recordStart;

        public event StateChangedEventHandler OnStateChanged;

        public event CommandEventHandler OnCommand;

        public SessionState State { get; private set; }

        public IDocument ActiveDocument { get; set; }

        public string UserName { get; private set; }

        public string Context { get; private set; }

        public string ActiveGrammar { get; set; }

        public long RecordedMilliseconds { get; private set; }

        public AudioDeviceState AudioState { get; private set; }

        public int SignalLevel { get { return 0; } }

        public bool SynchronousPlayback { get; set; }

        public bool AcousticFeedback { get; set; }

        public int AutoBackspaceInterval { get; set; }

        public int WindingSpeed { get; set; }

        /// <summary>Loads a user from a local cache folder; the user and ConText must have been synchronized there.</summary>
        public void OpenUser(string cacheDirectory, string userName, string context, ref SInputChannel inputChannel)
        {
            if (!File.Exists(Path.Combine(cacheDirectory, "Users", userName, "user.ini")))
            {
                throw new FileNotFoundException("SpeechMagic user not in the local cache: " + userName);
            }
            if (!File.Exists(Path.Combine(cacheDirectory, "Contexts", context + ".ctx")))
            {
                throw new FileNotFoundException("ConText not in the local cache: " + context);
            }
            UserName = userName;
            Context = context;
        }

        public object CreateComponent(ref Guid iid)
        {
            if (iid == typeof(IStandardDocument).GUID || iid == typeof(IDocument).GUID)
            {
                return new StandardDocument(this);
            }
            if (iid == typeof(ISpeechAccuracyTrainer).GUID)
            {
                return new SpeechAccuracyTrainer();
            }
            throw new ArgumentException("Unknown SpeechMagic component " + iid);
        }

        /// <summary>The words of a grammar rule, e.g. the autotext names.</summary>
        public void SetRuleWords(string grammar, string rule, string[] words)
        {
            _ruleWords[grammar + "/" + rule] = words;
        }

        public string[] GetRuleWords(string grammar, string rule)
        {
            string[] words;
            return _ruleWords.TryGetValue(grammar + "/" + rule, out words) ? words : new string[0];
        }

        /// <summary>The audio set-up wizard: there is no sound device, so the system's default devices are chosen.</summary>
        public bool RunAudioWizard(IntPtr parentWindow, out string recordingDevice, out string playbackDevice)
        {
            recordingDevice = "Default recording device";
            playbackDevice = "Default playback device";
            return true;
        }

        /// <summary>Delivers a command result as the recognizer would on hearing it.</summary>
        public void SpeakCommand(string commandText, double confidence, params SSemanticAttribute[] semanticAttributes)
        {
            string[] texts = new[] { commandText };
            OnCommand?.Invoke(ActiveGrammar, "command", commandText, confidence, ref semanticAttributes, ref texts, null);
        }

        private void SetState(SessionState state, AudioDeviceState audio)
        {
            State = state;
            AudioState = audio;
            OnStateChanged?.Invoke(state);
        }

        public void Record()
        {
            _recordStart = DateTime.Now;
            SetState(SessionState.Record, AudioDeviceState.Recording);
            SetState(SessionState.Transcribing, AudioDeviceState.Recording);
        }

        public void Stop()
        {
            if (AudioState == AudioDeviceState.Recording)
            {
                RecordedMilliseconds += (long)(DateTime.Now - _recordStart).TotalMilliseconds;
            }
            SetState(SessionState.Idle, AudioDeviceState.Stopped);
        }

        public void Play()
        {
            // Nothing to hear: playback ends at once.
            SetState(SessionState.Play, AudioDeviceState.Playing);
            SetState(SessionState.Idle, AudioDeviceState.Stopped);
        }

        public void FastRewind()
        {
            SetState(SessionState.Play, AudioDeviceState.Winding);
            SetState(SessionState.Idle, AudioDeviceState.Stopped);
        }

        public void FastForward()
        {
            SetState(SessionState.Play, AudioDeviceState.Winding);
            SetState(SessionState.Idle, AudioDeviceState.Stopped);
        }
    }
}

namespace SpeechMagic.Interop.SmIaDocumentConverter
{
    public interface IDocumentConverter
    {
        void ExportText(ITextDocument textDocument);
        void ExportWav(string srrFilePath, string audioFilePath, string targetAudioFilePath);
    }

    public class DocumentConverterClass : IDocumentConverter
    {
        /// <summary>Turns the recognized document into plain text: its areas are dissolved.</summary>
        public void ExportText(ITextDocument textDocument)
        {
            byte[] content, meta;
            textDocument.SaveToMemory(out content, out meta);
            meta = new byte[0];
            textDocument.LoadFromMemory(ref content, ref meta);
        }

        public void ExportWav(string srrFilePath, string audioFilePath, string targetAudioFilePath)
        {
            if (!File.Exists(srrFilePath))
            {
                throw new FileNotFoundException("Recognition result not found", srrFilePath);
            }
            File.Copy(audioFilePath, targetAudioFilePath, true);
        }
    }
}
