namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Distinct worklist panel types.
    /// </summary>
    internal enum WorklistPanelType
    {
        /// <summary>
        /// Explicit values starting at 0 keep each panel's number stable.
        /// </summary>
        MainGrid = 0,
        FolderTree = 1,
        DevicesTree=2,
        Filter = 3,
        WaitingList = 4,
        SpeechRecognition = 5
    }
}
