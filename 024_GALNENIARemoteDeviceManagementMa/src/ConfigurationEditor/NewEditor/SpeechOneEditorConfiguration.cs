/*
 * Builds the settings list of one device's editor. The constructor passes a fixed value and the
 * display mode to the base class, then adds the button settings, shared settings from the base, a
 * device section with a voice prompt language list and a collapsible firmware section.
 */
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using PIA.SpMikeCtrl;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    class SpeechOneEditorConfiguration : SpeechMikeEditorConfigurationBase
    {
        public SpeechOneEditorConfiguration(DisplayMode displayMode)
            : base(6000, displayMode)
        {
            AddSettings();
        }

        private void AddSettings()
        {

            AddButtonSettings();

            AddSpeechMikePremiumSettings();

            // The language row hides its unlock checkbox, unlike the firmware row below.
            this.AddSpeechMikeAirSettings("SpeechOneSettings_Section", EditorRowFactory.Create(new EnumCellEditor(ResourcePrefixText, "VoicePromptLanguage", EnumCellEditor.GetEnumSpec<spmVoicePromptLanguage>()), FactoryDefaults, hideUnlockCheckbox: true));

            Settings.AddRange(
                new CollapsibleSection(ResourcePrefixText, "Firmware_Section",
                    EditorRowFactory.Create(new NullableIntWithListCellEditor(ResourcePrefixText, "Firmware", GetFirmwareIdList(Common.Device.FirmwareFileDeviceType.SpeechOne), GetFirmwareDisplayText), FactoryDefaults, hideUnlockCheckbox: false)
                )
            );
        }
    }
}
