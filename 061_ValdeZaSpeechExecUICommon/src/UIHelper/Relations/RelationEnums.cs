namespace ValdeZa.SpeechExec.UICommon.UIHelper.Relations
{
    /// <summary>
    /// Specifies how watched conditions are combined.
    /// </summary>
    public enum LogicalOperators
    {
        /// <summary>
        /// Any condition must be met.
        /// </summary>
        OR = 0,

        /// <summary>
        /// All conditions must be met.
        /// </summary>
        AND = 1
    }

    /// <summary>
    /// Specifies which change of a control is watched.
    /// </summary>
    public enum WatchType
    {
        /// <summary>
        /// The checked state changed.
        /// </summary>
        CheckedChanged = 0,

        /// <summary>
        /// The enabled state changed.
        /// </summary>
        EnabledChanged = 1
    }
}
