/*
 * List helpers: InsertOrAdd inserts at an index or appends when the index is out of range, and the
 * other methods add items and return the same list for chaining.
 */
namespace ValdeZa.SpeechExec.Common.ExtensionMethods
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class IListExtensions
    {
        public static void InsertOrAdd<T>(this IList<T> list, int index, T itemToInsert)
        {
            // A negative index or one at or past Count appends instead of throwing, e.g. index 7
            // on a 3-item list adds at the end.
            if (index < 0 || index >= list.Count)
            {
                list.Add(itemToInsert);
            }
            else
            {
                list.Insert(index, itemToInsert);
            }
        }
		/// <summary>
		/// Non-generic twin of the method above, with the same index rule.
		/// </summary>
		public static void InsertOrAdd(this IList list, int index, object itemToInsert)
		{
			if( index < 0 || index >= list.Count )
				list.Add(itemToInsert);
			else
				list.Insert(index, itemToInsert);
		}	
		public static List<T> AddAndReturnList<T>(this List<T> list, T itemToAdd)
		{
			list.Add(itemToAdd);
			return list;
		}

		public static List<T> AddRangeAndReturnList<T>(this List<T> list, IEnumerable<T> itemsToAdd)
		{
			list.AddRange(itemsToAdd);
			return list;
		}

        public static List<string> AddIfNotExists(this List<string> list, string item)
        {
            // Invariant, case-insensitive comparison, so "A" is not added when "a" is already
            // present.
            if (!list.Contains(item, StringComparer.InvariantCultureIgnoreCase))
                list.Add(item);
            return list;
        }
    }
}
