/*
 * Declares a void handler delegate and an enum of three device actions: two wizards and a reset.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public delegate void SpeechMikeRelatedConfigurationEventHandler(SpeechMikeRelatedConfigurationEventArgs e);

    public enum SpeechMikeRelatedConfigurationTypeEnum
    {
        ShowSpeechMikeWizard,
        ShowFootControlWizard,
        ResetDevice
    }
}
