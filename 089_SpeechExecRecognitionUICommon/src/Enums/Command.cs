namespace SpeechExec.Recognition.UI.Common.Enums
{
    /// <summary>The commands of a recognition editor window that a toolbar button, a device button or a key runs.</summary>
    public enum Command
    {
        None = 0,
        Cancel,
        Close,
        CloseWindow,
    }
}
