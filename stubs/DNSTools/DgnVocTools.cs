// Stand-in for the Dragon NaturallySpeaking vocabulary tools interop (DgnVocTools): works on the vocabulary of the
// open user's topic (DragonStandInState.VocabularyFile). A word outside it is analyzed with Flags 2 (unknown);
// added words and the words of adapted documents are written to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DNSTools;

namespace DNSTools
{
    public delegate void _DDgnEyesFreeEnrollEvents_ProgressEventHandler(short Percent);

    /// <summary>Acoustic adaptation of the open user's dictation source to a recording and its text.</summary>
    public interface IDgnEyesFreeEnroll
    {
        event _DDgnEyesFreeEnrollEvents_ProgressEventHandler Progress;
        void Enroll(string WaveFileName, string TextFileName);
        void Cancel();
    }

    /// <summary>
    /// Adapts by marking the open user's dictation source trained, after checking the recording (a PCM WAV) and its
    /// text; progress in percent over the recording's length. Cancel ends it with the engine's cancel error.
    /// </summary>
    public class DgnEyesFreeEnrollClass : IDgnEyesFreeEnroll
    {
        public const int CanceledErrorCode = unchecked((int)0x80040C8A);

        private volatile bool _canceled;

        public event _DDgnEyesFreeEnrollEvents_ProgressEventHandler Progress;

        public void Enroll(string WaveFileName, string TextFileName)
        {
            DragonStandInState state = DragonStandInState.Current;
            if (string.IsNullOrEmpty(state.Speaker))
            {
                throw new System.Runtime.InteropServices.COMException("No Dragon user profile is open.");
            }
            WaveInfo wave = WaveInfo.Read(WaveFileName);
            if (string.IsNullOrWhiteSpace(File.ReadAllText(TextFileName)))
            {
                throw new System.Runtime.InteropServices.COMException("The adaptation text is empty.");
            }
            for (short percent = 0; percent <= 100; percent += 25)
            {
                if (_canceled)
                {
                    throw new System.Runtime.InteropServices.COMException("The adaptation was canceled.", CanceledErrorCode);
                }
                Progress?.Invoke(percent);
            }
            new DgnEngineControlClass().GeneralTraining(WaveFileName);
        }

        public void Cancel()
        {
            _canceled = true;
        }
    }
}

namespace DgnVocTools
{
    public interface IDgnWord
    {
        string WrittenForm { get; }
        string SpokenForm { get; }
        int Flags { get; }
    }

    public interface IDgnWords : IEnumerable
    {
        int Count { get; }
        void Add(IDgnWord Word);
    }

    public interface IDgnWordAnalyzer
    {
        IDgnWord AnalyzeWord(string WrittenForm, string SpokenForm);
        IDgnWords CreateWordList();
    }

    public interface IDgnTextAnalyzer
    {
        DgnStrings TokenizeText(string Text);
    }

    public interface IDgnVocBuilder
    {
        void AddWords(IDgnWords Words, int Flags);
        void Run(DgnStrings Documents, bool AdaptLanguageModel, bool AddUnknownWords, bool Silent, int hWndParent);
    }

    public interface IDgnVocTools
    {
        void Initialize(string Speaker, string Topic);
        void Uninitialize();
        IDgnTextAnalyzer TextAnalyzer { get; }
        IDgnWordAnalyzer WordAnalyzer { get; }
        IDgnVocBuilder VocabularyBuilder { get; }
    }

    public interface IDgnAdapt
    {
        IDgnVocBuilder VocabularyBuilder { get; }
    }

    public class DgnVocToolsClass : IDgnVocTools, IDgnTextAnalyzer, IDgnWordAnalyzer, IDgnVocBuilder
    {
        public const int FlagUnknown = 2;

        private string _vocabularyFile;

        private string VocabularyFile
        {
            get
            {
                if (_vocabularyFile == null)
                {
                    throw new InvalidOperationException("The vocabulary tools are not initialized.");
                }
                return _vocabularyFile;
            }
        }

        /// <summary>Empty speaker and topic mean the open user and topic.</summary>
        public void Initialize(string Speaker, string Topic)
        {
            DragonStandInState state = DragonStandInState.Current;
            _vocabularyFile = string.IsNullOrEmpty(Speaker)
                ? state.VocabularyFile
                : Path.Combine(Path.IsPathRooted(Speaker) ? Speaker : Path.Combine(state.SpeakerDirectory, Speaker), Topic, "vocabulary.txt");
            if (!File.Exists(_vocabularyFile))
            {
                _vocabularyFile = null;
                throw new ArgumentException("No vocabulary for " + Speaker + "/" + Topic);
            }
        }

        public void Uninitialize() { _vocabularyFile = null; }

        public IDgnTextAnalyzer TextAnalyzer { get { return this; } }

        public IDgnWordAnalyzer WordAnalyzer { get { return this; } }

        public IDgnVocBuilder VocabularyBuilder { get { return this; } }

        public DgnStrings TokenizeText(string Text)
        {
            var words = new DgnStringsClass();
            foreach (Match match in Regex.Matches(Text ?? "", @"[\p{L}\p{N}][\p{L}\p{N}'\-]*"))
            {
                words.Add(match.Value);
            }
            return words;
        }

        public IDgnWord AnalyzeWord(string WrittenForm, string SpokenForm)
        {
            bool known = DNSTools.VocabularyFile.Read(VocabularyFile).ContainsKey(WrittenForm);
            return new Word(WrittenForm, SpokenForm, known ? 0 : FlagUnknown);
        }

        public IDgnWords CreateWordList() { return new Words(); }

        public void AddWords(IDgnWords Words, int Flags)
        {
            foreach (IDgnWord word in Words)
            {
                DNSTools.VocabularyFile.Add(VocabularyFile, word.WrittenForm, word.SpokenForm);
            }
        }

        /// <summary>Adapts to documents (plain text or RTF): with AddUnknownWords their unknown words join the vocabulary.</summary>
        public void Run(DgnStrings Documents, bool AdaptLanguageModel, bool AddUnknownWords, bool Silent, int hWndParent)
        {
            foreach (string document in Documents)
            {
                string text = Regex.Replace(File.ReadAllText(document), @"\\[a-z]+-?\d* ?|[{}]", " ");
                if (AddUnknownWords)
                {
                    foreach (string word in TokenizeText(text))
                    {
                        DNSTools.VocabularyFile.Add(VocabularyFile, word, null);
                    }
                }
            }
        }

        private class Word : IDgnWord
        {
            public Word(string written, string spoken, int flags)
            {
                WrittenForm = written;
                SpokenForm = spoken;
                Flags = flags;
            }

            public string WrittenForm { get; private set; }
            public string SpokenForm { get; private set; }
            public int Flags { get; private set; }
        }

        private class Words : IDgnWords
        {
            private readonly List<IDgnWord> _words = new List<IDgnWord>();

            public int Count { get { return _words.Count; } }

            public void Add(IDgnWord Word) { _words.Add(Word); }

            public IEnumerator GetEnumerator() { return _words.GetEnumerator(); }
        }
    }

    /// <summary>Adaptation object: gives vocabulary tools initialized for the open user.</summary>
    public class DgnAdaptClass : IDgnAdapt
    {
        public IDgnVocBuilder VocabularyBuilder
        {
            get
            {
                var tools = new DgnVocToolsClass();
                tools.Initialize("", "");
                return tools;
            }
        }
    }
}
