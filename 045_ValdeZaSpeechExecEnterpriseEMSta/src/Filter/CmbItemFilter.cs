/*
 * An item whose text starts empty and whose ToString shows a fixed resource string instead, along
 * with a settable array of selected values.
 */
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter
{
    public class CmbItemFilter : CmbItemBase
    {
        /// <summary>
        /// Empty rather than null until a value is assigned.
        /// </summary>
        private object[] m_selectedValues = new object[0];

        public CmbItemFilter()
            : base("")
        {
        }

        public override string ToString()
        {
            return EMStatisticsStrings.CMB_ITEM_FILTER;
        }

        public object[] SelectedValues
        {
            get { return m_selectedValues; }
            set { m_selectedValues = value; }
        }
    }
}
