/*
 * Declares a void handler delegate and an enum with ShowWizard as 0 and ResetDevice as 1.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public delegate void SpeechOneRelatedConfigurationEventHandler(SpeechOneRelatedConfigurationEventArgs e);

    public enum SpeechOneRelatedConfigurationTypeEnum
    {
        ShowWizard,
        ResetDevice
    }
}
