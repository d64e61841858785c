namespace SpExec.Recorder.Types.UI
{
    /// <summary>
    /// The recorder window's menu items. They share their numbers with the dictation API's menu commands
    /// (enMenuCommand), which are cast to them; no caller here names an item.
    /// </summary>
    public enum RecorderMenuItem
    {
    }
}
