/*
 * Whether a schedule repeats on a daily or a weekly basis.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval
{
    public enum ScheduleIntervalType
    {
        Daily = 0,
        Weekly = 1
    }
}
