namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// What is exported when a SpeechKit online recording is finished
    /// (SR_SpeechKit_OnlineRecognitionFinishExportAction; the default 0 exports nothing).
    /// The two export modes write files to the export folder.
    /// </summary>
    public enum SpeechKitFinishExportMode
    {
        DoNotExport = 0,
        ExportPerBookmark = 1,
        ExportWholeRecording = 2
    }
}
