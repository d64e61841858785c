/*
 * Base of the SDK editor sessions: it owns the editor reference and the current text document, and
 * removes that document on Close or Dispose. Navigation reads the document's jump point or
 * autotext areas, sorts them by start offset and picks one relative to the cursor before moving
 * the cursor to its begin or end. While no document is set, every area list is empty, so all
 * navigation calls do nothing.
 */
using System;
using System.Linq;
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Constants;
using SpeechMagic.InterActive.Editor;
using SpeechMagic.InterActive.Editor.TextInterface;

namespace SpeechExec.Recognition.SpeechMagic.Session
{
    /// <summary>
    /// What the recorder and the autotext editor sessions share: the SDK editor, the text document
    /// of the session and the navigation between its jump points and autotexts.
    /// </summary>
    internal abstract class SessionBase : ISpeechMagicSession
    {
        protected SessionBase(IEditor editor)
        {
            Editor = editor;
        }

        public abstract SessionType SessionType { get; }

        protected IEditor Editor { get; private set; }

        /// <summary>
        /// Null until a derived session sets a document and again after Close.
        /// </summary>
        protected ITextDocument TextDocument { get; set; }

        /// <summary>
        /// Removes the text document from the editor; a second call does nothing.
        /// </summary>
        internal virtual void Close()
        {
            Trace.LogEnter("SessionBase", "Close");
            if (TextDocument != null)
            {
                // The document is removed by Id before the reference is cleared, so a second Close
                // finds null and skips it.
                Editor.RemoveDocument(TextDocument.Id);
                TextDocument = null;
            }
        }

        void ISpeechMagicSession.Close()
        {
            // The explicit interface member routes to the virtual Close, so an override runs
            // whichever way the session is closed.
            Close();
        }

        public void Dispose()
        {
            Close();
        }

        #region IAreaNavigator

        private IArea[] GetAreas(AreaType type)
        {
            // Sorting by Start lets the First and Last picks below follow document order; with no
            // document the predicates of the callers are never evaluated.
            return TextDocument == null ? new IArea[0] : TextDocument.GetAreas(type, false).Cast<IArea>().OrderBy(x => x.Start).ToArray();
        }

        /// <summary>
        /// The jump point the cursor stands in or last passed.
        /// </summary>
        private IArea GetCurrentJumpPoint()
        {
            // With jump points starting at 10, 40 and 80 and the cursor at 50, this yields the one
            // at 40; with the cursor at 5 it yields null.
            return GetAreas(AreaType.jumppoint).LastOrDefault(x => x.Start <= TextDocument.CursorPosition);
        }

        public virtual void GotoPreviousJumpPoint()
        {
            Trace.LogEnter("SessionBase", "GotoPreviousJumpPoint");
            // Only a jump point that ends before the cursor counts, so with areas 10–20 and 40–60
            // and the cursor at 50 the cursor moves to 10.
            IArea area = GetAreas(AreaType.jumppoint).LastOrDefault(x => x.End < TextDocument.CursorPosition);
            if (area != null)
            {
                area.SetCursorToBegin();
            }
        }

        public virtual void GotoNextJumpPoint()
        {
            Trace.LogEnter("SessionBase", "GotoNextJumpPoint");
            // Start must be strictly after the cursor, so a cursor at the start of a jump point
            // moves on to the following one.
            IArea area = GetAreas(AreaType.jumppoint).FirstOrDefault(x => x.Start > TextDocument.CursorPosition);
            if (area != null)
            {
                area.SetCursorToBegin();
            }
        }

        public virtual void GotoJumpPoint(string name)
        {
            Trace.LogEnter("SessionBase", "GotoJumpPoint", "{0}", name);
            // The name is compared with the area's goto-name attribute, ignoring case; the first
            // match in document order wins.
            IArea area = GetAreas(AreaType.jumppoint).FirstOrDefault(x => string.Equals(x[SpeechMagicConstants.JumpPointGotoName], name, StringComparison.OrdinalIgnoreCase));
            if (area != null)
            {
                area.SetCursorToBegin();
            }
        }

        public virtual void GotoBeginningOfJumpPoint()
        {
            Trace.LogEnter("SessionBase", "GotoBeginningOfJumpPoint");
            IArea area = TextDocument == null ? null : GetCurrentJumpPoint();
            if (area != null)
            {
                area.SetCursorToBegin();
            }
        }

        public virtual void GotoEndOfJumpPoint()
        {
            Trace.LogEnter("SessionBase", "GotoEndOfJumpPoint");
            IArea area = TextDocument == null ? null : GetCurrentJumpPoint();
            if (area != null)
            {
                area.SetCursorToEnd();
            }
        }

        public virtual void GotoEndOfAutotext()
        {
            Trace.LogEnter("SessionBase", "GotoEndOfAutotext");
            // Picks the autotext the cursor stands in or last passed and moves the cursor to its
            // end.
            IArea area = GetAreas(AreaType.autotext).LastOrDefault(x => x.Start <= TextDocument.CursorPosition);
            if (area != null)
            {
                area.SetCursorToEnd();
            }
        }

        #endregion
    }
}
