/*
 * Three settings working types, implicitly numbered 0 to 2 in order.
 */
namespace ValdeZa.SpeechExec.Recognition.Settings.UI
{
    public enum SettingsWorkingTypeEnum
    {
        Client,
        UserAdmin,
        SystemAdmin
    }
}
