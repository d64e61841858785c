namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules
{
    /// <summary>
    /// Values 6 and 7 are unused; keep the existing numbers because they are persisted.
    /// </summary>
    public enum ConditionOperator
    {
        LESS = 0,
        LESS_OR_EQUALS = 1,
        EQUALS = 2,
        GREATER_OR_EQUALS = 3,
        GREATER = 4,
        NOT_EQUALS = 5,
        CONTAINS = 8,
        STARTS_WITH = 9,
        NOT_CONTAINS = 10,
        NOT_STARTS_WITH = 11
    }
}
