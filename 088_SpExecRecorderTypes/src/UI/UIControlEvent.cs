namespace SpExec.Recorder.Types.UI
{
    /// <summary>
    /// Recorder commands the application hears about (same values as the dictation API's UI control
    /// events); the default handling of finish, suspend, exit and delete selection can be switched off.
    /// </summary>
    public enum UIControlEvent
    {
        DictPropertyClicked = 0,
        FinishClicked = 1,
        SuspendClicked = 2,
        CloseClicked = 3,
        ExitClicked = 7,
        CustomButton1Clicked = 8,
        CustomButton2Clicked = 9,
        CustomButton3Clicked = 10,
        CustomButton4Clicked = 11,
        DeleteSelectionClicked = 14
    }
}
