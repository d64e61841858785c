using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles integer dictation property values.
    /// </summary>
    internal class IntegerType : DictationPropertyType
    {
        // property type value
        private int m_iValue;

        #region Public methods

        /// <summary>
        /// Constructor of the integer type class.
        /// </summary>
        public IntegerType()
        {
            m_iValue = 0;
        }

        /// <summary>
        /// Constructor of the integer type class.
        /// </summary>
        public IntegerType(string sIdentifier, int iValue)
        {
            Identifier = sIdentifier;
            m_iValue = iValue;
        }

        /// <summary>
        /// Constructor of the integer type class.
        /// </summary>
        public IntegerType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            SetValueAsString(sValue);
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the value of the property type.
        /// </summary>
        public int Value
        {
            get { return m_iValue; }
            set { m_iValue = value; }
        }
        #endregion

        #region Public function (DictationPropertyType interface)

        /// <summary>
        /// Sets the value of the property type
        /// from the given string parameter.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            // Empty text maps to 0. Null or non-numeric text throws, and values beyond the int
            // range overflow.
            if (sValue == "")
            {
                m_iValue = 0;
            }
            else
            {
                m_iValue = Convert.ToInt32(sValue, 10);
            }
        }

        /// <summary>
        /// Returns the value of the property type as a string.
        /// </summary>
        public override string ToString()
        {
            return m_iValue.ToString();
        }

        /// <summary>
        /// Returns true if the value is within the given range (min and max values)
        /// </summary>
        public override bool IsValueInRange()
        {
            // Bounds are floored before comparing; a minimum of 2.9 allows 2.
            if ((m_dfMin != double.NaN) && m_iValue < Math.Floor(m_dfMin))
            {
                return false;
            }
            else if ((m_dfMax != double.NaN) && m_iValue > Math.Floor(m_dfMax))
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

            if ((m_dfMin != double.NaN) && m_iValue < Math.Floor(m_dfMin))
            {
                // Clamps to the floored bound; a minimum of 2.9 turns -5 into 2. Convert.ToInt32
                // throws if the bound exceeds the int range.
                return new IntegerType(String.Copy(m_sIdentifier), Convert.ToInt32(Math.Floor(m_dfMin)));
            }
            if ((m_dfMax != double.NaN) && m_iValue > Math.Floor(m_dfMax))
            {
                return new IntegerType(String.Copy(m_sIdentifier), Convert.ToInt32(Math.Floor(m_dfMax)));
            }
            return Clone();
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// </summary>
        public override object Clone()
        {
            return new IntegerType(String.Copy(m_sIdentifier), m_iValue);
        }

        #endregion
    }
}
