namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The setting PR_TITLE_BAR_IN_COMPACT_MODE: whether the recorder window shows its title bar in compact mode
    /// (1, on hover, is the workstation's default; 0, always, the others').
    /// </summary>
    internal enum TitleBarInCompactModeType
    {
        DISPLAY_ALWAYS = 0,
        DISPLAY_ON_HOVER = 1,
        HIDE_ALWAYS = 2,
    }
}
