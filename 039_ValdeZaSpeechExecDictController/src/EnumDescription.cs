namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>This class wraps the configuration data for the values/identifices of an enumerated data type.</summary>
    public class EnumDescription : IEnumDescription
    {
        #region Constructor and private member variables.
        /// <summary>
        /// Both fields are readonly and set once in the constructor, so an instance can be shared
        /// without being changed.
        /// </summary>
        private readonly string m_sIdentifier;
        private readonly int m_iValue;

        /// <summary>This constructor must be used to create EnumDescription instances.</summary>
        public EnumDescription(string sIdentifier, int iValue)
        {
            m_sIdentifier = sIdentifier;
            m_iValue = iValue;
        }
        #endregion

        #region IEnumDescription implementation - properties only.

        /// <summary>Property selector for the configured enumerated value's identifier (and displayable text).</summary>
        public string Identifier
        {
            get
            {
                return m_sIdentifier;
            }
        }
        /// <summary>Property selector for the enumerated value's programmatic value configured for a DictationProperty.</summary>
        public int Value
        {
            get
            {
                return m_iValue;
            }
        }
        #endregion
    }
}
