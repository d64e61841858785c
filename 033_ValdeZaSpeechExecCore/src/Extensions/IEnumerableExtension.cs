using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class IEnumerableExtension
    {
        /// <summary>
        /// Calls the action for every element, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source) action(item);
        }
    }
}
