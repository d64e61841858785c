using System;
using System.Linq;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles date dictation property values.
    /// </summary>
    internal class DateType : DictationPropertyType
    {
        // date type
        private DateTime m_dtValue;
        #region Public methods

        /// <summary>
        /// Constructor of the date type class.
        /// </summary>
        public DateType()
        {
            // Zero ticks is DateTime.MinValue, so an unset date still formats through DateHelper.
            m_dtValue = new DateTime(0);
        }

        /// <summary>
        /// Constructor of the date type class.
        /// </summary>
        public DateType(string sIdentifier, DateTime dtValue)
        {
            Identifier = sIdentifier;
            m_dtValue = dtValue;
        }


        /// <summary>
        /// Constructor of the date type class.
        /// </summary>
        public DateType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            // A null value throws at the Length check and an empty one throws "Invalid format", so
            // this constructor never builds a date from empty text.
            SetValueAsString(sValue);
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the name of the property type.
        /// </summary>
        public DateTime Value
        {
            get { return m_dtValue; }
            set { m_dtValue = value; }
        }
        #endregion

        #region Public function (DictationPropertyType interface)

        /// <summary>
        /// Sets the value of the property type
        /// from the given parameter converting it to DateTime value.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            // Empty text is rejected rather than mapped to a default date, unlike the integer,
            // float and enumeration types, which map it to zero.
            if (sValue.Length > 0)
            {
                m_dtValue = DateHelper.innerDateStringToDate(sValue);
            }
            else
            {
                throw new Exception("Invalid format");
            }
        }
        /// <summary>
        /// Returns the value of the proerty type as a string.
        /// </summary>
        public override string ToString()
        {
            return DateHelper.dateToInnerString(m_dtValue);
        }

        /// <summary>
        /// Returns true if the value is within the given range (min and max values)
        /// Normally used to testing the value when dictating (user input)
        /// If IsValueInRange() returns with false the property must be shown dirty (red)
        /// </summary>
        public override bool IsValueInRange()
        {
            // Dates are never flagged as out of range, so CreateValueInRange always takes the
            // Clone branch.
            return true;
        }

        /// <summary>
        /// Create the closest value to the given value within the given range.
        /// If the current value is within the range return with a copy of this property.
        /// Normally used to get the value for the dictation header.
        /// </summary>
        public override object CreateValueInRange()
        {
            if (IsValueInRange())
            {
                return Clone();
            }
            else
            {
                // The range bounds are compared as tick counts, so a limit must be given in ticks,
                // not as a date string.
                double dfValue = m_dtValue.Ticks;
                // A comparison with double.NaN by != is always true, so only the >= 0 test guards
                // this bound.
                if ((m_dfMin != double.NaN) && m_dfMin >= 0 && dfValue < m_dfMin)
                {
                    // The clamped copy is a DateTimeType, not a DateType, so callers must not
                    // assume the result type matches the source.
                    return new DateTimeType(String.Copy(m_sIdentifier), new DateTime(Convert.ToInt64(Math.Floor(m_dfMin))));
                }
                else if ((m_dfMax != double.NaN) && m_dfMax >= 0 && dfValue > m_dfMax)
                {
                    return new DateTimeType(String.Copy(m_sIdentifier), new DateTime(Convert.ToInt64(Math.Floor(m_dfMax))));
                }

            }
            return Clone();
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// Normally used to get a handle for the saveable dictation property values
        /// (create internal property list for the dictation).
        /// If any of the fields contains the type is NOT a value type (f.e. type is a reference object)
        /// all the non-value type fields has to have a copy to the original value similar to the clone
        /// property of the CopyteableDictationPropertyType class instances.
        /// </summary>
        public override object Clone()
        {
            // DateTime is a value type, so only the identifier needs copying.
            return new DateType(String.Copy(m_sIdentifier), m_dtValue);
        }

        #endregion
    }
}
