using System;
using System.Collections.Generic;
using System.Linq;
using SubSystems.TE;

namespace ValdeZa.SpeechExec.Recognition.WordProcessing
{
    /// <summary>
    /// Document operations of the speech recognition on a TE Edit control: load and save RTF, fill the dictation
    /// property placeholders ([PROPERTY]) of a template and place the recognized text at its start marker. I works on a
    /// hidden control of its own.
    /// </summary>
    public class TernManager
    {
        /// <summary>The TE Edit licence key; a placeholder, the product's key is not part of the sources.</summary>
        private const string TE_EDIT_LICENSE_KEY = "<TE_EDIT_LICENSE_KEY>";

        private static readonly Lazy<TernManager> _instance = new Lazy<TernManager>(() => new TernManager(new Tern()));

        public TernManager(Tern tern)
        {
            Tern = tern;
        }

        public static TernManager I
        {
            get { return _instance.Value; }
        }

        public Tern Tern { get; private set; }

        public static void SetLicenseKey()
        {
            Tern.SetLicenseKey(TE_EDIT_LICENSE_KEY);
        }

        public virtual bool LoadFile(string filePath)
        {
            Trace.LogEnter("TernManager", "LoadFile", "{0}", filePath);
            return Tern.ReadTerFile(filePath);
        }

        public virtual bool SaveFile(string filePath)
        {
            Trace.LogEnter("TernManager", "SaveFile", "{0}", filePath);
            return Tern.SaveTerFile(filePath);
        }

        public virtual string GetPlainText()
        {
            return Tern.GetTerText();
        }

        public virtual string GetRtfText()
        {
            return Tern.GetTerBuffer();
        }

        public virtual void ClearText()
        {
            Tern.SetTerBuffer("", "");
        }

        /// <summary>Pictures are kept as they are (no conversion of older picture formats).</summary>
        public virtual void SetPictureCompatibility()
        {
            Tern.PictureCompatibility = true;
        }

        /// <summary>Replaces each property placeholder, the upper-case name in brackets, with the property's value.</summary>
        public virtual void MassReplace(IDictionary<string, string> properties)
        {
            Trace.LogEnter("TernManager", "MassReplace");
            if (properties == null)
            {
                return;
            }
            foreach (var property in properties)
            {
                Tern.TerReplaceText("[" + property.Key.ToUpperInvariant() + "]", property.Value ?? "");
            }
        }

        /// <summary>
        /// Makes the start bookmark of a template a textual start marker, and puts the cursor at the document's start
        /// when there is a marker to search, else at its end.
        /// </summary>
        public virtual void SetRecognitionStartPosition()
        {
            var bookmark = Tern.Bookmarks.Where(x => x.Key == TemplateConstants.BM_START_POSITION_BOOKMARK_NAME).ToList();
            if (bookmark.Count > 0 && GetPlainText().IndexOf(TemplateConstants.TEXTUAL_START_POSITION, StringComparison.Ordinal) < 0)
            {
                Tern.SetTerCursorPos(bookmark[0].Value, -1, false);
                Tern.InsertTerText(TemplateConstants.TEXTUAL_START_POSITION, false);
                Tern.TerDeleteBookmark(TemplateConstants.BM_START_POSITION_BOOKMARK_NAME);
            }
            bool hasMarker = GetPlainText().IndexOf(TemplateConstants.TEXTUAL_START_POSITION, StringComparison.Ordinal) >= 0;
            Tern.SetTerCursorPos(hasMarker ? 0 : GetPlainText().Length, -1, false);
        }

        /// <summary>Whether the textual start marker is there; if not, it is added at the end.</summary>
        public virtual bool EnsureTextualRecognitionMarker()
        {
            if (GetPlainText().IndexOf(TemplateConstants.TEXTUAL_START_POSITION, StringComparison.Ordinal) >= 0)
            {
                return true;
            }
            Tern.SetTerCursorPos(GetPlainText().Length, -1, false);
            Tern.InsertTerText(TemplateConstants.TEXTUAL_START_POSITION, false);
            return false;
        }

        /// <summary>Finds text from the cursor on; gives its position (the cursor goes after it) or -1.</summary>
        public virtual int Search(string text)
        {
            return Tern.TerSearchText(text, false);
        }

        public virtual int GetAbsoluteCursorPosition()
        {
            return Tern.TerGetCaretPos();
        }

        public virtual void InsertText(string text)
        {
            InsertText(text, false);
        }

        public virtual void InsertText(string text, bool select)
        {
            Tern.InsertTerText(text, select);
        }

        public virtual int Replace(string text, string replacement)
        {
            return Tern.TerReplaceText(text, replacement);
        }

        /// <summary>Replaces every occurrence; the cursor stays on the same text.</summary>
        public virtual int ReplaceCursorSafe(string text, string replacement)
        {
            int cursor = GetAbsoluteCursorPosition();
            string plain = GetPlainText();
            int before = 0, index = 0;
            while ((index = plain.IndexOf(text, index, StringComparison.Ordinal)) >= 0 && index < cursor)
            {
                before++;
                index += text.Length;
            }
            int count = Tern.TerReplaceText(text, replacement);
            Tern.SetTerCursorPos(Math.Max(0, cursor + before * ((replacement ?? "").Length - text.Length)), -1, false);
            return count;
        }

        /// <summary>Replaces the first occurrence; the cursor goes after the replacement.</summary>
        public virtual bool ReplaceFirstCursorSafe(string text, string replacement)
        {
            int position = GetPlainText().IndexOf(text, StringComparison.Ordinal);
            if (position < 0)
            {
                return false;
            }
            Tern.SelectTerText(position, -1, position + text.Length, -1, false);
            Tern.DeleteSelection();
            Tern.InsertTerText(replacement ?? "", false);
            return true;
        }
    }
}
