/*
 * Lists the three advanced settings pages, with General first as value 0.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    public enum DPMAdvancedSettingsPage
    {
        General, DownloadSettings, DisplaySettings
    }
}
