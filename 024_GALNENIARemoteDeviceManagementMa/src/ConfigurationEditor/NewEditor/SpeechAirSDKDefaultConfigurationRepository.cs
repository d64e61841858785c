/*
 * Supplies factory default values for SpeechAir settings from a SpeechAirOSConfiguration object
 * and a ZentevikDictationRecorderConfiguration object, both created with a null argument and kept
 * for the life of the instance. Loads and saves go through static helpers of
 * SDKConfigurationRepositoryBase on these same two objects. Every setting reports locked, never
 * locked in group and with no last known value, and the group and last-known loaders throw
 * NotSupportedException.
 */
using System;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.SpeechAir;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal class SpeechAirSDKDefaultConfigurationRepository : SpeechAirEditorConfigurationRepository, IConfigurationRepository
    {
        private SpeechAirOSConfiguration _OSSettings;
        private ZentevikDictationRecorderConfiguration _PDRSettings;

        public SpeechAirSDKDefaultConfigurationRepository()
        {
            _OSSettings = new SpeechAirOSConfiguration(null);
            _PDRSettings = new ZentevikDictationRecorderConfiguration(null);
        }

        #region IConfigurationRepository Members
        public bool HasLastKnownValue(string propertyName)
        {
            return false;
        }
        public bool IsLockedInGroup(string propertyName)
        {
            return false;
        }

        public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName)
        {
            throw new NotSupportedException("INTERNAL ERROR: should not be called");
        }

        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            throw new NotSupportedException("INTERNAL ERROR: should not be called");
        }

        public bool LoadLocked(string propertyName)
        {
            return true;
        }

        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            switch (propertyName)
            {
                // Both server address settings ignore the settings objects and return the address
                // ConnectionManager.Instance currently holds, so a value saved for them is not
                // what is read back.
                case "OS_PRDMServerAddress":
                case "PDR_PRDMServerAddress":
                    return (DATATYPE)(object)ConnectionManager.Instance.FullServerAddress;
                default:
                    return SDKConfigurationRepositoryBase.LoadDefaultValue<DATATYPE>(_OSSettings, _PDRSettings, propertyName);
            }
        }

        public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            SDKConfigurationRepositoryBase.SaveValue<DATATYPE>(_OSSettings, _PDRSettings, propertyName, value);
        }
        #endregion
    }
}
