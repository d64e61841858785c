/*
 * Guard extensions that throw on an invalid argument and otherwise return it unchanged, so a check
 * can wrap a value inline, e.g. _count = count.RequireNonZero("count").
 */
using System;

namespace ValdeZa.SpeechExec.Core.Extensions.Preconditions
{
    public static class Precondition
    {
        public static int RequireNonZero(this int argument, string paramName = null, string message = null)
        {
            if (argument == 0)
                throw new ArgumentOutOfRangeException(paramName, message);

            return argument;
        }

        public static uint RequireNonZero(this uint argument, string paramName = null, string message = null)
        {
            if (argument == 0)
                throw new ArgumentOutOfRangeException(paramName, message);

            return argument;
        }

        /// <summary>
        /// For a non-nullable value type the null test never holds, so the check always passes; a
        /// null Nullable throws.
        /// </summary>
        public static T RequireNotNull<T>(this T argument, string paramName = null, string message = null)
        {
            if (argument == null)
                throw new ArgumentNullException(paramName, message);

            return argument;
        }

        public static DateTime RequireUtc(this DateTime argument, string paramName = null, string message = null)
        {
            // Both Local and Unspecified kinds fail.
            if (argument.Kind != DateTimeKind.Utc)
                throw new ArgumentException(paramName, message);

            return argument;
        }

        public static DateTime RequireNonEmpty(this DateTime argument, string paramName = null, string message = null)
        {
            // DateTime equality compares ticks only, so a zero-tick value fails whatever its Kind.
            if (argument == default(DateTime))
                throw new ArgumentException(paramName, message);

            return argument;
        }

        public static DateTime? RequireEmpty(this DateTime? argument, string paramName = null, string message = null)
        {
            // Only null passes; any date throws.
            if (argument != null)
                throw new ArgumentException(paramName, message);

            return argument;
        }
    }
}
