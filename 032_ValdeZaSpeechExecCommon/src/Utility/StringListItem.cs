/*
 * Holds an ID and a display text for an entry in a list. ToString returns the text, so controls
 * that show items through ToString display the text while the ID remains available for lookups.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Utility class which holds an id-text pair.
    /// Used for settings-related dropdownlists.
    /// </summary>
    public class StringListItem
    {
        private string m_ID;
        private string m_Text;

        /// <summary>
        /// Both values are stored as given, without checks, so either may be null.
        /// </summary>
        public StringListItem(string id, string text)
        {
            Trace.LogEnter("StringListItem", "StringListItem", "{0}, {1}", id, text);
            m_ID = id;
            m_Text = text;
        }

        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        /// <summary>
        /// A null text gives a null result here.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
