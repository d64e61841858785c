namespace ValdeZa.SpeechExec.Recognition.WordProcessing
{
    /// <summary>
    /// A position in an RTF document: line and column.
    /// </summary>
    public struct RTFPosition
    {
        public int Line { get; set; }

        public int Col { get; set; }
    }
}
