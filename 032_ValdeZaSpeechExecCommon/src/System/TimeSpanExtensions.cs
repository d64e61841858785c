namespace System
{
    using ValdeZa.SpeechExec.Common.Resources;
    using System;

    /// <summary>
    /// TimeSpan Extensions
    /// </summary>
    public static class TimeSpanExtensions
    {
        /// <summary>
        /// Converts a Timespan to string
        /// </summary>
        /// <param name="time"></param>
        /// <param name="daySeparator"></param>
        /// <param name="alwaysShowTime"></param>
        /// <param name="showDayText"></param>
        /// <returns></returns>
        public static string ToStringFormatted(this TimeSpan time, string daySeparator = ".", bool alwaysShowTime = true, bool showDayText = false)
        {
            // Outside day-text mode the position is just the separator. Otherwise only more than
            // one day takes the plural text, so exactly one day reads " day ".
            string position = !showDayText ? daySeparator : time.Days > 1 ? " " + CommonStrings.DAYS + " " : " " + CommonStrings.DAY + " ";

            if (time.Ticks == 0)
            {
                if (!alwaysShowTime)
                {
                    return !showDayText ? "0" : "0 " + CommonStrings.DAY;
                }

                return "00:00:00";
            }

            if (time.Days > 0)
            {
                // Special handling of day number so the output is more readable.  An example time span would output as 7.00:00:00 instead of 7:00:00:00
                if (time == new TimeSpan(time.Days, 0, 0, 0))
                {
                    if (!alwaysShowTime)
                    {
                        // Trims the separator and then spaces, so 7 days gives "7" or "7 days",
                        // with no trailing "." or space.
                        return time.Days + position.TrimEnd(daySeparator.ToCharArray()).TrimEnd(' ');
                    }

                    return time.Days + position + "00:00:00";
                }
                else
                {
                    // Example: 1 day, 2 h, 3 min, 4 s with the defaults gives "1.02:03:04".
                    return string.Format("{0}{1}{2:00}:{3:00}:{4:00}", time.Days, position, time.Hours, time.Minutes, time.Seconds);
                }
            }
            else
            {
                // Spans under one day have no day part, e.g. 1 h 2 min 3 s gives "01:02:03".
                return string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
            }
        }
    }
}
