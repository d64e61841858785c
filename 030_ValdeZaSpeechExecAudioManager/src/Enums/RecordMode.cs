namespace ValdeZa.SpeechExec.AudioManager.Enums
{
    /// <summary>
    /// Whether recording inserts at the position, overwrites from it, or appends at the end (same
    /// values as the dictation API's record modes).
    /// </summary>
    public enum RecordMode
    {
        Insert = 1,
        Overwrite = 2,
        Append = 3
    }
}
