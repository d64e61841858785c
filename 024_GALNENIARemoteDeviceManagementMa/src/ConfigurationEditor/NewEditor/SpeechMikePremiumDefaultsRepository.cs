/*
 * Supplies factory default values for a SpeechMike Premium, Premium Barcode or Premium Air, read
 * from the factory default row whose Id equals the LFH. LoadValue turns stored values into the
 * matching spm enum types, finds the newest firmware file for the model, and returns other columns
 * as stored. GetButtonIdList reports which of the known button ids have a default. The data set
 * repository also uses AllButtonIds to register button enum types.
 */
using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal class SpeechMikePremiumDefaultsRepository : IConfigurationRepository
    {

        #region Constructor

        private PRDM2Config.SpeechMikeConfigurationRow _DeviceConfigurationRow;
        /// <summary>
        /// This initial value is replaced by the constructor for every supported type.
        /// </summary>
        private FirmwareFileDeviceType FirmwareType = FirmwareFileDeviceType.SpeechMikePremium;
        public SpeechMikePremiumDefaultsRepository(int LFH)
        {
            Trace.LogEnter("SpeechMikePremiumDefaultsRepository", "SpeechMikePremiumDefaultsRepository", null, LFH);
            // Single throws if no factory default row, or more than one, has this Id.
            _DeviceConfigurationRow = Globals.FactoryDefault.SpeechMikeConfiguration.Single(r => r.Id == LFH);
            DeviceType deviceType = DeviceInfo.GetDeviceType(LFH);
            // Unsupported types throw, so only the three Premium variants can be constructed.
            switch (deviceType)
            {
                case DeviceType.SpeechMikePremium:
                    FirmwareType = FirmwareFileDeviceType.SpeechMikePremium;
                    break;
                case DeviceType.SpeechMikePremiumBarcode:
                    FirmwareType = FirmwareFileDeviceType.SpeechMikePremiumBarcode;
                    break;
                case DeviceType.SpeechMikePremiumAir:
                    FirmwareType = FirmwareFileDeviceType.SpeechMikePremiumAir;
                    break;
                default:
                    throw new InvalidOperationException(string.Format("INTERNAL ERROR: invalid device type: {0} {1}", LFH, DeviceInfo.GetDeviceType(LFH)));
            }
        }
        /// <summary>
        /// A non-null BarcodeMode default marks the model as barcode capable.
        /// </summary>
        public bool IsBarcodeDevice { get { return !_DeviceConfigurationRow.IsBarcodeModeNull(); } }

        #endregion 

        #region ILoadStoreConfigurationValues

        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            Trace.LogEnter("SpeechMikePremiumDefaultsRepository", "LoadValue", null, typeof(DATATYPE), propertyName);
            object result = null;
            switch (propertyName)
            {
                case "TrackballSensitivity":
                    // The cast boxes an enum value, so the caller's DATATYPE must be that enum
                    // type.
                    result = (spmTrackballSensitivity)_DeviceConfigurationRow.TrackballSensitivity;
                    break;
                case "BarcodeMode":
                    result = (spmBarcodeMode)_DeviceConfigurationRow.BarcodeMode;
                    break;
                case "MotionControl":
                    result = (spmMotionControlConfigurationType)_DeviceConfigurationRow.MotionControl;
                    break;
                case "VoicePromptLanguage":
                    result = (spmVoicePromptLanguage)_DeviceConfigurationRow.VoicePromptLanguage;
                    break;
                case "Firmware":
                    // Gives the id of the newest firmware file for this model, or null when none
                    // exists.
                    result =
                        ConfigurationManager.ConfigDS.FirmwareWithFile.AsEnumerable()
                        .Where(f => f.Type == FirmwareType)
                        .OrderByDescending(f => f.Version)
                        .FirstOrDefault()?.Id;
                    break;
                default:
                    // Button columns are cast to spmConfigurationEvents. Other names read the raw
                    // column, and the DataRow indexer throws for an unknown column name.
                    if (AllButtonIds.Contains(propertyName))
                    {
                        result = (spmConfigurationEvents)_DeviceConfigurationRow[propertyName];
                    }
                    else
                    {
                        result = _DeviceConfigurationRow[propertyName];
                    }
                    break;
            }

            // This is an unboxing cast: DATATYPE must match the boxed type exactly, and a null
            // result works only for reference or nullable types such as int? for Firmware.
            return (DATATYPE)result;
        }

        public bool HasLastKnownValue(string propertyName)
        {
            throw new NotImplementedException();
        }

        public bool IsLockedInGroup(string propertyName)
        {
            throw new NotImplementedException();
        }

        public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName)
        {
            throw new NotImplementedException();
        }

        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            throw new NotImplementedException();
        }

        public bool LoadLocked(string propertyName)
        {
            throw new NotImplementedException();
        }

        public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            throw new NotImplementedException();
        }

        #endregion ILoadStoreConfigurationValues

        #region ButtonList

        /// <summary>
        /// Fixed order used both for the button list and for the enum map of the data set
        /// repository.
        /// </summary>
        internal static List<string> AllButtonIds { get; } = new List<string>()
        {
            "Button1", "Button2", "Button3", "Button4", "Button5", "Button6", "Button7",
            "4PositionSwitch1", "4PositionSwitch2", "4PositionSwitch3", "4PositionSwitch4",
            "ButtonUnderneath1", "ButtonUnderneath2",
            "MouseButtonLeft", "MouseButtonRight", "ScrollWheelButton",
            "FunctionButton1", "FunctionButton2", "FunctionButton3", "FunctionButton4"
        };
        /// <summary>
        /// Keeps the ids whose default column is non-null, in AllButtonIds order; if only Button1
        /// and Button2 have defaults, the result is those two.
        /// </summary>
        public IEnumerable<string> GetButtonIdList()
        {
            List<string> buttons = new List<string>();
            foreach (string id in AllButtonIds)
            {
                if (!_DeviceConfigurationRow.IsNull(id))
                {
                    buttons.Add(id);
                }
            }
            return buttons;
        }

        #endregion
    }
}
