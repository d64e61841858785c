// Stand-in for the collection and result types of the Dragon NaturallySpeaking COM interop (DNSTools).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DNSTools
{
    public interface DgnStrings : IEnumerable
    {
        int Count { get; }
        string this[int index] { get; }
        void Add(string item);
        void Remove(int index);
    }

    public class DgnStringsClass : DgnStrings
    {
        private readonly List<string> _items = new List<string>();

        public DgnStringsClass()
        {
        }

        internal DgnStringsClass(IEnumerable<string> items)
        {
            _items.AddRange(items);
        }

        public int Count { get { return _items.Count; } }

        /// <summary>One-based, as the COM collection.</summary>
        public string this[int index] { get { return _items[index - 1]; } }

        public void Add(string item) { _items.Add(item); }

        public void Remove(int index) { _items.RemoveAt(index - 1); }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public interface DgnNetworkDirectory
    {
        string Location { get; set; }
        string DisplayName { get; set; }
    }

    public class DgnNetworkDirectoryClass : DgnNetworkDirectory
    {
        public string Location { get; set; }
        public string DisplayName { get; set; }
    }

    public interface IDgnNetworkDirectories : IEnumerable
    {
        int Count { get; }
        void Add(DgnNetworkDirectory directory);
        void Remove(string location);
    }

    internal class NetworkDirectories : IDgnNetworkDirectories
    {
        private readonly DragonStandInState _state;

        public NetworkDirectories(DragonStandInState state) { _state = state; }

        public int Count { get { return _state.RoamingDirectories.Count; } }

        public void Add(DgnNetworkDirectory directory)
        {
            _state.RoamingDirectories.RemoveAll(x => string.Equals(x.Location, directory.Location, StringComparison.OrdinalIgnoreCase));
            _state.RoamingDirectories.Add(new DgnNetworkDirectoryClass { Location = directory.Location, DisplayName = directory.DisplayName });
            _state.Save();
        }

        public void Remove(string location)
        {
            _state.RoamingDirectories.RemoveAll(x => string.Equals(x.Location, location, StringComparison.OrdinalIgnoreCase));
            _state.Save();
        }

        public IEnumerator GetEnumerator() { return _state.RoamingDirectories.ToList().GetEnumerator(); }
    }

    public interface IDgnDictationSourceConstantsCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface IDgnLanguageConstantsCollection : IEnumerable
    {
        int Count { get; }
    }

    internal class ConstantsCollection<T> : IDgnDictationSourceConstantsCollection, IDgnLanguageConstantsCollection
    {
        private readonly List<T> _items;

        public ConstantsCollection(IEnumerable<T> items) { _items = items.ToList(); }

        public int Count { get { return _items.Count; } }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    public interface IDgnSpeechEngine
    {
        string Name { get; }
    }

    public interface IDgnSpeechEngines : IEnumerable
    {
        int Count { get; }
    }

    public interface IDgnBar
    {
        bool Visible { get; set; }
    }

    public interface IDgnLongLong
    {
        int High { get; }
        int Low { get; }
    }

    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    public interface IDgnNowPlayingInfo
    {
        int Start { get; }
        int NumChars { get; }
        int Duration { get; }
    }

    public interface DgnNowPlayingInfos : IEnumerable
    {
        int Count { get; }
    }

    /// <summary>A recognized word with its start in the audio (milliseconds as a split 64-bit count).</summary>
    public interface IDgnResWord
    {
        string Text { get; }
        IDgnLongLong BeginningTime { get; }
        IDgnLongLong EndTime { get; }
    }

    public interface IDgnResWords : IEnumerable
    {
        int Count { get; }
        IDgnResWord this[int index] { get; }
    }

    public interface IDgnResPhrase
    {
        IDgnResWords Words { get; }
    }

    public interface IDgnResPhrases : IEnumerable
    {
        int Count { get; }
        IDgnResPhrase this[int index] { get; }
    }

    public interface IDgnResult
    {
        IDgnResPhrases Phrases { get; }
    }

    internal class LongLong : IDgnLongLong
    {
        public LongLong(long value)
        {
            High = (int)(value / 2147483648L);
            Low = (int)(value % 2147483648L);
        }

        public int High { get; private set; }
        public int Low { get; private set; }
    }

    internal class ResWord : IDgnResWord
    {
        public ResWord(string text, long begin, long end)
        {
            Text = text;
            BeginningTime = new LongLong(begin);
            EndTime = new LongLong(end);
        }

        public string Text { get; private set; }
        public IDgnLongLong BeginningTime { get; private set; }
        public IDgnLongLong EndTime { get; private set; }
    }

    internal class ResList<T> : IDgnResWords, IDgnResPhrases
    {
        private readonly List<T> _items;

        public ResList(IEnumerable<T> items) { _items = items.ToList(); }

        public int Count { get { return _items.Count; } }

        /// <summary>Zero-based, as the program indexes results.</summary>
        public T Get(int index) { return _items[index]; }

        IDgnResWord IDgnResWords.this[int index] { get { return (IDgnResWord)Get(index); } }

        IDgnResPhrase IDgnResPhrases.this[int index] { get { return (IDgnResPhrase)Get(index); } }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    internal class ResPhrase : IDgnResPhrase
    {
        public ResPhrase(IEnumerable<ResWord> words) { Words = new ResList<ResWord>(words); }

        public IDgnResWords Words { get; private set; }
    }

    internal class Result : IDgnResult
    {
        public Result(ResPhrase phrase) { Phrases = new ResList<ResPhrase>(new[] { phrase }); }

        public IDgnResPhrases Phrases { get; private set; }
    }
}
