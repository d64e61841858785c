namespace ValdeZa.SpeechExec.UICommon.Enums
{
    /// <summary>
    /// Data types of grid columns.
    /// </summary>
    public enum enGridColumnDataTypes
    {
        /// <summary>
        /// Values are not in declaration order and 3 and 5 are unused. Go by value, not position.
        /// </summary>
        STRING = 9,
        INTEGER = 7,
        FLOAT = 6,
        DATETIME = 1,
        DATE = 2,
        BOOLEAN = 0,
        ENUM = 4,
        MULTIENUM = 8
    }
}
