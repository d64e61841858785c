namespace ValdeZa.SpeechExec.Core.UI.Wpf.Controls
{
    /// <summary>Whether a grid cell can be edited; set as the row's tag, a style trigger shows it.</summary>
    public enum EnableState
    {
        Enabled,
        Disabled,
    }
}
