/*
 * Declares a void handler delegate for DPMRelatedConfigurationEventArgs and an enum of six
 * configuration actions.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    using ValdeZa.SpeechExec.UICommon.Enums;

    public delegate void DPMRelatedConfigurationEventHandler(DPMRelatedConfigurationEventArgs e);

    public enum DPMRelatedConfigurationTypeEnum
    {
        ShowAdvancedDPMSettings, 
        ShowDPMWizard,
        /// <summary>
        /// Device transfers and file import/export each come as a pair, one for each direction.
        /// </summary>
        TransferSettingsFromDevice,
        TransferSettingsToDevice,
        ImportDPMSettingsFromFile,
        ExportDPMSettingsToFile        
    }
}
