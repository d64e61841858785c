using System;
using System.Linq;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles directory dictation property values.
    /// </summary>
    internal class DirectoryType : DictationPropertyType
    {
        // property type value
        private string m_sValue;

        #region Public methods

        /// <summary>
        /// Constructor of the directory type class.
        /// </summary>
        public DirectoryType()
        {
            m_sValue = "";
        }


        /// <summary>
        /// Constructor of the directory type class.
        /// </summary>
        public DirectoryType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            m_sValue = sValue;
        }

        #endregion


        #region Public properties
        /// <summary>
        /// Get or set the name of the property type.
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
        /// Returns the value of the proerty type as a string.
        /// </summary>
        public override string ToString()
        {
            return m_sValue;
        }

        /// <summary>
        /// Returns true if the value is within the given range (min and max values)
        /// Normally used to testing the value when dictating (user input)
        /// If IsValueInRange() returns with false the property must be shown dirty (red)
        /// </summary>
        public override bool IsValueInRange()
        {
            // The bounds limit the path length in characters; for example a minimum of 3.7 floors
            // to 3, so "ab" fails. A negative bound disables that side.
            if ((m_dfMin != double.NaN) && m_dfMin >= 0 && m_sValue.Length < Math.Floor(m_dfMin))
            {
                return false;
            }
            else if ((m_dfMax != double.NaN) && m_dfMax >= 0 && m_sValue.Length > Math.Floor(m_dfMax))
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
        /// Normally used to get the value for the dictation header.
        /// </summary>
        public override object CreateValueInRange()
        {
            if (IsValueInRange())
            {
                return Clone();
            }

            // only a too long value can be shortened
            if (m_dfMax >= 0 && m_sValue.Length > Math.Floor(m_dfMax))
            {
                // Cuts the path to the floored maximum; with a maximum of 5.9, "C:\Temp" becomes
                // "C:\Te".
                return new DirectoryType(String.Copy(m_sIdentifier), m_sValue.Substring(0, Convert.ToInt32(Math.Floor(m_dfMax))));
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
            // String.Copy throws on null, so a null value cannot be cloned.
            string sStringCopy = String.Copy(m_sValue);
            return new DirectoryType(String.Copy(m_sIdentifier), sStringCopy);
        }

        #endregion

    }
}
