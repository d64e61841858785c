/*
 * Describes a setting by its ID, data type and default value string. The protected constructor
 * copies all three from the registered definition in SettingItemDefaults, and the public one takes
 * them from the caller.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    public class SettingItemDefinition
    {
        private SettingID m_settID;
        private SettingDataType m_dataType;

        /// <summary>
        /// Starts empty, but both constructors overwrite it.
        /// </summary>
        private string m_sDefaultValueAsString = "";

        protected SettingItemDefinition(SettingID settID)
        {
            // An item's type and default therefore follow the registry, not the caller, when built
            // through the protected constructor.
            SettingItemDefinition sid = SettingItemDefaults.I.getItemDefinition(settID);

            m_settID = sid.ID;
            m_dataType = sid.DataType;

            m_sDefaultValueAsString = sid.DefaultValueAsString;
        }

        public SettingItemDefinition(SettingID id, SettingDataType dataType, string sDefaultValueAsString)
        {
            m_settID = id;
            m_dataType = dataType;
            m_sDefaultValueAsString = sDefaultValueAsString;
        }

        public string DefaultValueAsString
        {
            get { return m_sDefaultValueAsString; }
        }

        public SettingDataType DataType
        {
            get { return m_dataType; }
        }

        public SettingID ID
        {
            get { return m_settID; }
        }
    }
}
