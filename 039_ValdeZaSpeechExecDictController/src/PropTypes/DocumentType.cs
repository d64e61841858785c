using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles document dictation property values.
    /// </summary>
    internal class DocumentType : DictationPropertyType
    {
        // property type value
        private string m_sValue;

        #region Public methods

        /// <summary>
        /// Constructor of the document type class.
        /// </summary>
        public DocumentType()
        {
            // Starts empty, not null, so ToString and Clone work on a default instance.
            m_sValue = "";
        }


        /// <summary>
        /// Constructor of the document type class.
        /// </summary>
        public DocumentType(string sIdentifier, string sValue)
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
            // No validation is done; any text, including an empty one, is stored as given.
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
        /// Create the closest value to the given value within the given range.
        /// If the current value is within the range return with a copy of this property.
        /// Normally used to get the value for the dictation header.
        /// </summary>
        public override object CreateValueInRange()
        {
            // Document values have no range, and the base IsValueInRange is used, so the value is
            // always copied as is.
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
            // String.Copy throws if the value was set to null through Value or a constructor.
            string sStringCopy = String.Copy(m_sValue);
            return new DocumentType(String.Copy(m_sIdentifier), sStringCopy);
        }
        #endregion

    }
}
