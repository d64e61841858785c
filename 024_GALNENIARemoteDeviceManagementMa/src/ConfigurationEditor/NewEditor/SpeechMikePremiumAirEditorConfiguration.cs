/*
 * Editor configuration for the SpeechMike Premium Air; the constructor adds all of its rows.
 */
using System.Collections.Generic;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal class SpeechMikePremiumAirEditorConfiguration : SpeechMikeEditorConfigurationBase
    {
        public SpeechMikePremiumAirEditorConfiguration(int LFH, DisplayMode displayMode) : base(LFH, displayMode)
        {
            AddSettings();
        }


        /// <summary>
        /// The firmware row's choices come from the firmware list for
        /// FirmwareFileDeviceType.SpeechMikePremiumAir.
        /// </summary>
        private void AddSettings()
        {
            // The call order sets the section order: button events, barcode mapping where present,
            // general settings, Air settings, then firmware. Passing null as the extra Air row
            // adds nothing.
            AddButtonSettings();
            AddSpeechMikePremiumSettings();
            AddSpeechMikeAirSettings("SpeechMikeAirSettings_Section", null);

            // Add firmware
            Settings.AddRange(new ISetting[]
            {
                new CollapsibleSection(ResourcePrefixText, "Firmware_Section", new ISetting[]
                {
                    EditorRowFactory.Create<int?>(new NullableIntWithListCellEditor(ResourcePrefixText,"Firmware",GetFirmwareIdList(FirmwareFileDeviceType.SpeechMikePremiumAir),GetFirmwareDisplayText),FactoryDefaults, false)
                })  
            });
        }
    }
}
