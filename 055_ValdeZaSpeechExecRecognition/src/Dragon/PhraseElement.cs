using System;

using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions;
using ValdeZa.SpeechExec.Recognition.WordProcessing;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// This class encapsulates one Phrase text
    /// </summary>
    public sealed class PhraseElement
    {
        private string m_phraseElementText;
        private int m_startPosition;
        private int m_endPosition;
        private ElementDisplayAttributes m_DisplayAttribute;

        /// <summary>
        /// Command IDs from 99 to 103.
        /// </summary>
        public const int CommandID_Delete = 99;
        public const int CommandID_Undo = 100;
        public const int CommandID_Paste = 101;
        public const int CommandID_GotoBottom = 102;
        public const int CommandID_ReplaceText = 103;
        private bool _wasHighlighted;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="phraseElementText">Text of document</param>
        /// <param name="startPosition">Start position of phrase</param>
        /// <param name="endPosition">End position of phrase</param>
        /// <param name="displayAttribute">Attribute how phrase is shown</param>
        public PhraseElement(string phraseElementText, int startPosition, int endPosition, ElementDisplayAttributes displayAttribute)
            : this(phraseElementText, startPosition, endPosition)
        {
            m_DisplayAttribute = displayAttribute;
        }
        /// <summary>
        /// Phrase element used for bookmarks
        /// </summary>
        /// <param name="startPosition">Start position of the bookmark</param>
        /// <param name="endPosition">End position of the bookmark</param>
        /// <param name="posLine">line number of the bookmark</param>
        /// <param name="posCol">col number of the bookmark</param>
        /// <param name="bookmarkId">Id of the bookmark</param>
        public PhraseElement(int startPosition, int endPosition, int posLine, int posCol, string bookmarkId)
            : this(string.Empty, startPosition, endPosition, posLine, posCol)
        {
            BookmarkId = bookmarkId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="phraseElementText">Text of document</param>
        /// <param name="startPosition">Start position of phrase</param>
        /// <param name="endPosition">End position of phrase</param>
        /// <param name="posx">line number in which the word is placed</param>
        /// <param name="posy">col number in which the word is placed</param>
        public PhraseElement(string phraseElementText, int startPosition, int endPosition, int posx, int posy)
            : this(phraseElementText, startPosition, endPosition)
        {
            // posx is stored as the line and posy as the column.
            _positionLine = posx;
            _positionCol = posy;
        }


        /// <summary>
        /// -1 means no line or column was given. CursorPosition then reports -1 for both.
        /// </summary>
        private int _positionLine = -1;
        private int _positionCol = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="phraseElementText">Text of document</param>
        /// <param name="startPosition">Start position of phrase</param>
        /// <param name="endPosition">End position of phrase</param>
        public PhraseElement(string phraseElementText, int startPosition, int endPosition)
        {
            // Start equal to end is allowed, which gives a phrase of length zero.
            if (startPosition > endPosition)
            {
                throw new PhraseElementException("End position should be bigger than start position.", "End position should be bigger than start position.", startPosition, endPosition, phraseElementText);
            }
            // Checked after the order check, so a range that is both reversed and negative reports
            // the order error.
            if (startPosition < 0)
            {
                throw new PhraseElementException("Position should be positive number.", "Position should be positive number.", startPosition, endPosition, phraseElementText);
            }
            m_phraseElementText = phraseElementText;
            m_startPosition = startPosition;
            m_endPosition = endPosition;
        }

        public bool WasHighlighted
        {
            get { return _wasHighlighted; }
            set { _wasHighlighted = value; }
        }

        /// <summary>
        /// Position in the document of the end of the element.
        /// It has the same position as the start of the next element.
        /// </summary>
        public RTFPosition CursorPosition
        {
            get
            {
                return new RTFPosition() { Col = _positionCol, Line = _positionLine };
            }
        }
        /// <summary>
        /// Endposition estimated from length
        /// </summary>
        public RTFPosition EstimatedEnd
        {
            get;
            set;
        }

        /// <summary>
        /// Phrase text
        /// </summary>
        public string PhraseElementText
        {
            get
            {
                return m_phraseElementText;
            }
            set
            {
                m_phraseElementText = value;
            }
        }

        /// <summary>
        /// Start position of phrase
        /// </summary>
        public int StartPosition
        {
            get
            {
                return m_startPosition;
            }
        }

        /// <summary>
        /// End position of phrase - it is start position for next phrase element
        /// </summary>
        public int EndPosition
        {
            get
            {
                return m_endPosition;
            }
        }

        /// <summary>
        /// Returns time duration of phrase.
        /// (By definition 1 unit is 100ns).
        /// </summary>
        public int TimeLength
        {
            get
            {
                // Never negative, because the constructor rejects a start greater than the end.
                return (m_endPosition - m_startPosition);
            }
        }

        /// <summary>
        /// Attribute how phrase is shown
        /// </summary>
        public ElementDisplayAttributes DisplayAttribute
        {
            get
            {
                return m_DisplayAttribute;
            }
        }

        /// <summary>
        /// Override ToString method for debugging purposes
        /// </summary>
        /// <returns>string with element text</returns>
        public override string ToString()
        {
            return "\" Col: " + CursorPosition.Col.ToString() + " Line: " + CursorPosition.Line.ToString() + ":" + PhraseElementText + ":" + StartPosition.ToString() + ":" + EndPosition.ToString() + "\"";
        }

        /// <summary>
        /// For bookmarks
        /// </summary>
        public string BookmarkId
        {
            get;
            set;
        }
    }
}
