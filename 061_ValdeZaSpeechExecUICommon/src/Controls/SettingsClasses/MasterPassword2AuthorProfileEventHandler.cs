/*
 * Declares a void callback that receives an author profile and a new password string.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    using SpExec.Common.Profiles;

    public delegate void MasterPassword2AuthorProfileEventHandler(AuthorProfile prof, string newPassword);
}
