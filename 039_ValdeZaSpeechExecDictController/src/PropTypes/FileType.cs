using System;

namespace ValdeZa.SpeechExec.DictController.PropTypes
{
    /// <summary>
    /// This class handles file dictation property values.
    /// </summary>
    internal class FileType : DictationPropertyType
    {
        // property type value
        private string m_sValue;

        #region Public methods

        /// <summary>
        /// Constructor of the file type class.
        /// </summary>
        public FileType()
        {
            // Starts empty, not null, so Clone does not throw on a default instance.
            m_sValue = "";
        }


        /// <summary>
        /// Constructor of the file type class.
        /// </summary>
        public FileType(string sIdentifier, string sValue)
        {
            Identifier = sIdentifier;
            m_sValue = sValue;
        }

        #endregion


        #region Public properties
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
            // Stored as given; no path or existence check is made.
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
        /// Create the closest value to the given value within the given range.
        /// Always a copy of this property.
        /// </summary>
        public override object CreateValueInRange()
        {
            // The base range check is not consulted, so the copy is never shortened.
            return Clone();
        }

        /// <summary>
        /// Returns the copy of the instance.
        /// </summary>
        public override object Clone()
        {
            string sStringCopy = String.Copy(m_sValue);
            return new FileType(String.Copy(m_sIdentifier), sStringCopy);
        }
        #endregion

    }
}
