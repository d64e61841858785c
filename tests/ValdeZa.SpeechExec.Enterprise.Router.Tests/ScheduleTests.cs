/*
 * Checks how ScheduleHelper.I.ScheduleTask sets NextScheduledDateTime for daily and weekly
 * schedules, with a fixed run time or a time range. Each test builds a task, sets only its
 * interval and daily frequency, schedules it and reads back the next run. The expected values are
 * worked out from the clock at run time, so the tests hold at any hour. DateTime.MinValue stands
 * for "no next run".
 */
using System;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using Xunit;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;

namespace ValdeZa.SpeechExec.Enterprise.Router.Tests
{
    /// <summary>
    /// ScheduleHelper.ScheduleTask: the next run of daily and weekly schedules at a fixed time or in a time range.
    /// </summary>
    public class ScheduleTests
    {
        /// <summary>
        /// The delete action, the Engine.Home folder and the author only make a valid task; only
        /// the interval and daily frequency are set here, and the rest of the schedule keeps what
        /// Engine.NewTask gave it.
        /// </summary>
        private static Task TaskWith(ScheduleInterval interval, DailyFrequencyBase frequency)
        {
            Task task = Engine.NewTask(new DeleteAction(false), Engine.Home, "SMITH");
            task.Schedule.ScheduleInterval = interval;
            task.Schedule.DailyFrequency = frequency;
            return task;
        }

        /// <summary>
        /// isNew true schedules a task that has never run; false makes the helper count on from the
        /// schedule's LastExecutionDateTime, as the every-second-day test shows.
        /// </summary>
        private static DateTime Next(Task task, bool isNew = true)
        {
            ScheduleHelper.I.ScheduleTask(task, isNew);
            return task.Schedule.NextScheduledDateTime;
        }

        /// <summary>A time of day an hour away from now that stays on today's date (or the previous one), to the second.</summary>
        private static TimeSpan HourFromNow(int sign)
        {
            TimeSpan now = DateTime.Now.TimeOfDay;
            TimeSpan t = now.Add(TimeSpan.FromHours(sign));
            // sign only chooses the preferred direction: at 23:30 with sign 1 the sum is 1.00:30,
            // which has Days > 0, so 22:30 is used; at 00:20 with sign -1 the sum is negative, so
            // 01:20 is used.
            if (t < TimeSpan.Zero || t.Days > 0) t = now.Add(TimeSpan.FromHours(-sign));
            // Milliseconds are dropped so the expected DateTime can equal the schedule's next run
            // exactly.
            return new TimeSpan(t.Hours, t.Minutes, t.Seconds);
        }

        [Fact]
        public void Daily_fixed_time_runs_today_when_the_time_is_ahead_and_tomorrow_otherwise()
        {
            foreach (int sign in new[] { 1, -1 })
            {
                TimeSpan at = HourFromNow(sign);
                DateTime today = DateTime.Today.Add(at);
                // A time still ahead today (or equal to now) runs today, otherwise tomorrow; near
                // midnight both loop passes can fall on the same side, because HourFromNow may
                // turn the direction round.
                DateTime expected = today >= DateTime.Now ? today : today.AddDays(1);

                Assert.Equal(expected, Next(TaskWith(new DailySchedule(), new FixedTimeDailyFrequency(at))));
            }
        }

        [Fact]
        public void Daily_schedule_every_second_day_runs_two_days_after_the_last_run()
        {
            // The last run is set today at 06:30 through the Schedule class, so with
            // RecurranceInterval 2 the next run is 06:30 two days later.
            Task task = TaskWith(new DailySchedule { RecurranceInterval = 2 }, new FixedTimeDailyFrequency(new TimeSpan(6, 30, 0)));
            ((Schedule)task.Schedule).LastExecutionDateTime = DateTime.Today.AddHours(6.5);

            Assert.Equal(DateTime.Today.AddDays(2).AddHours(6.5), Next(task, false));
            // Scheduling moves only the next run; the last run stays as it was set.
            Assert.Equal(DateTime.Today.AddHours(6.5), task.Schedule.LastExecutionDateTime);
        }

        [Fact]
        public void Weekly_schedule_runs_on_the_next_enabled_weekday()
        {
            DateTime inThreeDays = DateTime.Today.AddDays(3);
            // The ScheduleDays member is found by the name of the DayOfWeek, so the two enums must
            // share member names; three days ahead at 09:00 is always in the future.
            ScheduleDays day = (ScheduleDays)Enum.Parse(typeof(ScheduleDays), inThreeDays.DayOfWeek.ToString());

            DateTime next = Next(TaskWith(new WeeklySchedule(day), new FixedTimeDailyFrequency(new TimeSpan(9, 0, 0))));

            Assert.Equal(inThreeDays.AddHours(9), next);
        }

        [Fact]
        public void Time_range_runs_now_inside_the_range_then_every_interval()
        {
            // A range over the whole day, one run every 15 minutes.
            var range = new TimeRangeDailyFrequency { RangeStartTime = TimeSpan.Zero, RangeEndTime = new TimeSpan(23, 59, 59), Frequency = 15, FrequencyType = TimeRangeFrequencyType.Minute };
            Task task = TaskWith(new DailySchedule(), range);
            DateTime before = DateTime.Now;

            DateTime first = Next(task);
            // A new task inside its range is due at once; the window allows two seconds for the
            // call.
            Assert.InRange(first, before, DateTime.Now.AddSeconds(2));

            DateTime last = DateTime.Now.AddSeconds(-1);
            ((Schedule)task.Schedule).LastExecutionDateTime = last;
            DateTime expected = last.AddMinutes(15);
            // Last run 10:00:00.4 gives 10:15:00 with the ticks below a second cut off; last run
            // 23:50 would cross midnight, so the next run is 00:00 the next day, the start of the
            // range.
            expected = expected.Date == last.Date ? expected.AddTicks(-(expected.Ticks % TimeSpan.TicksPerSecond)) : last.Date.AddDays(1);
            Assert.Equal(expected, Next(task, false));
        }

        [Fact]
        public void Time_range_that_has_passed_today_starts_at_its_beginning_on_the_next_day()
        {
            TimeSpan end = HourFromNow(-1);
            // Before 01:00 HourFromNow(-1) falls back to an hour ahead, so end lies after now and
            // the test has nothing to check.
            if (end > DateTime.Now.TimeOfDay) return; // before 01:00 no range has passed yet today
            var range = new TimeRangeDailyFrequency { RangeStartTime = TimeSpan.Zero, RangeEndTime = end, Frequency = 1, FrequencyType = TimeRangeFrequencyType.Hour };

            // A range from 00:00 that ended an hour ago next opens at 00:00 tomorrow.
            Assert.Equal(DateTime.Today.AddDays(1), Next(TaskWith(new DailySchedule(), range)));
        }

        [Fact]
        public void An_ended_schedule_has_no_next_run()
        {
            Task task = TaskWith(new DailySchedule(), new FixedTimeDailyFrequency(new TimeSpan(9, 0, 0)));
            task.Schedule.ScheduleStartDate = DateTime.Today.AddDays(-7);
            task.Schedule.ScheduleEnd.IsInfinite = false;
            // A finite end date of yesterday, after a start a week ago, leaves the schedule over.
            task.Schedule.ScheduleEnd.EndDate = DateTime.Today.AddDays(-1);

            Assert.Equal(DateTime.MinValue, Next(task));
            // The same ended schedule is also reported as unreachable for a run.
            Assert.False(ScheduleHelper.IsTaskRunningReachable(task));
        }
    }
}
