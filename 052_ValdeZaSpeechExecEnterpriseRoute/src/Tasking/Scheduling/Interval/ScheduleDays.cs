/*
 * Weekday bit flags that can be combined: Monday plus Friday is 1 + 16 = 17, and None is 0.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval
{
    using System;


    [Flags]
    public enum ScheduleDays
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }
}
