/*
 * Adds lookups on string-valued dictionaries that return null or false instead of throwing when a
 * key is absent.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class DictionaryExtension
    {
        public static string GetValueIfExist<T>(this Dictionary<T, string> dictionary, T key)
        {
            if (!dictionary.ContainsKey(key))
            {
                return null;
            }
            else
            {
                return dictionary[key];
            }
        }

        public static bool GetBoolValueIfExist<T>(this Dictionary<T, string> dictionary, T key)
        {
            var value = GetValueIfExist(dictionary,key);
            bool result = false;
            // Null from a missing key, or unparsable text, fails TryParse and leaves false; "True"
            // in any casing gives true.
            bool.TryParse(value, out result);
            return result;
        }
    }
}
