/*
 * Says whether a schedule ends: either open ended or stopping at EndDate. Equality needs both the
 * flag and the date to match, and Clone gives Schedule.Clone an independent copy.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling
{
    [Serializable]
    public class ScheduleEnd
    {
        private bool m_isInfinite;
        private DateTime m_endDate;

        internal ScheduleEnd(bool isInfinite, DateTime endDate)
        {
            Trace.LogEnter("ScheduleEnd", "ScheduleEnd", "{0}, {1}", isInfinite, endDate);
            m_isInfinite = isInfinite;
            m_endDate = endDate;
        }

        public override bool Equals(object obj)
        {
            ScheduleEnd scheduleEnd = obj as ScheduleEnd;

            if (scheduleEnd != null &&
                m_isInfinite == scheduleEnd.IsInfinite && m_endDate == scheduleEnd.EndDate)
            {
                return true;
            }

            return false;
        }

        internal ScheduleEnd Clone()
        {
            Trace.LogEnter("ScheduleEnd", "Clone");
            return new ScheduleEnd(m_isInfinite, m_endDate);
        }

        public bool IsInfinite
        {
            get { return m_isInfinite; }
            set { m_isInfinite = value; }
        }

        public DateTime EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }
    }
}
