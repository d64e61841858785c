/*
 * A daily schedule that repeats at a fixed interval between a start and an end time of day. The
 * constructor sets an interval of 1 with FrequencyType Hour and both times at zero. The Frequency
 * setter rejects values below 1. Equals compares all four values, so two schedules with the same
 * interval, unit and range are equal. Clone copies the fields directly rather than through the
 * properties.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency
{
    /// <summary>
    /// Daily frequency for a task that occurs multiple times a day at a specified 
    /// frequency for a specified range of time within the day.
    /// For instance every 15 minutes starting at 00:00 and stop at 23:59.
    /// </summary>
    [Serializable]
    public class TimeRangeDailyFrequency : DailyFrequencyBase
    {
        private TimeSpan m_rangeStartTime;
        private TimeSpan m_rangeEndTime;
        private int m_frequency;
        private TimeRangeFrequencyType m_rangeFreqType;

        public TimeRangeDailyFrequency() : base(DailyFrequencyType.TimeRange)
        {
            Trace.LogEnter("TimeRangeDailyFrequency", "TimeRangeDailyFrequency");
            // Set through the field rather than the property; 1 is the smallest value the property
            // accepts.
            m_frequency = 1;
            m_rangeFreqType = TimeRangeFrequencyType.Hour;
            m_rangeStartTime = new TimeSpan();
            m_rangeEndTime = new TimeSpan();
        }

        /// <summary>
        /// Returns false for null and for any object that is not a TimeRangeDailyFrequency; only
        /// this class's four values are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            TimeRangeDailyFrequency freq = obj as TimeRangeDailyFrequency;
            if (freq != null)
            {
                if (m_frequency == freq.Frequency
                    && m_rangeEndTime == freq.RangeEndTime
                    && m_rangeStartTime == freq.RangeStartTime
                    && m_rangeFreqType == freq.FrequencyType)
                {
                    return true;
                }
            }
            return false;
        }

        internal override DailyFrequencyBase Clone()
        {
            Trace.LogEnter("TimeRangeDailyFrequency", "Clone");
            // The object initializer can set private fields because it runs inside the class, and
            // it runs after the constructor, overwriting the defaults.
            return new TimeRangeDailyFrequency()
            {
                m_frequency = m_frequency,
                m_rangeEndTime = m_rangeEndTime,
                m_rangeFreqType = m_rangeFreqType,
                m_rangeStartTime = m_rangeStartTime,
            };
        }

        public TimeSpan RangeStartTime
        {
            get { return m_rangeStartTime; }
            // Stored as given; nothing relates it to RangeEndTime or limits it to one day.
            set { m_rangeStartTime = value; }
        }

        public TimeSpan RangeEndTime
        {
            get { return m_rangeEndTime; }
            set { m_rangeEndTime = value; }
        }

        public int Frequency
        {
            get
            {
                return m_frequency;
            }
            set
            {
                // For example, 0 or -5 throws ArgumentException and the previous value stays,
                // while 1 is accepted.
                if (value < 1)
                {
                    throw new ArgumentException("Frequency must be greater than zero!");
                }
                m_frequency = value;
            }
        }

        public TimeRangeFrequencyType FrequencyType
        {
            get { return m_rangeFreqType; }
            set { m_rangeFreqType = value; }
        }
    }
}
