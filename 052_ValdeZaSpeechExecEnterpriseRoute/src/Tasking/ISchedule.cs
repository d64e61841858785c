/*
 * Contract for a task's schedule: a start date, an end, a day interval and a daily frequency, plus
 * read-only last and next run times and a Validate check.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking
{
    using System;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;


    public interface ISchedule
    {
        DateTime LastExecutionDateTime { get; }
        DateTime NextScheduledDateTime { get; }

        DateTime ScheduleStartDate { get; set;}

        ScheduleEnd ScheduleEnd { get; }

        ScheduleInterval ScheduleInterval { get; set;}

        DailyFrequencyBase DailyFrequency { get; set;}

        bool Validate();
    }
}
