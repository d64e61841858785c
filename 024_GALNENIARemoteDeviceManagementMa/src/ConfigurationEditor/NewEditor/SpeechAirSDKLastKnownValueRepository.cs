/*
 * Exposes the settings reported by a SpeechAir device, given as an OS settings object and a PDR
 * settings object, as last known values for the editor. Only HasLastKnownValue and
 * LoadLastKnownValue are usable. Every other member throws NotSupportedException.
 */
using System;
using GALNENIA.ConfigurationEditor.SpeechAir;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal class SpeechAirSDKLastKnownValueRepository : SpeechAirEditorConfigurationRepository, IConfigurationRepository
    {
        private SpeechAirOSConfiguration _OSSettings;
        private ZentevikDictationRecorderConfiguration _PDRSettings;

        public SpeechAirSDKLastKnownValueRepository(SpeechAirOSConfiguration OSSettings, ZentevikDictationRecorderConfiguration PDRSettings)
        {
            _OSSettings = OSSettings;
            _PDRSettings = PDRSettings;
        }

        #region IConfigurationRepository Members

        public bool HasLastKnownValue(string propertyName)
        {
            switch (propertyName)
            {
                // Firmware is looked up under FirmwareVersion, the same name
                // SpeechAirPDRDataSetRepository uses for last-known firmware. The check and the
                // load must use the same name so that a positive check is followed by a load that
                // finds the value.
                case "Firmware":
                    return SDKConfigurationRepositoryBase.CanLoadValue(_OSSettings, _PDRSettings, "FirmwareVersion");
                default:
                    return SDKConfigurationRepositoryBase.CanLoadValue(_OSSettings, _PDRSettings, propertyName);
            }
        }

        /// <summary>
        /// The check goes through SDKConfigurationRepositoryBase.CanLoadValue, but loading goes
        /// through SpeechAirEditorConfigurationRepository.LoadValue on the same two settings
        /// objects.
        /// </summary>
        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            switch (propertyName)
            {
                case "Firmware":
                    return SpeechAirEditorConfigurationRepository.LoadValue<DATATYPE>(_OSSettings, _PDRSettings, "FirmwareVersion");
                default:
                    return SpeechAirEditorConfigurationRepository.LoadValue<DATATYPE>(_OSSettings, _PDRSettings, propertyName);
            }
        }


        public bool IsLockedInGroup(string propertyName)
        {
           throw new NotSupportedException();
        }

        public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName)
        {
            throw new NotSupportedException();
        }

        public bool LoadLocked(string propertyName)
        {
           throw new NotSupportedException();
        }

        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            throw new NotSupportedException();
        }

        public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
