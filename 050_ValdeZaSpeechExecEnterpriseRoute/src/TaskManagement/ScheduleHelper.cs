/*
 * Works out when a scheduled task should next run, and checks whether a task or its daily time
 * range is currently within bounds. ScheduleTask is the entry point. It keeps the schedule's
 * LastExecutionDateTime, calls ScheduleTaskUntilItsInTheFuture, and then restores that value,
 * because the scheduler overwrites it with the current time each time it recurses. The scheduler
 * combines the schedule's start and end dates, its daily or weekly interval, and its fixed-time or
 * time-range daily frequency, and writes the result to NextScheduledDateTime. Weekday arithmetic
 * uses a Monday=1 to Sunday=7 index built from the ScheduleDays flags, and times are compared and
 * combined by hour, minute and second only.
 */
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Enterprise.Router.TaskManagement
{
    /// <summary>
    /// Singleton holder. Only ScheduleTask and its private helpers need the instance from I; the
    /// other internal methods are static.
    /// </summary>
    internal sealed class ScheduleHelper
    {
        #region Singelton

        private ScheduleHelper() 
        {
            Trace.LogEnter("ScheduleHelper", "ScheduleHelper");
        }

        static ScheduleHelper()
        {
            m_instance = new ScheduleHelper();
        }

        #endregion

        #region Declarations

        private static ScheduleHelper m_instance;

        #endregion

        #region Public methods

        /// <summary>
        /// True when the stored next run time falls on or after the start date and, for a finite
        /// schedule, on or before the end date. The MinValue that the scheduler writes for a
        /// finished schedule fails the first test unless the start date is itself MinValue.
        /// </summary>
        internal static bool IsTaskRunningReachable(Task task)
        {
            Trace.LogEnter("ScheduleHelper", "IsTaskRunningReachable");

            if (task.Schedule.NextScheduledDateTime >= task.Schedule.ScheduleStartDate)
            {
                if (task.Schedule.ScheduleEnd.IsInfinite ||
                    task.Schedule.NextScheduledDateTime <= task.Schedule.ScheduleEnd.EndDate)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the local clock's time of day and ignores the date, so it checks only whether the
        /// current moment lies within today's range.
        /// </summary>
        internal static bool IsTimeRangedTaskExecutableNow(TimeRangeDailyFrequency timeRangeFreq)
        {
            Trace.LogEnter("ScheduleHelper", "IsTimeRangedTaskExecutableNow");

            DateTime now = DateTime.Now;
            TimeSpan timeNow = now.TimeOfDay;

            // Both ends are inclusive. With a range of 08:00–17:00, the times 08:00:00 and
            // 17:00:00 both return true.
            if (CompareTimes(timeRangeFreq.RangeStartTime, timeNow) != 1 &&
                CompareTimes(timeNow, timeRangeFreq.RangeEndTime) != 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// isNewTask forces the first-run path even when the schedule already has a last execution
        /// time.
        /// </summary>
        internal void ScheduleTask(Task task, bool isNewTask)
        {
            Trace.LogEnter("ScheduleHelper", "ScheduleTask", "{0}", isNewTask);

            // Save old LastExecutionDateTime and reset it afterwards again
            DateTime temporaryLastExecutionDateTime = ((Schedule)task.Schedule).LastExecutionDateTime;

            // This call may set LastExecutionDateTime to the current time before recursing, which
            // is why the value saved above is written back after it.
            ScheduleTaskUntilItsInTheFuture(task, isNewTask);

            ((Schedule)task.Schedule).LastExecutionDateTime = temporaryLastExecutionDateTime;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Builds a candidate date and time. If the candidate is already past, it records now as
        /// the last execution and recurses on the recurring path until the candidate lies after
        /// now.
        /// </summary>
        private void ScheduleTaskUntilItsInTheFuture(Task task, bool isNewTask)
        {
            Trace.LogEnter("ScheduleHelper", "ScheduleTaskUntilItsInTheFuture", "{0}, {1}", task.TaskId, isNewTask);

            Schedule taskSchedule = task.Schedule as Schedule;

            DateTime now = DateTime.Now;

            // First compare to StartDate and if needed set the nextExec time to the startDate
            if (task.Schedule.ScheduleStartDate > now.Date)
            {
                // Because the check compares against today's date, a start date on a later day
                // replaces now entirely, so all later calculations count from the start date.
                now = task.Schedule.ScheduleStartDate;
            }


            // Return if Scheduled End and if the nextExec time is after this end time
            if (!task.Schedule.ScheduleEnd.IsInfinite && task.Schedule.ScheduleEnd.EndDate < now)
            {
                ((Schedule)task.Schedule).NextScheduledDateTime = DateTime.MinValue;
                // A finite schedule whose end is already past gets no next run.
                return;
            }

            // Assume that its today but a specific time today will determined later on.
            DateTime nextExecDate = now; ;
            // Stays at zero, which means midnight, if the frequency type matches neither case
            // below.
            TimeSpan nextTimeSpan = new TimeSpan();
            DateTime lastExecutedDate;

            // First time executing
            if (isNewTask || taskSchedule.LastExecutionDateTime == DateTime.MinValue)
            {
                // A new task, or one that has never run, takes its first day from the interval
                // type alone; the recurrence interval is not applied here.
                switch (taskSchedule.ScheduleInterval.ScheduleIntervalType)
                {
                    case ScheduleIntervalType.Daily:
                        {
                            nextExecDate = now.Date;
                            break;
                        }
                    case ScheduleIntervalType.Weekly:
                        {
                            // Searching from yesterday lets today itself count as a candidate. For
                            // example, on a Wednesday with Wednesday and Friday enabled, the
                            // search from Tuesday (2) finds Wednesday (3), returns 1, and the
                            // subtraction below gives 0 days, so the run is today.
                            DayOfWeek yesterday = GetYesterday(now.DayOfWeek);
                            int nextWeekday = GetNextExecTimeInDays(yesterday,
                                taskSchedule.ScheduleInterval as WeeklySchedule, true);
                            // With only Monday enabled on a Wednesday, the helper returns 5 + 1 =
                            // 6 counted from Tuesday, so this line adds 5 days and lands on the
                            // next Monday.
                            nextExecDate = now.Date.AddDays(nextWeekday - 1);
                            break;
                        }
                }

                // Schedule the first execution time for the task
                switch (taskSchedule.DailyFrequency.DailyFrequencyType)
                {
                    case DailyFrequencyType.Fixed:
                        {
                            nextTimeSpan = (taskSchedule.DailyFrequency as FixedTimeDailyFrequency).FixedRunTime;

                            break;
                        }
                    case DailyFrequencyType.TimeRange:
                        {
                            TimeRangeDailyFrequency timeRangedDailyFreqSchedule =
                                taskSchedule.DailyFrequency as TimeRangeDailyFrequency;

                            // The default is the start of the range, so a task scheduled before or
                            // on a later day begins at the opening time.
                            nextTimeSpan = timeRangedDailyFreqSchedule.RangeStartTime;

                            // Check if time range is currently active and if so start running now
                            if (nextExecDate.Date == now.Date)
                            {
                                // If the range has already opened and not yet closed, the run
                                // moves to one second after the current time, so the result stays
                                // ahead of now. With a range of 08:00–17:00 and a current time of
                                // 10:15:30, the run is set for 10:15:31 today.
                                if (CompareTimes(nextTimeSpan, now.TimeOfDay) == -1 &&
                                    CompareTimes(now.TimeOfDay, timeRangedDailyFreqSchedule.RangeStartTime) != -1 &&
                                    CompareTimes(timeRangedDailyFreqSchedule.RangeEndTime, now.TimeOfDay) != -1)
                                {
                                    nextTimeSpan = now.TimeOfDay;
                                    nextTimeSpan = nextTimeSpan.Add(new TimeSpan(0, 0, 1));
                                }
                            }

                            break;
                        }
                }

                // Only the date part of nextExecDate and the hour, minute and second of
                // nextTimeSpan are kept.
                nextExecDate = AddTimeSpanToDate(nextExecDate, nextTimeSpan);

                // A first-run time already in the past, such as a fixed 09:00 run computed at
                // 14:00, is treated as though the task had just run. The recursive call then finds
                // the following occurrence on the recurring path.
                if (nextExecDate < now)
                {
                    taskSchedule.LastExecutionDateTime = now;

                    this.ScheduleTaskUntilItsInTheFuture(task, false);
                    return;
                }

                ((Schedule)task.Schedule).NextScheduledDateTime = nextExecDate;

                return;
            }

            // Not the first time executing
            lastExecutedDate = taskSchedule.LastExecutionDateTime;

            // True when the next run cannot happen on the same day as the last one, so the date
            // must move forward by the interval.
            bool addRecurrenceInterval = false;
            switch (taskSchedule.DailyFrequency.DailyFrequencyType)
            {
                case DailyFrequencyType.Fixed:
                    {
                        nextTimeSpan =
                            (taskSchedule.DailyFrequency as FixedTimeDailyFrequency).FixedRunTime;

                        // Task is only run once daily so we need to add 1 to te schedule interval
                        addRecurrenceInterval = true;
                        break;
                    }
                case DailyFrequencyType.TimeRange:
                    {
                        TimeRangeDailyFrequency timeRangedDailyFreqSchedule =
                            taskSchedule.DailyFrequency as TimeRangeDailyFrequency;

                        // A time-range task steps forward from the time of day of its last run by
                        // the configured number of hours or minutes.
                        nextTimeSpan = lastExecutedDate.TimeOfDay;

                        switch (timeRangedDailyFreqSchedule.FrequencyType)
                        {
                            case TimeRangeFrequencyType.Hour:
                                {
                                    TimeSpan interval =
                                        new TimeSpan(timeRangedDailyFreqSchedule.Frequency, 0, 0);

                                    nextTimeSpan = nextTimeSpan.Add(interval);
                                    break;
                                }
                            case TimeRangeFrequencyType.Minute:
                                {
                                    TimeSpan interval =
                                        new TimeSpan(0, timeRangedDailyFreqSchedule.Frequency, 0);

                                    nextTimeSpan = nextTimeSpan.Add(interval);
                                    break;
                                }
                        }

                        // Days > 0 catches a step past midnight, which CompareTimes cannot see
                        // because it ignores days. For example, 23:30 plus 1 hour gives 1.00:30,
                        // which would otherwise compare as 00:30. With a range of 08:00–17:00, a
                        // last run at 16:30 plus 1 hour gives 17:30, so the time resets to 08:00
                        // on a later day.
                        if (CompareTimes(nextTimeSpan, timeRangedDailyFreqSchedule.RangeStartTime) == -1 ||
                            CompareTimes(timeRangedDailyFreqSchedule.RangeEndTime, nextTimeSpan) == -1 ||
                            nextTimeSpan.Days > 0)
                        {
                            nextTimeSpan = timeRangedDailyFreqSchedule.RangeStartTime;
                            addRecurrenceInterval = true;
                        }
                        break;
                    }
            }

            // Add interval only of task was run for the last time before
            switch (taskSchedule.ScheduleInterval.ScheduleIntervalType)
            {
                case ScheduleIntervalType.Daily:
                    {
                        // Without the flag, nextExecDate is still now, so the next step of a
                        // time-range task falls later today.
                        if (addRecurrenceInterval)
                        {
                            // The date is counted from the date of the last run. A last run on a
                            // Monday with an interval of 3 gives Thursday.
                            nextExecDate = taskSchedule.LastExecutionDateTime.Date.
                                AddDays(taskSchedule.ScheduleInterval.RecurranceInterval);
                        }
                        break;
                    }
                case ScheduleIntervalType.Weekly:
                    {
                        // Weekly scheduling counts from today (nextExecDate still holds now), not
                        // from the date of the last run. If today is not an enabled day, the run
                        // moves to the next enabled day, and a time-range task restarts at the
                        // opening of its range.
                        if (!IsValidScheduledDay(nextExecDate.DayOfWeek,
                            taskSchedule.ScheduleInterval as WeeklySchedule))
                        {
                            int days = GetNextExecTimeInDays(nextExecDate.DayOfWeek,
                                taskSchedule.ScheduleInterval as WeeklySchedule, false);

                            nextExecDate = nextExecDate.AddDays(days);

                            if (taskSchedule.DailyFrequency.DailyFrequencyType == DailyFrequencyType.TimeRange)
                            {
                                nextTimeSpan =
                                    (taskSchedule.DailyFrequency as TimeRangeDailyFrequency).RangeStartTime;
                            }
                        }
                        else if (addRecurrenceInterval && nextTimeSpan < now.TimeOfDay)
                        {
                            // On an enabled day, a fixed time or a reset range start that has
                            // already passed today moves the run to the next enabled day.
                            // Otherwise the run stays today.
                            int days = GetNextExecTimeInDays(nextExecDate.DayOfWeek,
                                taskSchedule.ScheduleInterval as WeeklySchedule, false);

                            nextExecDate = nextExecDate.AddDays(days);
                        }
                        break;
                    }
            }

            nextExecDate = AddTimeSpanToDate(nextExecDate, nextTimeSpan);

            // Any candidate still behind the current time triggers another pass, with the current
            // time treated as the last run.
            if (nextExecDate < now)
            {
                taskSchedule.LastExecutionDateTime = now;

                this.ScheduleTaskUntilItsInTheFuture(task, false);
                return;
            }

            ((Schedule)task.Schedule).NextScheduledDateTime = nextExecDate;
        }

        /// <summary>
        /// Returns the previous day, wrapping Sunday (0) around to Saturday (6).
        /// </summary>
        private DayOfWeek GetYesterday(DayOfWeek dow)
        {
            Trace.LogEnter("ScheduleHelper", "GetYesterday");

            int dayNumber = (int)dow - 1;

            if (dayNumber == -1)
            {
                dayNumber = 6;
            }

            return (DayOfWeek)dayNumber;
        }

        /// <summary>
        /// Checks an index-based day against the enabled weekdays of the weekly schedule.
        /// </summary>
        private bool IsValidScheduledDay(DayOfWeek dow, WeeklySchedule weekSched)
        {
            Trace.LogEnter("ScheduleHelper", "IsValidScheduledDay");

            int dayIndex = GetDayIndex(dow);

            List<int> days = GetListOfSchedDays(weekSched.ScheduledDays);

            return days.Contains(dayIndex);
        }

        /// <summary>
        /// Returns how many days lie from dow to the next enabled day that is strictly later in the
        /// same Monday-to-Sunday week. If there is none, it returns the distance to the first
        /// enabled day of the following week, adding (RecurranceInterval − 1) extra weeks unless
        /// firstRun is true.
        /// </summary>
        private int GetNextExecTimeInDays(DayOfWeek dow, WeeklySchedule weekSched, bool firstRun)
        {
            Trace.LogEnter("ScheduleHelper", "GetNextExecTimeInDays", "{0}", firstRun);

            ScheduleDays schedDays = weekSched.ScheduledDays;
            int dayIndex = GetDayIndex(dow);

            List<int> listOfDays = GetListOfSchedDays(schedDays);
            bool foundNextWeekday = false;
            int nextSchedDay = 0;

            // This search depends on the list being in ascending order, so the first larger entry
            // is the nearest later day.
            for (int i = 0; i < listOfDays.Count; i++)
            {
                if (listOfDays[i] > dayIndex)
                {
                    nextSchedDay = listOfDays[i];
                    foundNextWeekday = true;
                    break;
                }
            }

            if (foundNextWeekday)
            {
                return nextSchedDay - dayIndex;
            }

            // Counts the days left until Sunday. From Friday (5) with Monday and Wednesday enabled
            // and an interval of 2, the result is 2 + 1 + 7 = 10, which is the Monday after next.
            int nextDay = 7 - dayIndex;
            nextSchedDay = GetFirstEnabledDayIndex(schedDays);

            int intervalDay = 0;
            if (firstRun == false)
            {
                intervalDay = (weekSched.RecurranceInterval - 1) * 7;
            }

            return (nextDay + nextSchedDay + intervalDay);
        }

        /// <summary>
        /// Maps Monday to 1 through Saturday to 6. Every other value, which here means Sunday, maps
        /// to 7.
        /// </summary>
        private int GetDayIndex(DayOfWeek dow)
        {
            Trace.LogEnter("ScheduleHelper", "GetDayIndex");

            if (dow == DayOfWeek.Monday)
            {
                return 1;
            }
            if (dow == DayOfWeek.Tuesday)
            {
                return 2;
            }
            if (dow == DayOfWeek.Wednesday)
            {
                return 3;
            }
            if (dow == DayOfWeek.Thursday)
            {
                return 4;
            }
            if (dow == DayOfWeek.Friday)
            {
                return 5;
            }
            if (dow == DayOfWeek.Saturday)
            {
                return 6;
            }

            return 7;
        }

        /// <summary>
        /// Builds the list from Monday to Sunday, so its order is ascending. It is empty when no
        /// day flag is set.
        /// </summary>
        private List<int> GetListOfSchedDays(ScheduleDays schedDays)
        {
            Trace.LogEnter("ScheduleHelper", "GetListOfSchedDays");

            List<int> schedDaysList = new List<int>();

            if (((schedDays & ScheduleDays.Monday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Monday));
            }
            if (((schedDays & ScheduleDays.Tuesday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Tuesday));
            }
            if (((schedDays & ScheduleDays.Wednesday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Wednesday));
            }
            if (((schedDays & ScheduleDays.Thursday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Thursday));
            }
            if (((schedDays & ScheduleDays.Friday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Friday));
            }
            if (((schedDays & ScheduleDays.Saturday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Saturday));
            }
            if (((schedDays & ScheduleDays.Sunday) != 0))
            {
                schedDaysList.Add(GetDayIndex(DayOfWeek.Sunday));
            }

            return schedDaysList;
        }

        /// <summary>
        /// Returns the lowest enabled index. It gives Sunday's 7 both when only Sunday is set and
        /// when no flag is set.
        /// </summary>
        private int GetFirstEnabledDayIndex(ScheduleDays schedDays)
        {
            Trace.LogEnter("ScheduleHelper", "GetFirstEnabledDayIndex");

            if (((schedDays & ScheduleDays.Monday) != 0))
            {
                return GetDayIndex(DayOfWeek.Monday);
            }
            if (((schedDays & ScheduleDays.Tuesday) != 0))
            {
                return GetDayIndex(DayOfWeek.Tuesday);
            }
            if (((schedDays & ScheduleDays.Wednesday) != 0))
            {
                return GetDayIndex(DayOfWeek.Wednesday);
            }
            if (((schedDays & ScheduleDays.Thursday) != 0))
            {
                return GetDayIndex(DayOfWeek.Thursday);
            }
            if (((schedDays & ScheduleDays.Friday) != 0))
            {
                return GetDayIndex(DayOfWeek.Friday);
            }
            if (((schedDays & ScheduleDays.Saturday) != 0))
            {
                return GetDayIndex(DayOfWeek.Saturday);
            }

            return GetDayIndex(DayOfWeek.Sunday);
        }

        /// <summary>
        /// Returns −1, 0 or 1 by comparing hours, then minutes, then seconds. Days and milliseconds
        /// are ignored, so 1.08:00:00 and 08:00:00 compare as equal.
        /// </summary>
        internal static int CompareTimes(TimeSpan one, TimeSpan two)
        {
            Trace.LogEnter("ScheduleHelper", "CompareTimes", "{0}, {1}", one, two);

            if (one.Hours == two.Hours && one.Minutes == two.Minutes && one.Seconds == two.Seconds)
            {
                return 0;
            }

            if (one.Hours == two.Hours && one.Minutes == two.Minutes)
            {
                if (one.Seconds < two.Seconds)
                {
                    return -1;
                }
                return 1;
            }

            if (one.Hours == two.Hours)
            {
                if (one.Minutes < two.Minutes)
                {
                    return -1;
                }
                return 1;
            }

            if (one.Hours < two.Hours)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Replaces the time of day of date with the span's hour, minute and second. Days are
        /// dropped, so a 25-hour span (1.01:00) puts the result at 01:00 on the same date.
        /// </summary>
        internal static DateTime AddTimeSpanToDate(DateTime date, TimeSpan timeSpan)
        {
            Trace.LogEnter("ScheduleHelper", "AddTimeSpanToDate", "{0}, {1}", date, timeSpan);

            date = date.Date;
            date = date.AddHours(timeSpan.Hours);
            date = date.AddMinutes(timeSpan.Minutes);
            date = date.AddSeconds(timeSpan.Seconds);

            return date;
        }

        #endregion


        #region Properties

        internal static ScheduleHelper I
        {
            get { return m_instance; }
        }

        #endregion
    }
}
