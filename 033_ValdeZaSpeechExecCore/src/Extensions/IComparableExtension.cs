/*
 * Range test for comparable values, inclusive or exclusive at both ends.
 */
using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class IComparableExtension
    {
        public static bool IsInRange<T>(this T self, T min, T max, bool inclusive) where T : IComparable<T>
        {
            // Reversed bounds never match: min 5 and max 1 return false for any self.
            if (Comparer<T>.Default.Compare(min, max) > 0)
                return false;

            // Example: 5 with bounds 1 and 5 is out of range when exclusive and in range when
            // inclusive.
            if (!inclusive)
                return Comparer<T>.Default.Compare(self, min) > 0
                    && Comparer<T>.Default.Compare(self, max) < 0;

            return Comparer<T>.Default.Compare(self, min) >= 0
                && Comparer<T>.Default.Compare(self, max) <= 0;
        }
    }
}
