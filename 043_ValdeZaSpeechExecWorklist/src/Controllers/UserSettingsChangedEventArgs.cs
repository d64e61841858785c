/*
 * Flags which user settings changed; user name and priority threshold start true, the other two
 * false.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal class UserSettingsChangedEventArgs
    {
        internal bool UserNameChanged = true;
        internal bool PriorityThresholdChanged = true;
        internal bool FolderSettingsChanged;
        internal bool DpmManualPathSettingsChanged;
    }
}
