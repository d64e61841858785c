/*
 * Declares a void handler delegate whose only parameter is SWUpdaterConfigurationEventArgs.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public delegate void SWUpdaterConfigurationEventHandler(SWUpdaterConfigurationEventArgs e);
}
