using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles floating point dictation property values.
    /// </summary>
    internal class FloatType : DictationPropertyType
    {
        // property type value
        private double m_dfValue;

        #region Public methods

        /// <summary>
        /// Constructor of the float type class.
        /// </summary>
        public FloatType()
        {
            m_dfValue = 0;
        }

        /// <summary>
        /// Constructor of the float type class.
        /// </summary>
        public FloatType(string sIdentifier, double dfValue)
        {
            Identifier = sIdentifier;
            m_dfValue = dfValue;
        }

        /// <summary>
        /// Constructor of the float type class.
        /// </summary>
        public FloatType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            SetValueAsString(sValue);
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the value of the property type.
        /// </summary>
        public double Value
        {
            get { return m_dfValue; }
            set { m_dfValue = value; }
        }
        #endregion

        #region Public function (DictationPropertyType interface)

        /// <summary>
        /// Sets the value of the property type
        /// from the given string parameter.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            if (sValue == "")
            {
                m_dfValue = 0;
            }
            else
            {
                m_dfValue = Convert.ToDouble(sValue);
            }
        }

        /// <summary>
        /// Returns the value of the property type as a string.
        /// </summary>
        public override string ToString()
        {
            return m_dfValue.ToString();
        }

        /// <summary>
        /// Returns true if the value is within the given range (min and max values)
        /// </summary>
        public override bool IsValueInRange()
        {
            // A comparison with double.NaN by != is always true; a NaN bound still never fails the
            // check, since any comparison with NaN is false.
            if ((m_dfMin != double.NaN) && m_dfValue < m_dfMin)
            {
                return false;
            }
            else if ((m_dfMax != double.NaN) && m_dfValue > m_dfMax)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Create the closest value to the given value within the given range.
        /// If the current value is within the range return with a copy of this property.
        /// </summary>
        public override object CreateValueInRange()
        {
            if (IsValueInRange())
            {
                return Clone();
            }

            // Clamps to the exact bound; with a minimum of 2.5 a value of 1 becomes 2.5.
            if ((m_dfMin != double.NaN) && m_dfValue < m_dfMin)
            {
                return new FloatType(String.Copy(m_sIdentifier), m_dfMin);
            }
            if ((m_dfMax != double.NaN) && m_dfValue > m_dfMax)
            {
                return new FloatType(String.Copy(m_sIdentifier), m_dfMax);
            }
            return Clone();
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// </summary>
        public override object Clone()
        {
            return new FloatType(String.Copy(m_sIdentifier), m_dfValue);
        }

        #endregion
    }
}
