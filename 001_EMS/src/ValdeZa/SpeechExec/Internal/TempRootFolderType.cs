namespace ValdeZa.SpeechExec.Internal
{
    /// <summary>
    /// Where the mobile service keeps its temporary files (web.config "TempRootFolderType").
    /// </summary>
    public enum TempRootFolderType
    {
        ProgramData,
        UserProfile,
        Custom
    }
}
