/*
 * Daily run modes, fixed or time range, and the range's step unit.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency
{
    public enum DailyFrequencyType
    {
        Fixed = 0,
        TimeRange = 1
    }

    public enum TimeRangeFrequencyType
    {
        Hour = 0,
        Minute = 1
    }
}
