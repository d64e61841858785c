namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    /// <summary>
    /// Logical operator combining the items of a filter.
    /// </summary>
    public enum FilterLogicalOperatorEnum
    {
        /// <summary>
        /// AND is 0, so it is the value of an unset field.
        /// </summary>
        AND = 0,
        OR = 1
    }
}
