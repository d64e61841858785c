/*
 * An item whose ToString returns the text it was given or was later assigned.
 */
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter
{
    public class CmbItemValue : CmbItemBase
    {
        public CmbItemValue(string text) : base(text)
        { }

        public override string ToString()
        {
            return m_text;
        }
    }
}
