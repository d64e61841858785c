namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
    /// <summary>
    /// Additional folder info encapsulated in labelItem Tag for use in FolderList
    /// </summary>
    public enum AdditionalStartupFolderInfo
    {
        /// <summary>
        /// the folder is last used
        /// </summary>
        LastUsedFolder,
        /// <summary>
        /// the folder i accessible
        /// </summary>
        FolderVisible,
        /// <summary>
        /// the folder is not accessible
        /// </summary>
        FolderNotVisible,
    }
}
