namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Specifies how source controls are combined.
    /// </summary>
    public enum SourceControlOperator
    {
        /// <summary>
        /// All source controls must match.
        /// </summary>
        AND = 0,

        /// <summary>
        /// Any source control must match.
        /// </summary>
        OR = 1
    }
}
