/*
 * Carries the outcome of a settings-file validation: a validity flag, the raw message, and the
 * line and position where the error was found. For invalid results the constructor also builds
 * CreatedMessage, which appends localized line-number and line-position labels when both values
 * are positive.
 */
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.SystemSettings
{
    /// <since>3.0.3.14</since>
    public class SettingsValidationResult
    {
        private bool m_isValid;
        private string m_message;
        private string m_createdMessage;

        private int m_lineNumber;
        private int m_linePosition;

        public SettingsValidationResult(bool isValid, string msg, int lineNumber, int linePosition)
        {
            Trace.LogEnter("SettingsValidationResult", "SettingsValidationResult", "{0}, {1}, {2}, {3}",
                new object[] { isValid, msg, lineNumber, linePosition });

            m_isValid = isValid;
            m_message = msg;
            m_lineNumber = lineNumber;
            m_linePosition = linePosition;

            // Valid results leave CreatedMessage null.
            if (!m_isValid)
            {
                if (m_lineNumber > 0 && m_linePosition > 0)
                {
                    m_createdMessage = m_message + " " + CommonStrings.LINE_NUMBER + " " + m_lineNumber.ToString() + ", " +
                        CommonStrings.LINE_POSITION + " " + m_linePosition.ToString();
                }
                else
                {
                    m_createdMessage = m_message;
                }
            }
        }

        public bool IsValid
        {
            get { return m_isValid; }
        }

        public string Message
        {
            get { return m_message; }
        }

        public string CreatedMessage
        {
            get { return m_createdMessage; }
        }

        public int LineNumber
        {
            get { return m_lineNumber; }
        }

        public int LinePosition
        {
            get { return m_linePosition; }
        }
    }
}
