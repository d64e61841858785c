namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Gettin format of check group
    /// </summary>
    public enum CheckGroupStyle
    {
        /// <summary>
        /// The control has radio boxex in its head, bodies of subgroups are expandable
        /// </summary>
        Expandable,
        /// <summary>
        /// The control has radio boxex in its head, bodies of subgroups are expandable and the control place forms in appropriate bodies
        /// </summary>
        ExpandableWithForm,
        /// <summary>
        /// The control has checkboxex in its head, bodies of subgroups are non-expandable and the control place forms in appropriate bodies
        /// </summary>
        NonExpandable
    }
}
