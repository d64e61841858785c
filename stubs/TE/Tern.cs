// Stand-in for the TE Edit RTF control (SubSystems.TE.Tern), built on the Windows Forms RichTextBox: the document is
// its text, with bookmarks at text positions; it reads and writes RTF files (paragraphs, \tab, \uN and bookmarks
// {\*\bkmkstart name}), keeps a cursor and a selection. A position given with column -1 is an absolute text position.
// Character formatting of the files it reads is not kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SubSystems.TE
{
    public partial class Tern : RichTextBox
    {
        private readonly StringBuilder _buffer = new StringBuilder();
        private readonly List<KeyValuePair<string, int>> _bookmarks = new List<KeyValuePair<string, int>>();
        private int _cursor;
        private int _selectionStart, _selectionLength;
        private bool _modified;

        public static string LicenseKey { get; private set; }

        /// <summary>Sets the key the control is licensed with.</summary>
        public static void SetLicenseKey(string key)
        {
            LicenseKey = key;
        }

        public bool ReadOnlyMode { get; set; }

        /// <summary>Keeps pictures of older documents as they are.</summary>
        public bool PictureCompatibility { get; set; }

        public IList<KeyValuePair<string, int>> Bookmarks { get { return _bookmarks.AsReadOnly(); } }

        private void Changed()
        {
            _modified = true;
            // Only this copies the text model into the RichTextBox's Text. Text typed straight
            // into the window changes Text but not _buffer, so GetTerText does not see it, and the
            // next edit made through these methods overwrites it. A real editor control keeps what
            // the user types.
            base.Text = _buffer.ToString();
        }

        #region Files and buffer

        public bool ReadTerFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            SetTerBuffer(File.ReadAllText(fileName, Encoding.Default), fileName);
            _modified = false;
            return true;
        }

        public bool SaveTerFile(string fileName)
        {
            File.WriteAllText(fileName, GetTerBuffer(), Encoding.ASCII);
            _modified = false;
            return true;
        }

        /// <summary>The document as RTF.</summary>
        public string GetTerBuffer()
        {
            // Only the text, paragraph breaks, tabs and bookmarks are written. There is no font
            // table, and no character or paragraph formatting, which a real RTF editor writes
            // along with its text.
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0 ");
            string text = _buffer.ToString();
            for (int i = 0; i <= text.Length; i++)
            {
                foreach (var bookmark in _bookmarks.Where(x => x.Value == i))
                {
                    rtf.Append(@"{\*\bkmkstart ").Append(bookmark.Key).Append(@"}{\*\bkmkend ").Append(bookmark.Key).Append('}');
                }
                if (i == text.Length) break;
                char c = text[i];
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append(@"\par ");
                else if (c == '\r') continue;
                else if (c == '\t') rtf.Append(@"\tab ");
                else if (c > 127) rtf.Append(@"\u").Append((int)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.Append('}').ToString();
        }

        /// <summary>Loads RTF, or plain text when it is not RTF.</summary>
        public bool SetTerBuffer(string text, string title)
        {
            _buffer.Clear();
            _bookmarks.Clear();
            if (text != null && text.StartsWith(@"{\rtf"))
            {
                ParseRtf(text);
            }
            else
            {
                _buffer.Append((text ?? "").Replace("\r\n", "\n"));
            }
            _cursor = 0;
            _selectionLength = 0;
            Changed();
            return true;
        }

        private void ParseRtf(string rtf)
        {
            int depth = 0;
            var skipDepth = new Stack<int>();
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { depth++; continue; }
                if (c == '}') { if (skipDepth.Count > 0 && skipDepth.Peek() == depth) skipDepth.Pop(); depth--; continue; }
                if (c == '\r' || c == '\n') continue;
                if (c == '\\' && i + 1 < rtf.Length)
                {
                    char next = rtf[i + 1];
                    if (next == '\\' || next == '{' || next == '}') { if (skipDepth.Count == 0) _buffer.Append(next); i++; continue; }
                    if (next == '*')
                    {
                        // A destination: a bookmark start is kept, every other one is skipped.
                        int end = rtf.IndexOf('}', i);
                        string destination = rtf.Substring(i + 2, end - i - 2).Trim();
                        if (skipDepth.Count == 0 && destination.StartsWith(@"\bkmkstart "))
                        {
                            _bookmarks.Add(new KeyValuePair<string, int>(destination.Substring(11).Trim(), _buffer.Length));
                        }
                        i = end - 1;
                        continue;
                    }
                    int j = i + 1;
                    while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                    string word = rtf.Substring(i + 1, j - i - 1);
                    int k = j;
                    while (k < rtf.Length && (char.IsDigit(rtf[k]) || rtf[k] == '-')) k++;
                    string number = rtf.Substring(j, k - j);
                    if (k < rtf.Length && rtf[k] == ' ') k++;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info") skipDepth.Push(depth);
                    else if (skipDepth.Count == 0)
                    {
                        if (word == "par" || word == "line") _buffer.Append('\n');
                        else if (word == "tab") _buffer.Append('\t');
                        else if (word == "u") { _buffer.Append((char)int.Parse(number)); if (k < rtf.Length && rtf[k] == '?') k++; }
                        else if (word == "" && k < rtf.Length && rtf[j] == '\'') { _buffer.Append((char)Convert.ToInt32(rtf.Substring(j + 1, 2), 16)); k = j + 3; }
                    }
                    i = k - 1;
                    continue;
                }
                if (skipDepth.Count == 0) _buffer.Append(c);
            }
        }

        /// <summary>The document as plain text.</summary>
        public string GetTerText()
        {
            return _buffer.ToString();
        }

        public bool TerIsModified()
        {
            return _modified;
        }

        #endregion

        #region Cursor, selection and editing

        private int Absolute(int lineOrPosition, int column)
        {
            string text = _buffer.ToString();
            if (column < 0)
            {
                return Math.Max(0, Math.Min(lineOrPosition, text.Length));
            }
            int position = 0;
            for (int line = 0; line < lineOrPosition && position >= 0; line++)
            {
                position = text.IndexOf('\n', position);
                position = position < 0 ? text.Length : position + 1;
            }
            return Math.Min(text.Length, position + column);
        }

        /// <summary>With column -1, line is the absolute position; line -1 keeps the line.</summary>
        public bool SetTerCursorPos(int line, int column, bool repaint)
        {
            // The repaint argument is ignored here and in the other methods that take it, because
            // the stub draws nothing of its own.
            _cursor = Absolute(line, column);
            _selectionLength = 0;
            return true;
        }

        /// <summary>Gives the absolute position; column is given back as -1.</summary>
        public bool GetTerCursorPos(out int position, ref int column)
        {
            position = _cursor;
            column = -1;
            return true;
        }

        public int TerGetCaretPos()
        {
            return _cursor;
        }

        public bool SelectTerText(int firstLine, int firstColumn, int lastLine, int lastColumn, bool repaint)
        {
            int start = Absolute(firstLine, firstColumn), end = Absolute(lastLine, lastColumn);
            _selectionStart = Math.Min(start, end);
            _selectionLength = Math.Abs(end - start);
            _cursor = end;
            return true;
        }

        public string TerGetTextSel()
        {
            return _buffer.ToString(_selectionStart, _selectionLength);
        }

        public void DeselectTerText(bool repaint)
        {
            _selectionLength = 0;
        }

        public bool DeleteSelection()
        {
            if (ReadOnlyMode || _selectionLength == 0) return false;
            DeleteBlock(_selectionStart, _selectionLength);
            _cursor = _selectionStart;
            _selectionLength = 0;
            return true;
        }

        private void DeleteBlock(int start, int length)
        {
            _buffer.Remove(start, length);
            for (int i = 0; i < _bookmarks.Count; i++)
            {
                int position = _bookmarks[i].Value;
                if (position > start)
                {
                    _bookmarks[i] = new KeyValuePair<string, int>(_bookmarks[i].Key, Math.Max(start, position - length));
                }
            }
            Changed();
        }

        /// <summary>Inserts at the cursor; with select the inserted text is selected, else the cursor follows it.</summary>
        public bool InsertTerText(string text, bool select)
        {
            if (ReadOnlyMode) return false;
            text = (text ?? "").Replace("\r\n", "\n");
            if (_selectionLength > 0) DeleteSelection();
            _buffer.Insert(_cursor, text);
            for (int i = 0; i < _bookmarks.Count; i++)
            {
                if (_bookmarks[i].Value > _cursor)
                {
                    _bookmarks[i] = new KeyValuePair<string, int>(_bookmarks[i].Key, _bookmarks[i].Value + text.Length);
                }
            }
            if (select)
            {
                _selectionStart = _cursor;
                _selectionLength = text.Length;
            }
            _cursor += text.Length;
            Changed();
            return true;
        }

        /// <summary>Finds text from the cursor on; gives its position (the cursor moves after it) or -1.</summary>
        public int TerSearchText(string text, bool fromStart)
        {
            int position = _buffer.ToString().IndexOf(text, fromStart ? 0 : _cursor, StringComparison.Ordinal);
            if (position >= 0)
            {
                _cursor = position + text.Length;
            }
            return position;
        }

        /// <summary>Replaces every occurrence; gives the count.</summary>
        public int TerReplaceText(string text, string replacement)
        {
            int count = 0, position = 0;
            string current;
            while (!string.IsNullOrEmpty(text) && (position = (current = _buffer.ToString()).IndexOf(text, position, StringComparison.Ordinal)) >= 0)
            {
                DeleteBlock(position, text.Length);
                int cursor = _cursor;
                _cursor = position;
                InsertTerText(replacement ?? "", false);
                _cursor = cursor > position ? Math.Max(position, cursor - text.Length + (replacement ?? "").Length) : cursor;
                position += (replacement ?? "").Length;
                count++;
            }
            return count;
        }

        #endregion

        #region Bookmarks

        /// <summary>Inserts a bookmark at the cursor (id -1: a new one).</summary>
        public bool TerInsertBookmark(int id, int flags, string name)
        {
            _bookmarks.RemoveAll(x => x.Key == name);
            _bookmarks.Add(new KeyValuePair<string, int>(name, _cursor));
            Changed();
            return true;
        }

        public bool TerDeleteBookmark(string name)
        {
            bool removed = _bookmarks.RemoveAll(x => x.Key == name) > 0;
            if (removed) Changed();
            return removed;
        }

        #endregion
    }
}
