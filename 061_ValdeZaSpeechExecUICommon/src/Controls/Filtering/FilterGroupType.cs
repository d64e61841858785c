/*
 * Marks a filter group as system-wide (0) or user (1).
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    public enum FilterGroupType
    {
        SystemWideFilter = 0,
        UserFilter = 1
    }
}
