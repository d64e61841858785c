namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter
{
    /// <summary>
    /// Summary description for EditType.
    /// </summary>
    public enum EditType
    {
        /// <summary>
        /// Selects the editor used for a filter criterion value.
        /// </summary>
        Text,
        TextWithList,
        CheckedList,
        List,
        Date,
        DateTime,
        Int,
        Double
    }
}
