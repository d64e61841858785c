/*
 * Lookup and merge helpers for dictionaries and name-value collections.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class IDictionaryExtension
    {
        public static TValue GetValueCaseInsensitive<TValue>(this IDictionary<string, TValue> dictionary, string key)
        {
            // Scans linearly and ignores case; when no key matches, First throws
            // InvalidOperationException.
            return dictionary.Where(kvp => string.Compare(kvp.Key, key, true) == 0).First().Value;
        }

        public static string GetValueIfExist(this NameValueCollection nameValueColl, string key)
        {
            try
            {
                // A missing key gives null; exceptions, such as a null collection, also give null.
                return nameValueColl[key];
            }
            catch
            {
                return null;
            }
        }

        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> baseDictionary, IDictionary<TKey, TValue> dictionaryToAdd)
        {
            // Each pair goes through Add, so a key already in baseDictionary throws.
            dictionaryToAdd.ForEach(x => baseDictionary.Add(x.Key, x.Value));
        }
    }
}
