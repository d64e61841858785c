namespace ValdeZa.SpeechExec.UICommon
{
    /// <summary>
    /// Help topics of windows that several programs open.
    /// </summary>
    public enum WindowsHelpIDs
    {
        /// <summary>The dictation properties window (FrmPropertyList).</summary>
        Properties
    }
}
