/*
 * Small list helpers: one maps items to their ToString text, and two compare lists, either in
 * order or ignoring order, using each element's Equals.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using System.Collections.Generic;
    using System.Linq;

    public static class CollectionHelper
    {
        public static List<string> AsStringList<T>(IEnumerable<T> list)
        {
            Trace.LogEnter("CollectionHelper", "AsStringList<T>");
            List<string> converted = new List<string>();
            foreach (var item in list)
            {
                // Calls ToString on each item in enumeration order, so the result has one entry
                // per item.
                converted.Add(item.ToString());
            }
            return converted;
        }

        public static bool AreListsEqual<T>(IList<T> first, IList<T> second)
        {
            Trace.LogEnter("CollectionHelper", "AreListsEqual<T>");
            // Reference check: the same list, or two nulls, counts as equal.
            if (first == second)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            if (first.Count != second.Count)
            {
                return false;
            }

            // Compares position by position, so [1,2] and [2,1] are not equal.
            for (int i = 0; i < first.Count; i++)
            {
                if (!first[i].Equals(second[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool AreListsEquivalent<T>(IList<T> first, IList<T> second)
        {
            Trace.LogEnter("CollectionHelper", "AreListsEqual<T>");
            // Same null and count rules as AreListsEqual.
            if (first == second)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            if (first.Count != second.Count)
            {
                return false;
            }

            // Checks only that each item of first occurs somewhere in second, not how often, so
            // with equal counts [1,1,2] and [1,2,2] are judged equivalent. Cost grows with the
            // product of the two lengths.
            foreach (var itm in first)
            {
                bool found = false;
                foreach (var itm2 in second)
                {
                    if (itm.Equals(itm2))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
