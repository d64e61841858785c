// Stand-in for SpeechMagic.InterActive.Editor (and .TextInterface), the SDK's text document layer over an RTF
// control: documents keep their text and their areas (autotexts, jump points) in memory, save and load RTF
// files and memory blobs. Nothing is drawn into the control whose handle is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SpeechMagic.InterActive.Editor.TextInterface;

namespace SpeechMagic.InterActive.Editor
{
    public enum AreaType
    {
        text = 0,
        autotext = 1,
        jumppoint = 2,
    }

    public interface IEditor
    {
        ITextDocument NewDocument(string id, IntPtr controlHandle, string fileName);

        void RemoveDocument(string id);

        ITextDocument GetDocument(string id);
    }

    public class Editor : IEditor
    {
        private readonly Dictionary<string, TextDocument> _documents = new Dictionary<string, TextDocument>();

        public ITextDocument NewDocument(string id, IntPtr controlHandle, string fileName)
        {
            var document = new TextDocument(id);
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                document.Load(fileName);
            }
            _documents[id] = document;
            return document;
        }

        public void RemoveDocument(string id)
        {
            _documents.Remove(id);
        }

        public ITextDocument GetDocument(string id)
        {
            TextDocument document;
            return _documents.TryGetValue(id, out document) ? document : null;
        }
    }
}

namespace SpeechMagic.InterActive.Editor.TextInterface
{
    public interface ISplitInfo
    {
    }

    public interface IDeletionInfo
    {
    }

    public interface IVisualisationGuard
    {
        int AutotextHighlightColor { get; set; }
    }

    public interface IArea
    {
        AreaType Type { get; }

        int Start { get; }

        int End { get; }

        string this[string attribute] { get; set; }

        void SetCursorToBegin();

        void SetCursorToEnd();
    }

    public interface ITextDocument
    {
        string Id { get; }

        string Text { get; }

        int CursorPosition { get; set; }

        IVisualisationGuard VisualisationGuard { get; }

        void InsertText(string text);

        bool DeleteLastText();

        IArea InsertArea(AreaType type, out ISplitInfo splitInfo, out IDeletionInfo deletionInfo);

        IEnumerable GetAreas(AreaType type, bool onlySelected);

        void Save(string fileName, object options);

        void SaveToMemory(out byte[] content, out byte[] metadata);

        void LoadFromMemory(ref byte[] content, ref byte[] metadata);
    }

    internal class TextDocument : ITextDocument, IVisualisationGuard, ISplitInfo, IDeletionInfo
    {
        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<Area> _areas = new List<Area>();
        private readonly Stack<KeyValuePair<int, string>> _insertions = new Stack<KeyValuePair<int, string>>();

        public TextDocument(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        public string Text { get { return _text.ToString(); } }

        public int CursorPosition { get; set; }

        public int AutotextHighlightColor { get; set; }

        public IVisualisationGuard VisualisationGuard { get { return this; } }

        public void InsertText(string text)
        {
            _text.Insert(CursorPosition, text);
            foreach (var area in _areas.Where(x => x.Start >= CursorPosition))
            {
                area.Start += text.Length;
            }
            _insertions.Push(new KeyValuePair<int, string>(CursorPosition, text));
            CursorPosition += text.Length;
        }

        public bool DeleteLastText()
        {
            if (_insertions.Count == 0)
            {
                return false;
            }
            var last = _insertions.Pop();
            _text.Remove(last.Key, last.Value.Length);
            CursorPosition = last.Key;
            return true;
        }

        public IArea InsertArea(AreaType type, out ISplitInfo splitInfo, out IDeletionInfo deletionInfo)
        {
            var area = new Area(this, type, CursorPosition);
            _areas.Add(area);
            splitInfo = this;
            deletionInfo = this;
            return area;
        }

        public IEnumerable GetAreas(AreaType type, bool onlySelected)
        {
            return _areas.Where(x => x.Type == type).OrderBy(x => x.Start).ToList();
        }

        public void Save(string fileName, object options)
        {
            File.WriteAllText(fileName, ToRtf(), Encoding.ASCII);
        }

        internal void Load(string fileName)
        {
            _text.Clear();
            _text.Append(FromRtf(File.ReadAllText(fileName)));
        }

        public void SaveToMemory(out byte[] content, out byte[] metadata)
        {
            content = Encoding.ASCII.GetBytes(ToRtf());
            metadata = Encoding.UTF8.GetBytes(string.Join("\n", _areas.Select(x => x.ToString())));
        }

        public void LoadFromMemory(ref byte[] content, ref byte[] metadata)
        {
            _text.Clear();
            _text.Append(FromRtf(Encoding.ASCII.GetString(content ?? new byte[0])));
            _areas.Clear();
            foreach (string line in Encoding.UTF8.GetString(metadata ?? new byte[0]).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                _areas.Add(Area.Parse(this, line));
            }
            CursorPosition = _text.Length;
        }

        private string ToRtf()
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi ");
            foreach (char c in Text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append(@"\par ");
                else if (c > 127) rtf.Append(@"\u").Append((int)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.Append('}').ToString();
        }

        private static string FromRtf(string rtf)
        {
            if (!rtf.StartsWith(@"{\rtf"))
            {
                return rtf;
            }
            var text = new StringBuilder();
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '\\' && i + 1 < rtf.Length && "\\{}".IndexOf(rtf[i + 1]) >= 0) { text.Append(rtf[++i]); continue; }
                if (c == '{' || c == '}') continue;
                if (c == '\\')
                {
                    int j = i + 1;
                    while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                    string word = rtf.Substring(i + 1, j - i - 1);
                    int k = j;
                    while (k < rtf.Length && (char.IsDigit(rtf[k]) || rtf[k] == '-')) k++;
                    if (word == "par") text.Append('\n');
                    if (word == "u") { text.Append((char)int.Parse(rtf.Substring(j, k - j))); if (k < rtf.Length && rtf[k] == '?') k++; }
                    if (k < rtf.Length && rtf[k] == ' ') k++;
                    i = k - 1;
                    continue;
                }
                text.Append(c);
            }
            return text.ToString();
        }

        private class Area : IArea
        {
            private readonly TextDocument _document;
            private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

            public Area(TextDocument document, AreaType type, int start)
            {
                _document = document;
                Type = type;
                Start = start;
            }

            public AreaType Type { get; private set; }

            public int Start { get; set; }

            public int End { get { return Start; } }

            public string this[string attribute]
            {
                get { string value; return _attributes.TryGetValue(attribute, out value) ? value : null; }
                set { _attributes[attribute] = value; }
            }

            public void SetCursorToBegin()
            {
                _document.CursorPosition = Start;
            }

            public void SetCursorToEnd()
            {
                _document.CursorPosition = End;
            }

            public override string ToString()
            {
                return Type + "|" + Start + "|" + string.Join("|", _attributes.Select(x => x.Key + "=" + x.Value));
            }

            public static Area Parse(TextDocument document, string line)
            {
                string[] parts = line.Split('|');
                var area = new Area(document, (AreaType)Enum.Parse(typeof(AreaType), parts[0]), int.Parse(parts[1]));
                foreach (string attribute in parts.Skip(2).Where(x => x.Contains("=")))
                {
                    area[attribute.Substring(0, attribute.IndexOf('='))] = attribute.Substring(attribute.IndexOf('=') + 1);
                }
                return area;
            }
        }
    }
}
