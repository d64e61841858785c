using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.UICommon.Controls.Scheduling
{
  /// <summary>
  /// Helper class for determining the next execution time of a given schedule.
  /// </summary>
  public class ScheduleHelper
  {
    #region Private (class) members
    /// <summary>
    /// Monday-first order defines week boundaries and day indexes throughout; reordering changes
    /// every result.
    /// </summary>
    private static List<DayOfWeek> OrderedDaysOfWeek = new List<DayOfWeek>()
    {
        DayOfWeek.Monday,
        DayOfWeek.Tuesday,
        DayOfWeek.Wednesday,
        DayOfWeek.Thursday,
        DayOfWeek.Friday,
        DayOfWeek.Saturday,
        DayOfWeek.Sunday
    };
    #endregion


    #region Public (class) methods
    /// <summary>
    /// Calculates the next execution time of a given schedule
    /// based upon its creation time, the time of the last execution,
    /// the current time, the selected days, the execution time and
    /// the weekly recurrence.
    /// </summary>
    /// <param name="scheduleCreationDateTime">The schedule creation time.</param>
    /// <param name="lastExecutionDateTime">The time of the last exection (DateTime.MinValue if none).</param>
    /// <param name="currentDateTime">The current time.</param>
    /// <param name="selectedDays">The selected days on which an execution will occur.</param>
    /// <param name="startTime">The execution time.</param>
    /// <param name="recurrence">The weekly recurrence of execution.</param>
    /// <returns>The next execution time of the given schedule or DateTime.MinValue if no execution will occur.</returns>
    public static DateTime GetNextExecutionDateTime(DateTime scheduleCreationDateTime, 
      DateTime lastExecutionDateTime, DateTime currentDateTime, DayOfWeek[] selectedDays, DateTime startTime, int recurrence)
    {
      Trace.LogEnter("ScheduleHelper", "GetNextExecutionDateTime");

      // No valid selected days or a weekly recurrence of 0 means no execution will occur; return DateTime.MinValue.
      if (selectedDays == null 
        || selectedDays.Length == 0
        || recurrence <= 0)
      {
        return DateTime.MinValue;
      }

      // The creation or last execution date-time will act as the "anchor" or "root" for schedule calculations,
      // since from that point in time the start of the first schedule week determines if e.g. even or odd
      // weeks are schedule weeks and which weeks are the ones to come.
      // Note that for this anchor date-time, the time is irrelevant: its date will determine the week dates.
      DateTime creationOrLastExecDateTime;
      // A last execution is used only if it is set and strictly before now; otherwise the creation
      // time anchors the pattern.
      if (lastExecutionDateTime > DateTime.MinValue 
        && lastExecutionDateTime < currentDateTime)
      {
        // The last execution date-time must be in the past, otherwise it will not be selected.
        creationOrLastExecDateTime = lastExecutionDateTime;
      }
      else
      {
        creationOrLastExecDateTime = scheduleCreationDateTime;
      }
      // However, it may not lie in the future!
      if (creationOrLastExecDateTime > currentDateTime)
      {
        // A future creation time is clamped to now, so the current week becomes the first schedule
        // week.
        creationOrLastExecDateTime = currentDateTime;
      }

      DateTime nextExecutionDateTime = DateTime.MinValue;

      // The current date belongs to a schedule week; there may be a next execution date within this week
      if (IsCurrentWeekScheduleWeek(creationOrLastExecDateTime, currentDateTime, recurrence))
      {
        nextExecutionDateTime = GetNextRelevantDateOfCurrentWeek(currentDateTime, selectedDays, startTime);
      }

      // No next execution date was found in the current week either because the current week is not
      // a schedule week or because there are no executions left to be run in the rest of the current week:
      // In either case we should find the date of the first selected day of a first week on which a next
      // execution time is to come.
      if (nextExecutionDateTime > DateTime.MinValue)
      {
        // Only the date of the found day is kept; the configured start time replaces its time of
        // day.
        return nextExecutionDateTime.Date.Add(startTime.TimeOfDay);
      }

      // Reached when the current week is not a schedule week or has no remaining run; picks the
      // earliest selected day of a later schedule week.
      nextExecutionDateTime = GetDateOfFirstSelectedDayOfWeek(
        GetArbitraryDateFromNextExecutionWeek(creationOrLastExecDateTime, currentDateTime, recurrence), selectedDays);

      return nextExecutionDateTime.Date.Add(startTime.TimeOfDay);
    }

    /// <summary>
    /// Gets the arbitrary date of a week on which at least one schedule is to run. This date must be
    /// at least one week ahead of the current date, because the current week is never the schedule
    /// week to run the next scheduled execution.
    /// </summary>
    /// <param name="creationOrLastExecDateTime">The creation or last execution time. Because this root
    /// time defines the scheduling pattern, this date-time must have been in the past.</param>
    /// <param name="currentDateTime">The current time.</param>
    /// <param name="recurrence">The schedule weekly recurrence.</param>
    /// <returns>The arbitrary date of a schedule week.</returns>
    private static DateTime GetArbitraryDateFromNextExecutionWeek(DateTime creationOrLastExecDateTime,
      DateTime currentDateTime, int recurrence)
    {
      Trace.LogEnter("ScheduleHelper", "GetArbitraryDateFromNextExecutionWeek");

      // Whole Monday-based weeks between the two dates, so the time of day never affects the
      // count.
      int differenceInWeeks = GetDifferenceInWeeks(currentDateTime, creationOrLastExecDateTime);

      // Divide the weeks difference by the (weekly) recurrence.
      int quotient = differenceInWeeks / recurrence;
      // Rounds up to the next multiple of recurrence. Example: diff 3, recurrence 2 gives quotient
      // 2, i.e. 4 weeks after the anchor.
      if (differenceInWeeks % recurrence != 0)
      {
        // if a remainder remains after division: increment quotient
        quotient++;
      }

      // Though the difference in weeks and the schedule recurrence can be divided without a remainder
      // (differenceInWeeks % recurrence == 0), the number of weeks is a *difference* of the weeks:
      // differenceInWeeks == recurrence * quotient doesn't mean that the current week is a schedule week
      // (which it can't because there's a difference of weeks) but that we have "hit" the first schedule
      // week *ahead* of the start of next schedule week after the current one: because of the difference
      // in weeks, this "hit" can only be behind in time.
      // Example of difference without remainder: recurrence == 2; diff == 4 -> the start of the current
      // work-week is already a schedule week. So a new arbitrary date of a next schedule week may never
      // be the current work-week, so increment quotient.
      if (recurrence * quotient == differenceInWeeks)
      {
        // An exact multiple lands on the current week, which is already handled, so skip to the
        // following schedule week. Example: diff 4, recurrence 2 gives quotient 3, i.e. 6 weeks.
        quotient++;
      }

      // Result can be any weekday of the target week; callers only use the week it falls in.
      return creationOrLastExecDateTime.Date.AddDays((double)recurrence * quotient * OrderedDaysOfWeek.Count);
    }

    /// <summary>
    /// Returns the date of the first selected day of week of the week of the given date.
    /// </summary>
    /// <param name="date">The date denoting the week to find the first selected day of week of.</param>
    /// <param name="selectedDays">All selected days of week.</param>
    /// <returns>The first selected day of week of the given week.</returns>
    private static DateTime GetDateOfFirstSelectedDayOfWeek(DateTime date, DayOfWeek[] selectedDays)
    {
      Trace.LogEnter("ScheduleHelper", "GetDateOfFirstSelectedDayOfWeek");

      // Negative when the first selected day precedes the given date's weekday, moving back within
      // the same Monday-based week.
      int diff = GetIndexOfWeekDay(GetFirstSelectedDayOfWeek(selectedDays)) - GetIndexOfWeekDay(date.DayOfWeek);

      return date.Date.AddDays(diff);
    }

    /// <summary>
    /// Returns the next relevant date of the current schedule week.
    /// </summary>
    /// <param name="currentDateTime">The current date and time that should occur in the schedule week.</param>
    /// <param name="selectedDays">The selected days in the schedule.</param>
    /// <param name="startTime">The execution time in the schedule.</param>
    /// <returns>The next relevant date and time in the schedule week. DateTime.MinValue if nothing is to be
    /// run in the current week.</returns>
    private static DateTime GetNextRelevantDateOfCurrentWeek(DateTime currentDateTime, DayOfWeek[] selectedDays,
      DateTime startTime)
    {
      Trace.LogEnter("ScheduleHelper", "GetNextRelevantDate");

      // Today counts only while the start time is still ahead; at or after it, today is done.
      if (currentDateTime.TimeOfDay < startTime.TimeOfDay)
      {
        foreach (DayOfWeek day in selectedDays)
        {
          if (day == currentDateTime.DayOfWeek)
          {
            // Returns the current moment; the caller replaces the time with the start time.
            return currentDateTime;
          }
        }
      }

      List<DayOfWeek> otherSelectedDays = new List<DayOfWeek>(selectedDays);
      // Remove drops only the first occurrence, so a duplicated current day stays, but the
      // greater-than-current check below still excludes it.
      otherSelectedDays.Remove(currentDateTime.DayOfWeek);

      int currentIndex = GetIndexOfWeekDay(currentDateTime.DayOfWeek);

      int newIndex = -1;
      if (otherSelectedDays.Count > 0)
      {
        foreach (DayOfWeek candidateDay in OrderedDaysOfWeek)
        {
          if (otherSelectedDays.Contains(candidateDay))
          {
            int candidateIndex = GetIndexOfWeekDay(candidateDay);
            if (candidateIndex > currentIndex)
            {
              // Keeps the closest later day; days earlier in the week are never chosen, since that
              // belongs to the next week.
              if (newIndex == -1 || candidateIndex - currentIndex < newIndex - currentIndex)
              {
                newIndex = candidateIndex;
              }
            }
          }
        }
      }

      // No next day of week was found in this week; no next execution will occur within this week.
      if (newIndex < 0)
      {
        // Also returned when today is the last selected day or Sunday, as nothing later exists in
        // a Monday-first week.
        return DateTime.MinValue;
      }

      return currentDateTime.Date.AddDays(newIndex - currentIndex);
    }


    /// <summary>
    /// Returns whether the week of the given date is to be considered a
    /// schedule week. Date and time denote a moment after the anchor date was in
    /// the past so a schedule week is always greater than the week on which the
    /// anchor date occurred.
    /// </summary>
    /// <param name="creationOrLastExecDateTime">Anchor time that should be in the past so the week in the schedule recurrence can be determined.</param>
    /// <param name="currentDateTime">Date that may denote a schedule week.</param>
    /// <param name="recurrence">The schedule weekly recurrence.</param>
    /// <returns>True if the week of the given date (currentDateTime) is a schedule week.</returns>
    private static bool IsCurrentWeekScheduleWeek(DateTime creationOrLastExecDateTime, DateTime currentDateTime, 
      int recurrence)
    {
      Trace.LogEnter("ScheduleHelper", "IsCurrentWeekScheduleWeek");

      // True when the anchor's week is this week or a whole multiple of recurrence weeks away.
      // Example: recurrence 2 and anchor two weeks back gives true.
      return GetDifferenceInWeeks(creationOrLastExecDateTime, currentDateTime) % recurrence == 0;
    }

    /// <summary>
    /// Calculates the difference in weeks between two dates.
    /// </summary>
    /// <returns>The difference between the two dates.</returns>
    private static int GetDifferenceInWeeks(DateTime dt1, DateTime dt2)
    {
      Trace.LogEnter("ScheduleHelper", "GetDifferenceInWeeks");

      DateTime week1Start = GetDateTimeOfFirstWeekDay(dt1);
      DateTime week2Start = GetDateTimeOfFirstWeekDay(dt2);

      // Both starts are Mondays, so the day count is an exact multiple of 7; Math.Abs makes
      // argument order irrelevant.
      return Math.Abs((week1Start.Date - week2Start.Date).Days) / OrderedDaysOfWeek.Count;
    }

    /// <summary>
    /// Returns the date of the first day of the week of the given day.
    /// </summary>
    /// <returns>The date of the first day of the week of the given day.</returns>
    private static DateTime GetDateTimeOfFirstWeekDay(DateTime dt)
    {
      Trace.LogEnter("ScheduleHelper", "GetDateTimeOfFirstWeekDay");

      // Sunday has index 6, so it moves back six days to the Monday before it.
      int diff = GetIndexOfWeekDay(DayOfWeek.Monday) - GetIndexOfWeekDay(dt.DayOfWeek);

      return dt.Date.AddDays(diff);
    }

    /// <summary>
    /// Returns the index into the ordered days of week given a DayOfWeek.
    /// </summary>
    /// <param name="dayOfWeek">The day of week to find the index of.</param>
    /// <returns>The index as above if found; -1 otherwise.</returns>
    private static int GetIndexOfWeekDay(DayOfWeek dayOfWeek)
    {
      Trace.LogEnter("ScheduleHelper", "GetIndexOfWeekDay");

      // Every DayOfWeek value is in the list, so -1 cannot occur for defined values.
      return OrderedDaysOfWeek.IndexOf(dayOfWeek);
    }

    /// <summary>
    /// Returns the day of week that comes first in the ordered days.
    /// </summary>
    /// <param name="selectedDays">The selected days to choose from.</param>
    /// <returns>The day of week that comes first in the week (e.g.
    /// returns Monday if DayOfWeek.Thursday and DayOfWeek.Monday are
    /// passed).</returns>
    private static DayOfWeek GetFirstSelectedDayOfWeek(DayOfWeek[] selectedDays)
    {
      Trace.LogEnter("ScheduleHelper", "GetFirstSelectedDayOfWeek");

      // Starts past the last index; with an empty array this stays 7 and the indexer throws, so
      // callers must pass at least one day.
      int index = OrderedDaysOfWeek.Count;

      foreach (DayOfWeek selectedDay in selectedDays)
      {
        int selectedDayIndex = GetIndexOfWeekDay(selectedDay);
        if (selectedDayIndex < index)
        {
          index = selectedDayIndex;
        }
      }

      return OrderedDaysOfWeek[index];
    } 
    #endregion
  }
}
