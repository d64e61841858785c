namespace ValdeZa.SpeechExec.UICommon.Controls.DomainCombo
{
    /// <summary>
    /// This enumeration defines a postfix associated with a DomainComboItem combo,
    /// where the DomainComboItem is defined by its time value.
    /// </summary>
    public enum DomainComboItemPostfixType
    {
        /// <summary>
        /// Singular and plural units are separate members; NEVER is 0, the default value.
        /// </summary>
        NEVER, SECOND, SECONDS, MINUTE, MINUTES, HOUR, HOURS
    };
}
