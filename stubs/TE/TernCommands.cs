// Stand-in for the TE Edit RTF control (SubSystems.TE.Tern): its commands (by the control's command ids), menu states,
// fonts, tags and the control's settings, over the text model of Tern.cs. Formatting is kept as the state the menus
// report (bold, alignment, ...), not in the text.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SubSystems.TE
{
    public partial class Tern
    {
        // Command ids the template editor sends
        private const int ID_CUT = 628, ID_COPY = 629, ID_PASTE = 630, ID_BULLET = 638, ID_NUMBERING = 747,
            ID_BOLD = 648, ID_UNDERLINE = 649, ID_ITALIC = 650, ID_STRIKE = 651, ID_CENTER = 657, ID_RIGHT = 658,
            ID_LEFT = 772, ID_SHOW_WHITESPACE = 729, ID_SPELL = 748, ID_FONT = 655;

        private static string _clipboard = "";
        private readonly HashSet<int> _switchedOn = new HashSet<int> { ID_LEFT };
        private readonly HashSet<int> _disabledSpeedKeys = new HashSet<int>();
        private readonly List<KeyValuePair<string, int>> _fonts = new List<KeyValuePair<string, int>> { new KeyValuePair<string, int>("Arial", 10) };
        private int _font;
        private bool _commandIgnored;

        public delegate void EventUpdateToolbar(object sender);
        public delegate void EventPreprocess(object sender, int actionType, int actionId);
        public delegate void EventAction(object sender, int actionType, int actionId);

        /// <summary>Raised when the state the toolbar shows may have changed.</summary>
        public event EventUpdateToolbar UpdateToolbar;
        /// <summary>Raised before a command runs; TerIgnoreCommand drops it.</summary>
        public event EventPreprocess Preprocess;
        /// <summary>Raised after a command ran.</summary>
        public event EventAction Action;

        public bool BorderMargin { get; set; }
        public int Command { get; set; }
        public string Data { get; set; }
        public string DictPath { get; set; }
        public bool DoClassCleanup { get; set; }
        public object DocX { get; set; }
        public bool FittedView { get; set; }
        public bool HorzScrollBar { get; set; }
        public string HtmlAddOnKey { get; set; }
        public bool InServer { get; set; }
        public bool InWebPage { get; set; }
        public bool PageMode { get; set; }
        public bool PrintViewMode { get; set; }
        public bool RTFOutput { get; set; }
        public bool ShowRuler { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowToolBar { get; set; }
        public bool ShowVertRuler { get; set; }
        public string SpellTimeDllFolder { get; set; }
        public string SpellTimeKey { get; set; }
        public string TernKey { get; set; }
        public bool UseWindow { get; set; }
        public bool VertScrollBar { get; set; }
        public int Flags { get; private set; }
        public Color TextColor { get; private set; }

        public void TerEnableSpeedKey(int commandId, bool enable)
        {
            if (enable) _disabledSpeedKeys.Remove(commandId); else _disabledSpeedKeys.Add(commandId);
        }

        public void TerSetFlags(bool set, int flags)
        {
            Flags = set ? Flags | flags : Flags & ~flags;
        }

        /// <summary>Drops the command that Preprocess is announcing.</summary>
        public void TerIgnoreCommand()
        {
            _commandIgnored = true;
        }

        /// <summary>Whether the command can run now.</summary>
        public bool TerMenuEnable2(int commandId)
        {
            switch (commandId)
            {
                case ID_COPY: return _selectionLength > 0;
                case ID_CUT: return _selectionLength > 0 && !ReadOnlyMode;
                case ID_PASTE: return !ReadOnlyMode && _clipboard.Length > 0;
                case ID_SHOW_WHITESPACE:
                case ID_SPELL: return true;
                default: return !ReadOnlyMode;
            }
        }

        /// <summary>Whether the switch of the command (bold, an alignment, ...) is on.</summary>
        public bool TerMenuSelect2(int commandId)
        {
            return _switchedOn.Contains(commandId);
        }

        public bool TerCommand(int commandId)
        {
            _commandIgnored = false;
            Preprocess?.Invoke(this, 1, commandId);
            if (_commandIgnored || !TerMenuEnable2(commandId)) return false;
            switch (commandId)
            {
                case ID_COPY:
                    _clipboard = TerGetTextSel();
                    break;
                case ID_CUT:
                    _clipboard = TerGetTextSel();
                    DeleteSelection();
                    break;
                case ID_PASTE:
                    InsertTerText(_clipboard, false);
                    break;
                case ID_LEFT:
                case ID_CENTER:
                case ID_RIGHT:
                    _switchedOn.Remove(ID_LEFT); _switchedOn.Remove(ID_CENTER); _switchedOn.Remove(ID_RIGHT);
                    _switchedOn.Add(commandId);
                    _modified = true;
                    break;
                default:
                    if (!_switchedOn.Remove(commandId)) _switchedOn.Add(commandId);
                    if (commandId != ID_SHOW_WHITESPACE && commandId != ID_SPELL) _modified = true;
                    break;
            }
            Action?.Invoke(this, 1, commandId);
            UpdateToolbar?.Invoke(this);
            return true;
        }

        public bool SetTerFont(string faceName, bool repaint)
        {
            return SelectFont(faceName, _fonts[_font].Value);
        }

        public bool SetTerPointSize(int size, bool repaint)
        {
            return SelectFont(_fonts[_font].Key, size);
        }

        private bool SelectFont(string faceName, int size)
        {
            if (ReadOnlyMode) return false;
            var font = new KeyValuePair<string, int>(faceName, size);
            _font = _fonts.IndexOf(font);
            if (_font < 0) { _fonts.Add(font); _font = _fonts.Count - 1; }
            _modified = true;
            return true;
        }

        public bool SetTerColor(Color color, bool repaint)
        {
            TextColor = color;
            _modified = true;
            return true;
        }

        /// <summary>The font at the cursor, an index into the control's font table.</summary>
        public int TerGetEffectiveFont()
        {
            return _font;
        }

        public bool GetFontInfo(int font, out string faceName, out int size, out int charSet)
        {
            bool known = font >= 0 && font < _fonts.Count;
            faceName = known ? _fonts[font].Key : "";
            size = known ? _fonts[font].Value : 0;
            charSet = 0;
            return known;
        }

        public void TerSetModify(bool modified)
        {
            _modified = modified;
        }

        /// <summary>Pages are not laid out.</summary>
        public bool TerRepaginate(bool repaint)
        {
            return true;
        }

        /// <summary>The selection as absolute positions (columns -1); false when nothing is selected.</summary>
        public bool TerGetSelection(out int firstLine, out int firstColumn, out int lastLine, out int lastColumn)
        {
            firstLine = _selectionStart;
            lastLine = _selectionStart + _selectionLength;
            firstColumn = lastColumn = -1;
            return _selectionLength > 0;
        }

        public bool TerDeleteBlock(bool repaint)
        {
            return DeleteSelection();
        }

        /// <summary>Inserts at the line and column (line -1: at the cursor).</summary>
        public bool TerInsertText(string text, int line, int column, bool repaint)
        {
            if (line >= 0) _cursor = Absolute(line, column);
            return InsertTerText(text, false);
        }

        /// <summary>The position of the text from the start position on (replaced when a replacement is given); -1 when not found.</summary>
        public int TerSearchReplace2(string search, string replace, int flags, int startPosition, int endPosition)
        {
            string text = _buffer.ToString();
            int position = string.IsNullOrEmpty(search) ? -1 : text.IndexOf(search, System.Math.Max(0, System.Math.Min(startPosition, text.Length)), System.StringComparison.Ordinal);
            if (position >= 0 && !string.IsNullOrEmpty(replace))
            {
                SelectTerText(position, -1, position + search.Length, -1, false);
                InsertTerText(replace, false);
            }
            return position;
        }

        public bool TerGetLine(int line, out string text, out int[] lineEndings)
        {
            string[] lines = _buffer.ToString().Split('\n');
            bool known = line >= 0 && line < lines.Length;
            text = known ? lines[line] : "";
            lineEndings = known && line < lines.Length - 1 ? new[] { (int)'\n' } : new int[0];
            return known;
        }

        public void TerAbsToRowCol(int position, out int line, out int column)
        {
            string before = _buffer.ToString(0, System.Math.Max(0, System.Math.Min(position, _buffer.Length)));
            line = before.Count(c => c == '\n');
            column = before.Length - (before.LastIndexOf('\n') + 1);
        }

        public int TerRowColToAbs(int line, int column)
        {
            return Absolute(line, column);
        }

        /// <summary>The paragraph's formatting; of the alignment flags, 1 is centred and 2 right-aligned.</summary>
        public bool TerGetParaInfo(int position, out int rowId, out int leftIndent, out int rightIndent, out int firstIndent,
            out int tabs, out int lineSpacing, out int spaceBefore, out int spaceAfter, out int paraFlags, out int frameFlags,
            out int rightMargin, out int alignFlags)
        {
            rowId = leftIndent = rightIndent = firstIndent = tabs = lineSpacing = spaceBefore = spaceAfter = paraFlags = frameFlags = rightMargin = 0;
            alignFlags = _switchedOn.Contains(ID_CENTER) ? 1 : _switchedOn.Contains(ID_RIGHT) ? 2 : 0;
            return true;
        }

        /// <summary>Moves the cursor to the bookmark.</summary>
        public bool TerPosBookmark(string name, bool repaint)
        {
            int index = _bookmarks.FindIndex(x => x.Key == name);
            if (index < 0) return false;
            _cursor = _bookmarks[index].Value;
            _selectionLength = 0;
            return true;
        }

        /// <summary>Moves the cursor to the tag given by name, or by its index when the name is empty.</summary>
        public bool TerPosTagEx(int type, int index, string name, int scope, bool repaint)
        {
            if (!string.IsNullOrEmpty(name)) return TerPosBookmark(name, repaint);
            if (index < 0 || index >= _bookmarks.Count) return false;
            return TerPosBookmark(_bookmarks[index].Key, repaint);
        }

        /// <summary>The name of the tag with the index (-1: the tag at the cursor); isBookmark is 1 for a bookmark.</summary>
        public bool TerGetTagName(int index, out string name, out int isBookmark)
        {
            int found = index >= 0 ? index : _bookmarks.FindIndex(x => x.Value == _cursor);
            bool known = found >= 0 && found < _bookmarks.Count;
            name = known ? _bookmarks[found].Key : "";
            isBookmark = known ? 1 : 0;
            return known;
        }

        /// <summary>The tag at the line and column (line as absolute position when the column is -1).</summary>
        public bool TerGetTagEx(int line, int column, int type, out string title, out string tip, out int start, out int end)
        {
            int position = Absolute(line, column);
            int found = _bookmarks.FindIndex(x => x.Value == position);
            title = found >= 0 ? _bookmarks[found].Key : "";
            tip = "";
            start = end = found >= 0 ? position : -1;
            return found >= 0;
        }

        /// <summary>The position of the tag with the index, as absolute position (column -1).</summary>
        public bool TerGetTagPos2(int index, string name, int type, out int line, out int column)
        {
            int found = !string.IsNullOrEmpty(name) ? _bookmarks.FindIndex(x => x.Key == name) : index;
            bool known = found >= 0 && found < _bookmarks.Count;
            line = known ? _bookmarks[found].Value : -1;
            column = -1;
            return known;
        }
    }
}
