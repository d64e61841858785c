namespace ValdeZa.SpeechExec.PropertyControls
{
    /// <summary>
    /// enum describing the style gallery that is loaded
    /// </summary>
    public enum AdvPropCtlViewStyleEnum
    {
        /// <summary>
        /// Values follow declaration order, so NoTabs is 0 and is the default for an unassigned
        /// field.
        /// </summary>
        NoTabs,
        SimpleTabs,
        StandardAndAdvancedTabs
    }

    /// <summary>
    /// enum describing the selected tab if the control is in tab mode
    /// </summary>
    public enum AdvPropCtlSelectedTabEnum
    {
        Standard,
        Advanced
    }
}
