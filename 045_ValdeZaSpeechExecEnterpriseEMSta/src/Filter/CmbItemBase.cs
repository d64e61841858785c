/*
 * Holds an item's text, which can be replaced after construction; derived classes read the
 * protected field and choose what ToString returns.
 */
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter
{
    public class CmbItemBase
    {
        protected string m_text;

        public CmbItemBase(string text)
        {
            m_text = text;
        }

        public string Text
        {
            set { m_text = value; }
            get { return m_text; }
        }
    }
}
