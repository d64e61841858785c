using System;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles date and time dictation property values.
    /// </summary>
    internal class DateTimeType : DictationPropertyType
    {
        private DateTime m_dtValue;

        public DateTimeType()
        {
            m_dtValue = new DateTime(0);
        }

        public DateTimeType(string sIdentifier, DateTime dtValue)
        {
            Identifier = sIdentifier;
            m_dtValue = dtValue;
        }

        public DateTimeType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            SetValueAsString(sValue);
        }

        public DateTime Value
        {
            get { return m_dtValue; }
            set { m_dtValue = value; }
        }

        /// <summary>
        /// Sets the value from its inner string form; empty text is rejected like in DateType.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            if (sValue.Length > 0)
            {
                m_dtValue = DateHelper.innerDateTimeStringToDateTime(sValue);
            }
            else
            {
                throw new Exception("Invalid format");
            }
        }

        public override string ToString()
        {
            return DateHelper.dateTimeToInnerString(m_dtValue);
        }

        /// <summary>
        /// Min and Max are tick counts; a negative or NaN bound is no bound.
        /// </summary>
        public override bool IsValueInRange()
        {
            return !(m_dfMin >= 0 && m_dtValue.Ticks < m_dfMin) && !(m_dfMax >= 0 && m_dtValue.Ticks > m_dfMax);
        }

        public override object CreateValueInRange()
        {
            if (m_dfMin >= 0 && m_dtValue.Ticks < m_dfMin)
            {
                return new DateTimeType(String.Copy(m_sIdentifier), new DateTime(Convert.ToInt64(Math.Floor(m_dfMin))));
            }
            if (m_dfMax >= 0 && m_dtValue.Ticks > m_dfMax)
            {
                return new DateTimeType(String.Copy(m_sIdentifier), new DateTime(Convert.ToInt64(Math.Floor(m_dfMax))));
            }
            return Clone();
        }

        public override object Clone()
        {
            return new DateTimeType(String.Copy(m_sIdentifier), m_dtValue);
        }
    }
}
