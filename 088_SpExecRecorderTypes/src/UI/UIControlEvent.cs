namespace SpExec.Recorder.Types.UI
{
    /// <summary>
    /// Recorder commands whose default handling the application can switch off (same values as the
    /// dictation API's UI control events).
    /// </summary>
    public enum UIControlEvent
    {
        FinishClicked = 1,
        SuspendClicked = 2,
        ExitClicked = 7,
        DeleteSelectionClicked = 14
    }
}
