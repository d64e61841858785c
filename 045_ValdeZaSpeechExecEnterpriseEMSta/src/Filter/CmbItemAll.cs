/*
 * A combo-box item that passes an empty string to its base and shows the localized CMB_ITEM_ALL
 * resource text.
 */
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter
{
    public class CmbItemAll : CmbItemBase
    {
        public CmbItemAll()
            : base("")
        {

        }

        public override string ToString()
        {
            return EMStatisticsStrings.CMB_ITEM_ALL;
        }
    }
}
