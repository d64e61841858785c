/*
 * Builds the setting rows of the SpeechMike Premium II editor at construction: first the inherited
 * button and Premium settings, then a collapsible firmware section.
 */
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.Collections.Generic;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    class SpeechMikePremiumIIEditorConfiguration : SpeechMikeEditorConfigurationBase
    {

        public SpeechMikePremiumIIEditorConfiguration(int LFH, DisplayMode displayMode) : base(LFH, displayMode)
        {
            AddSettings();
        }

        private void AddSettings()
        {
            AddButtonSettings();
            AddSpeechMikePremiumSettings();

            // The firmware cell offers SpeechMikePremium firmware ids, newest first, and shows
            // each by its original file name; the row stores an int?.
            Settings.AddRange(
            new ISetting[]
            {
                new CollapsibleSection(ResourcePrefixText, "Firmware_Section",
                        EditorRowFactory.Create<int?>(new NullableIntWithListCellEditor(ResourcePrefixText, "Firmware",
                        GetFirmwareIdList(FirmwareFileDeviceType.SpeechMikePremium), idValue => GetFirmwareDisplayText(idValue)), FactoryDefaults, false)
                    ),
                });
        }
    }
}
