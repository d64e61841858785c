namespace ValdeZa.SpeechExec.Recognition.WordProcessing
{
    /// <summary>
    /// Markers that show where the recognized text begins in a template: one is a bookmark name,
    /// the other is literal header text.
    /// </summary>
    public static class TemplateConstants
    {
        // bookmark name to set start of recognized text.
        public const string BM_START_POSITION_BOOKMARK_NAME = "BM_START_POSITION";

        // header text to set start of recognized text.
        public const string TEXTUAL_START_POSITION = "[RECOGNITION_STARTS_HERE]";
    }
}
