#region UsingDirectives

using ValdeZa.SpeechExec.Core;

#endregion

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// Helper class. It describes a bookmark.
    /// </summary>
    internal sealed class BookmarkItem
    {
        #region Private members

        private int _start;
        private int _length;
        #endregion

        #region Constructor

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="start">A start position.</param>
        /// <param name="length">A length of the bookmark.</param>
        internal BookmarkItem(string start, string length)
        {
            Trace.LogEnter("BookmarkItem", "BookmarkItem");
            // Both values must be decimal integer strings; anything else throws FormatException.
            _start = int.Parse(start);
            _length = int.Parse(length);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the start position.
        /// </summary>
        /// <value>The start position.</value>
        internal int Start
        {
            get { return _start; }
        }

        /// <summary>
        /// Gets the length of the bookmark.
        /// </summary>
        /// <value>The length of the bookmark.</value>
        internal int Length
        {
            get { return _length; }
        }
        #endregion
    }
}
