/*
 * Array and sequence helpers, including an order-independent comparison that counts how often each
 * element occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class ArrayExtension
    {
        /// <summary>
        /// The foreach casts each element to T, so an element of another type throws
        /// InvalidCastException.
        /// </summary>
        public static void ForEach<T>(this Array array, Action<T> action)
        {
            foreach (T item in array) action.Invoke(item);
        }
        
        public static Boolean IsNullOrEmpty(this Array array)
        {
            return array == null || array.Length == 0;
        }

        /// <summary>
        /// Compares the two as multisets: counts each element of first, takes one off per matching
        /// element of second, then requires every count to end at zero. Example: first {a,a,b} and
        /// second {a,b,a} give a:2,b:1, then 0,0, so true; second {a,b} leaves a:1, so false.
        /// </summary>
        public static bool CollectionsEqual<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            var dictionary = new Dictionary<T, Int32>();
            foreach (var s in first)
            {
                if (dictionary.ContainsKey(s)) dictionary[s]++;
                else dictionary[s] = 1;
            }

            var keys = new List<T>(dictionary.Keys);

            foreach (var item in second)
            {
                try
                {
                    // When no key Equals the item, First throws and the catch returns false.
                    var matchingKey = keys.First(x => x.Equals(item));
                    dictionary[matchingKey]--;
                }
                catch
                {
                    return false;
                }
            }

            foreach (Int32 i in dictionary.Values)
            {
                if (i != 0) return false;
            }

            return true;
        }
    }

}
