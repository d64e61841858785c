namespace ValdeZa.SpeechExec.UICommon.Controls.Filtering
{
    /// <summary>
    /// Force options of Filter Manager Control
    /// </summary>
    internal enum FilterOptions
    {
        /// <summary>
        /// Numbering starts at 1, so default(FilterOptions) matches no option.
        /// </summary>
        Create = 1,
        Edit,
        SetAsDefault,
        Delete,
        Copy
    }
}
