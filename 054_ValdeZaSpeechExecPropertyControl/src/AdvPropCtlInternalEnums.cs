namespace ValdeZa.SpeechExec.PropertyControls
{
    /// <summary>
    /// enum describing the button icon indexes
    /// </summary>
    internal enum enButtonIconIndexes
    {
        /// <summary>
        /// FILE_ICON to DATETIME_ICON take 0 to 6 by position. DIRECTORY_ICON is pinned to 8, so 7
        /// has no member, and inserting a member earlier shifts the implicit values.
        /// </summary>
        FILE_ICON = 0,
        FLOAT_ICON,
        NUMERIC_ICON,
        MULTIPLE_SELECTION_ICON,
        SINGLE_SELECTION_ICON,
        STRING_ICON,
        DATETIME_ICON,
        DIRECTORY_ICON = 8
    }

    /// <summary>
    /// enum describing the different modes available for text editing
    /// </summary>
    internal enum enTextEditModes
    {
        /// <summary>
        /// NO_EDIT_MODE is 0, so it is the value of an unassigned field of this type.
        /// </summary>
        NO_EDIT_MODE = 0,
        STRING_EDIT_MODE,
        FILE_EDIT_MODE,
        FLOAT_EDIT_MODE
    }
}
