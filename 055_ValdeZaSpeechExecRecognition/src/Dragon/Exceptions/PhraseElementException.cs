/*
 * Carries the position and text of a phrase element that failed, alongside the plain and localized
 * messages passed to RecognitionBaseException. Each constructor logs its arguments on entry. The
 * longer overloads also store start and end positions, the element text and a display attribute,
 * which the read-only properties expose to catch blocks. Any field a shorter overload does not set
 * keeps its default.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Exceptions
{
    public class PhraseElementException : RecognitionBaseException
    {
        #region Class members

        private int m_startPosition;
        private int m_endPosition;
        private ElementDisplayAttributes m_DisplayAttribute;
        /// <summary>
        /// Starting at String.Empty keeps PhraseElementText from being null after the two-argument
        /// constructor, while the positions stay 0 and the display attribute keeps its default
        /// value.
        /// </summary>
        private string m_phraseElementText = String.Empty;

        #endregion

        #region Constructors
        public PhraseElementException(string message, string localizedMessage)
            : base(message, localizedMessage)
        {
            Trace.LogEnter("PhraseElementException", "PhraseElementException", "{0}", message);
        }

        /// <summary>
        /// Unlike the next overload, this one leaves DisplayAttribute at its default value.
        /// </summary>
        public PhraseElementException(String message, String localizedMessage, int startPosition, int endPosition, String phraseElementText)
            : base(message, localizedMessage)
        {
            Trace.LogEnter("PhraseElementException", "PhraseElementException", "{0}, {1}, {2}, {3}", message, startPosition, endPosition, phraseElementText);
            m_phraseElementText = phraseElementText;
            m_startPosition = startPosition;
            m_endPosition = endPosition;
        }

        public PhraseElementException(String message, String localizedMessage, int startPosition, int endPosition, String phraseElementText, ElementDisplayAttributes DisplayAttribute)
            : base(message, localizedMessage)
        {
            Trace.LogEnter("PhraseElementException", "PhraseElementException", "{0}, {1}, {2}, {3}, {4}", message, startPosition, endPosition, phraseElementText, DisplayAttribute);

            m_phraseElementText = phraseElementText;
            m_startPosition = startPosition;
            m_endPosition = endPosition;
            m_DisplayAttribute = DisplayAttribute;
        }
        #endregion

        #region Public properties
        public String PhraseElementText
        {
            get { return m_phraseElementText; }
        }

        public int StartPosition
        {
            get { return m_startPosition; }
        }

        public int EndPosition
        {
            get { return m_endPosition; }
        }

        public ElementDisplayAttributes DisplayAttribute
        {
            get { return m_DisplayAttribute; }
        }
        #endregion
    }
}
