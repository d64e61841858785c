/*
 * Declares a void handler delegate and an enum whose only member, ShowWizard, has value 0.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public delegate void SpeechAirRelatedConfigurationEventHandler(SpeechAirRelatedConfigurationEventArgs e);
    
    public enum SpeechAirRelatedConfigurationTypeEnum
    {
        ShowWizard
    }

}
