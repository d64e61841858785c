/*
 * Adapts the device's OS and recorder settings objects to the editor's repository interface, so
 * the editor can load from and save to a connected device. Each load picks either the SDK's
 * default-value loader or the current-value loader, depending on the loadDefaults flag given at
 * construction; saving always goes through the SDK base's SaveValue. Every setting reports as
 * locked, and none has group or last-known values.
 */
using System;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.SpeechAir;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.SpeechAir.Management {
    class SpeechAirManagementConfigurationRepository : SpeechAirEditorConfigurationRepository, IConfigurationRepository
    {
        SpeechAirOSConfiguration                _OSSettings;
        ZentevikDictationRecorderConfiguration   _PDRSettings;
        bool                                    _LoadDefaults;

        public SpeechAirManagementConfigurationRepository(ISpeechAirOSConfiguration OSSettings, IZentevikDictationRecorderConfiguration PDRSettings, bool loadDefaults = false)
        {
            // The interfaces are cast to the concrete SDK classes that the static loaders take; a
            // null PDRSettings stays null, which means no recorder settings.
            _OSSettings = (SpeechAirOSConfiguration)OSSettings;
            _PDRSettings = (ZentevikDictationRecorderConfiguration)PDRSettings;
            _LoadDefaults = loadDefaults;
        }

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
            throw new NotImplementedException("INTERNAL ERROR: should not be called");
        }

        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            throw new NotImplementedException("INTERNAL ERROR: should not be called");
        }

        public bool LoadLocked(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Returned as a delegate so LoadValue calls the loader the same way in either mode.
        /// </summary>
        Func< SpeechAirOSConfiguration, ZentevikDictationRecorderConfiguration, string, DATATYPE > GetLoadValueFunc< DATATYPE >() {

            if (_LoadDefaults == true)
                return SDKConfigurationRepositoryBase.LoadDefaultValue<DATATYPE>;       // load default values
            else
                return SpeechAirEditorConfigurationRepository.LoadValue<DATATYPE>;      // load current values

        } // GetLoadValueFunc

        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            if (propertyName == "Firmware")
            {
                // The editor expects a Firmware object here: it carries only the version read from
                // the "FirmwareVersion" setting, loaded in the same default or current mode, and
                // the (object) cast lets the concrete type be returned as DATATYPE.
                return (DATATYPE)(object)(new FirmwarePathCellEditor.Firmware()
                {
                    DeviceFirmwareVersion = GetLoadValueFunc< string >().Invoke(_OSSettings, _PDRSettings, "FirmwareVersion"),
                });

            }

            return GetLoadValueFunc< DATATYPE >().Invoke(_OSSettings, _PDRSettings, propertyName);
        }

        public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            // The editor's firmware object carries the path of the firmware file to install with the next write.
            if (value is FirmwarePathCellEditor.Firmware firmware)
            {
                // Only the chosen file path is stored, under the property name given.
                SDKConfigurationRepositoryBase.SaveValue(_OSSettings, _PDRSettings, propertyName, (object)firmware.Path);
                return;
            }

            SDKConfigurationRepositoryBase.SaveValue<DATATYPE>(_OSSettings, _PDRSettings, propertyName, value);
        }

    } // class

} // namespace
