/*
 * Describes when during a day a scheduled task runs. An abstract base records the kind of daily
 * frequency, and FixedTimeDailyFrequency adds a single time of day. Schedule holds one of these
 * and copies it through the internal Clone, so each subclass must return a fresh instance of its
 * own type.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency
{
    [Serializable]
    public abstract class DailyFrequencyBase
    {
        private DailyFrequencyType m_dailyFreqType;

        /// <summary>
        /// Each subclass returns a new instance, so a cloned Schedule shares no frequency object
        /// with its source.
        /// </summary>
        internal abstract DailyFrequencyBase Clone();

        /// <summary>
        /// Internal, so only types in this assembly can derive; each subclass fixes the type it
        /// passes here, and the type has no setter.
        /// </summary>
        internal DailyFrequencyBase(DailyFrequencyType dailyFreqType)
        {
            Trace.LogEnter("DailyFrequencyBase", "DailyFrequencyBase");
            m_dailyFreqType = dailyFreqType;
        }

        public DailyFrequencyType DailyFrequencyType
        {
            get { return m_dailyFreqType; }
        }
    }

    [Serializable]
    public class FixedTimeDailyFrequency : DailyFrequencyBase
    {
        private TimeSpan m_fixedRunTime;

        public FixedTimeDailyFrequency(TimeSpan fixedRunTime)
            : base(DailyFrequencyType.Fixed)
        {
            Trace.LogEnter("FixedTimeDailyFrequency", "FixedTimeDailyFrequency", "{0}", fixedRunTime);
            m_fixedRunTime = fixedRunTime;
        }

        /// <summary>
        /// Equal only to another FixedTimeDailyFrequency with the same run time; the frequency type
        /// is not compared because the subclass already fixes it.
        /// </summary>
        public override bool Equals(object obj)
        {
            FixedTimeDailyFrequency fixedTimeDaily = obj as FixedTimeDailyFrequency;

            if (fixedTimeDaily != null &&
                m_fixedRunTime == fixedTimeDaily.FixedRunTime)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The run time is a TimeSpan value, so the new instance is fully independent of this one.
        /// </summary>
        internal override DailyFrequencyBase Clone()
        {
            Trace.LogEnter("FixedTimeDailyFrequency", "Clone");
            return new FixedTimeDailyFrequency(m_fixedRunTime);
        }

        public TimeSpan FixedRunTime
        {
            get { return m_fixedRunTime; }
            set { m_fixedRunTime = value; }
        }
    }
}
