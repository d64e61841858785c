/*
 * Enums that choose a relative point in time: a fixed offset from now, or Specific with a unit
 * from RelativeSpecificTimeType.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    public enum RelativeDateType
    {
        Specific = 0,
        Today = 1,
        Yesterday = 2,
        WeekAgo = 3,
        MonthAgo = 4
    }

    public enum RelativeSpecificTimeType
    {
        Minutes = 0,
        Hours = 1,
        Days = 2,
        Weeks = 3,
        Months = 4
    }
}
