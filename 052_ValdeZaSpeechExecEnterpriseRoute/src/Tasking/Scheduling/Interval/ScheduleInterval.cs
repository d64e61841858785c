/*
 * Models how often a schedule recurs. ScheduleInterval holds the interval type and a recurrence
 * count that starts at 1, and DailySchedule and WeeklySchedule specialise it, the weekly one
 * adding the days it runs on. Equality needs the same subclass and count, plus the same days for
 * weekly. Clone builds a fresh instance whose count goes back through the validating setter, so a
 * copy never holds a count below 1.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval
{
    /// <summary>
    /// Represents different categories of schedule intervals.
    /// </summary>
    [Serializable]
    public class DailySchedule : ScheduleInterval
    {     
        /// <summary>
        /// Starts with the base default count of 1; callers change it through RecurranceInterval
        /// afterwards.
        /// </summary>
        public DailySchedule()
            : base(ScheduleIntervalType.Daily)
        {
            Trace.LogEnter("DailySchedule", "DailySchedule");
        }

        public override bool Equals(object obj)
        {
            DailySchedule dailyScheduleInterval = obj as DailySchedule;

            // The type test means a weekly schedule never equals a daily one, even with the same
            // count.
            if (dailyScheduleInterval != null &&
                RecurranceInterval == dailyScheduleInterval.RecurranceInterval)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates deep copy of DailySchedule.
        /// </summary>
        /// <returns> DailySchedule </returns>
        internal override ScheduleInterval Clone()
        {
            Trace.LogEnter("DailySchedule", "Clone");
            // The initializer runs the validating setter; the source value is already at least 1,
            // so it does not throw here.
            return new DailySchedule { RecurranceInterval = this.RecurranceInterval };
        }
    }

    [Serializable]
    public abstract class ScheduleInterval
    {
        /// <summary>
        /// Number of interval units between runs; the constructor and the setter keep it at 1 or
        /// more.
        /// </summary>
        private int m_recurranceInterval;
        private ScheduleIntervalType m_intervalType;

        internal abstract ScheduleInterval Clone();

        internal ScheduleInterval(ScheduleIntervalType intervalType)
        {
            Trace.LogEnter("ScheduleInterval", "ScheduleInterval");
            m_recurranceInterval = 1;
            m_intervalType = intervalType;
        }

        public int RecurranceInterval
        {
            get { return m_recurranceInterval; }
            set
            {
                // Rejects zero and negatives, e.g. setting 0 or -3 throws and leaves the previous
                // value in place.
                if (value <= 0)
                {
                    throw new ArgumentException("RecurranceInterval must be greater than zero!");
                }
                m_recurranceInterval = value;
            }
        }

        public ScheduleIntervalType ScheduleIntervalType
        {
            get { return m_intervalType; }
        }
    }

    [Serializable]
    public class WeeklySchedule : ScheduleInterval
    {
        private ScheduleDays m_scheduleDays;

        public WeeklySchedule(ScheduleDays scheduleDays)
            : base(ScheduleIntervalType.Weekly)
        {
            Trace.LogEnter("WeeklySchedule", "WeeklySchedule");
            // The days value is stored as given, with no check that any day is selected.
            m_scheduleDays = scheduleDays; ;
        }

        public override bool Equals(object obj)
        {
            WeeklySchedule weeklyScheduleInterval = obj as WeeklySchedule;

            // Both the days and the count must match for two weekly schedules to be equal.
            if (weeklyScheduleInterval != null &&
                m_scheduleDays == weeklyScheduleInterval.ScheduledDays &&
                RecurranceInterval == weeklyScheduleInterval.RecurranceInterval)
            {
                return true;
            }

            return false;
        }

        internal override ScheduleInterval Clone()
        {
            Trace.LogEnter("WeeklySchedule", "Clone");
            return new WeeklySchedule(m_scheduleDays) { RecurranceInterval = this.RecurranceInterval };
        }

        public ScheduleDays ScheduledDays
        {
            get { return m_scheduleDays; }
            set { m_scheduleDays = value; }
        }
    }
}
