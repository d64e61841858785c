using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles string dictation property values.
    /// </summary>
    internal class StringType : DictationPropertyType
    {
        // enumeration list
        private string m_sEnumIdentifier;
        // property type value
        private string m_sValue;

        #region Public methods

        /// <summary>
        /// Constructor of the string type class.
        /// </summary>
        public StringType()
        {
            m_sEnumIdentifier = "";
            m_sValue = "";
        }

        /// <summary>
        /// Constructor of the string type class.
        /// </summary>
        public StringType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            m_sEnumIdentifier = "";
            m_sValue = sValue;
        }

        /// <summary>
        /// Constructor of the string type class with an enumeration list.
        /// </summary>
        public StringType(string sEnumIdentifier, string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            m_sEnumIdentifier = sEnumIdentifier;
            m_sValue = sValue;
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the name of the enumeration list.
        /// </summary>
        public string EnumIdentifier
        {
            get { return m_sEnumIdentifier; }
            set { m_sEnumIdentifier = value; }
        }

        /// <summary>
        /// Get or set the value of the property type.
        /// </summary>
        public string Value
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }
        #endregion

        #region Public function (DictationPropertyType interface)

        /// <summary>
        /// Sets the value of the property type
        /// from the given string parameter.
        /// </summary>
        public override void SetValueAsString(string sValue)
        {
            m_sValue = sValue;
        }

        /// <summary>
        /// Returns the value of the property type as a string.
        /// </summary>
        public override string ToString()
        {
            return m_sValue;
        }

        /// <summary>
        /// Returns true if the value is not longer than the maximum length.
        /// </summary>
        public override bool IsValueInRange()
        {
            // Only the maximum length applies, and a maximum of 0 or less means unlimited. A null
            // value throws here.
            if ((m_dfMax != double.NaN) && m_dfMax > 0 && m_sValue.Length > Math.Floor(m_dfMax))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create the closest value to the given value within the given range.
        /// A too long value is shortened to the maximum length.
        /// </summary>
        public override object CreateValueInRange()
        {
            if (IsValueInRange())
            {
                return Clone();
            }

            // Reached only when the value is longer than the floored maximum; a maximum of 4.5
            // cuts "abcdef" to "abcd". The result drops the enumeration identifier.
            return new StringType(String.Copy(m_sIdentifier), m_sValue.Substring(0, Convert.ToInt32(Math.Floor(m_dfMax))));
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// </summary>
        public override object Clone()
        {
            // A null value is cloned as an empty string, but null identifiers still throw in
            // String.Copy.
            string sStringCopy = (m_sValue != null) ? String.Copy(m_sValue) : "";
            return new StringType(String.Copy(m_sEnumIdentifier), String.Copy(m_sIdentifier), sStringCopy);
        }

        #endregion
    }
}
