/*
 * Signature for user settings change notifications, passing UserSettingsChangedEventArgs and
 * returning nothing.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
  internal delegate void DelUserSettingsChanged(UserSettingsChangedEventArgs e);
}
