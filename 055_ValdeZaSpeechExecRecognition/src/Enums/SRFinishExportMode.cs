namespace ValdeZa.SpeechExec.Recognition.Enums
{ 
    /// <summary>
    /// The numeric values are fixed, so stored settings keep their meaning.
    /// </summary>
    public enum SRFinishExportMode
    {
        DisplayDialog = 0,

        ExportToClipboard = 1,       

        ExportToRtf = 2,

        ExportToDoc = 3,

        DoNotExport = 4,
    }   
}
