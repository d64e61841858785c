/*
 * Holds the full timing of a task: start date, end, recurrence interval and daily frequency, plus
 * the last and next run times. A new schedule is open ended and has both run times at
 * DateTime.MinValue, which Task.AlreadyExecuted reads as not yet run. Interval and frequency start
 * out null, and Validate throws until both are set. Clone deep copies every part, so a copy can be
 * changed without touching the original.
 */
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling
{
    [Serializable]
    public class Schedule : ISchedule
    {
        private DateTime m_lastExecutionDate;
        private DateTime m_nextScheduledDate;
        private ScheduleEnd m_scheduleEnd;
        private DateTime m_scheduleStartDate;
        private ScheduleInterval m_scheduleInterval;
        private DailyFrequencyBase m_dailyFrequency;

        internal Schedule()
        {
            Trace.LogEnter("Schedule", "Schedule");
            // Open ended by default; the end date is set to the construction time.
            m_scheduleEnd = new ScheduleEnd(true, DateTime.Now);
            // MinValue marks that no run has been recorded; Task.AlreadyExecuted tests the last
            // date against it.
            m_lastExecutionDate = DateTime.MinValue;
            m_nextScheduledDate = DateTime.MinValue;
        }

        public override bool Equals(object obj)
        {
            var sch = obj as Schedule;

            // Last and next run times are left out, so two schedules with the same definition
            // compare equal even after different runs.
            if (sch != null &&
                m_scheduleStartDate == sch.m_scheduleStartDate &&
                m_scheduleEnd.Equals(sch.ScheduleEnd) &&
                m_scheduleInterval.Equals(sch.ScheduleInterval) &&
                m_dailyFrequency.Equals(sch.DailyFrequency))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports problems by throwing InvalidScheduleException rather than returning false, so a
        /// normal return is always true.
        /// </summary>
        public bool Validate()
        {
            Trace.LogEnter("Schedule", "Validate");

            if (m_scheduleInterval == null)
            {
                throw new InvalidScheduleException("No ScheduleInterval specified!");
            }

            if (m_dailyFrequency == null)
            {
                throw new InvalidScheduleException("No DailyFrequency specified!");
            }

            return true;
        }

        internal Schedule Clone()
        {
            Trace.LogEnter("Schedule", "Clone");

            // The fresh ScheduleEnd and MinValue dates set by the constructor are overwritten
            // below.
            var scheduleCopy = new Schedule();

            scheduleCopy.m_lastExecutionDate = m_lastExecutionDate;
            scheduleCopy.m_nextScheduledDate = m_nextScheduledDate;
            scheduleCopy.m_scheduleStartDate = m_scheduleStartDate;
            scheduleCopy.m_scheduleEnd = m_scheduleEnd.Clone();
            // Interval and frequency may still be null before Validate, so their copies stay null
            // too.
            scheduleCopy.m_scheduleInterval = m_scheduleInterval == null ? null : m_scheduleInterval.Clone();
            scheduleCopy.m_dailyFrequency = m_dailyFrequency == null ? null : m_dailyFrequency.Clone();

            return scheduleCopy;
        }

        public DateTime LastExecutionDateTime
        {
            get { return m_lastExecutionDate; }
            set { m_lastExecutionDate = value; }
        }

        public DateTime NextScheduledDateTime
        {
            get { return m_nextScheduledDate; }
            set { m_nextScheduledDate = value; }
        }

        public DateTime ScheduleStartDate
        {
            get { return m_scheduleStartDate; }
            set { m_scheduleStartDate = value; }
        }

        public ScheduleEnd ScheduleEnd
        {
            get { return m_scheduleEnd; }
            set { m_scheduleEnd = value; }
        }

        public ScheduleInterval ScheduleInterval
        {
            get { return m_scheduleInterval; }
            set { m_scheduleInterval = value; }
        }

        public DailyFrequencyBase DailyFrequency
        {
            get { return m_dailyFrequency; }
            set { m_dailyFrequency = value; }
        }
    }
}
