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

        /// <summary>
        /// SpeechKit correction: writes the corrected dictation's files to the export folder.
        /// </summary>
        SEF = 5,

        /// <summary>
        /// SpeechKit correction: writes the dictation's audio to the export folder.
        /// </summary>
        Audio = 6,
    }   
}
