namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The editting mode types
    /// </summary>
    public enum EditMode
    {
        /// <summary>Insert text when editting</summary>
        Insert,
        /// <summary>Overwrite text when editting</summary>
        Overwrite,
        /// <summary>Append text when editting</summary>
        Append,
    }
}
