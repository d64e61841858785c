/*
 * Declares two small enums: a column-or-pie chart style and a default-or-special time value
 * format.
 */
namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Enums
{
    public enum ChartType
    {
        COLUMN,
        PIE
    }
    public enum TimeValueFormat
    {
        Default = 0,
        Special = 1
    }
}
