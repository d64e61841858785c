/*
 * Comparison operators a filter item can apply to a value, each with an explicit number running
 * from 0 to 11 in declared order.
 */
namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    /// <summary>
    /// Comparison operator of a filter item.
    /// </summary>
    public enum FilterOperatorEnum
    {
        LESS = 0,
        LESS_OR_EQUALS = 1,
        EQUALS = 2,
        GREATER_OR_EQUALS = 3,
        GREATER = 4,
        NOT_EQUALS = 5,
        LIKE = 6,
        NOT_LIKE = 7,
        CONTAINS = 8,
        STARTS_WITH = 9,
        NOT_CONTAINS = 10,
        NOT_STARTS_WITH = 11
    }
}
