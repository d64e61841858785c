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
        NOT_STARTS_WITH = 11,
        // The criteria editor's operators, numbered as FilterOperatorEnum numbers them (the client casts
        // one into the other). SPECIAL is a new condition's operator until one is chosen; no type accepts it.
        ENDS_WITH = 15,
        SPECIAL = 16,
        EQUALS_IGNORE_CASE = 17
    }
}
