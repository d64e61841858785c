using System;
using System.Linq;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles dictation property values coming from an enumeration.
    /// </summary>
    /// 
    internal class EnumerationType : DictationPropertyType
    {
        // enumeration list
        private string m_sEnumIdentifier;
        // property type value
        private int m_iValue;

        #region Public methods

        /// <summary>
        /// Constructor of the simple property type class.
        /// Creates an empty property with zero band values.
        /// </summary>
        public EnumerationType()
        {
            // Value 0 is the item index used for an empty selection, matching SetValueAsString on
            // empty text.
            m_sEnumIdentifier = "";
            m_iValue = 0;
        }

        /// <summary>
        /// Constructor of the enumeration type.
        /// Initializes the property name, sets the enumeration list
        /// and sets the property value from the given string parameter.
        /// </summary>
        public EnumerationType(string sEnumIdentifier, string sIdentifier, string sValue)
        {
            // The enumeration list is set before the value, but the value is not checked against
            // the list here.
            m_sEnumIdentifier = sEnumIdentifier;
            Identifier = sIdentifier;
            SetValueAsString(sValue);
        }

        /// <summary>
        /// Constructor of the enumeration type.
        /// Initializes the property name, sets the enumeration list
        /// and sets the property value
        /// </summary>
        public EnumerationType(string sEnumIdentifier, string sIdentifier, int iValue)
        {
            m_sEnumIdentifier = sEnumIdentifier;
            Identifier = sIdentifier;
            m_iValue = iValue;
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
        /// Get or set the name of the property type.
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
            // Empty text selects item 0; null fails at Convert.ToInt32 with base 10, which throws
            // on null.
            if (sValue == "")
            {
                m_iValue = 0;
            }
            else
            {
                // Base 10 conversion throws FormatException on non-numeric text and
                // OverflowException beyond the int range.
                m_iValue = Convert.ToInt32(sValue, 10);
            }
        }

        /// <summary>
        /// Returns the value of the proerty type as a string.
        /// </summary>
        public override string ToString()
        {
            return m_iValue.ToString();
        }

        /// <summary>
        /// Returns true if the value is within the given range (min and max values)
        /// Normally used to testing the value when dictating (user input)
        /// If IsValueInRange() returns with false the property must be shown dirty (red)
        /// </summary>
        public override bool IsValueInRange()
        {
            // Item indexes are never checked against the enumeration list, so any int is accepted.
            return true;
        }

        /// <summary>
        /// Create the closest value to the given value within the given range.
        /// If the current value is within the range return with a copy of this property.
        /// Normally used to get the value for the dictation header.
        /// </summary>
        public override object CreateValueInRange()
        {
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
            // Both names are copied so the clone's strings are separate objects from the source's.
            string sEnumCopy = String.Copy(m_sEnumIdentifier);
            string sStringCopy = String.Copy(m_sIdentifier);
            return new EnumerationType(sEnumCopy, sStringCopy, m_iValue);
        }

        #endregion
    }
}
