/*
 * Merges every array value of a dictionary into one array, dropping duplicates and keeping
 * first-seen order.
 */
namespace ValdeZa.SpeechExec.Common.ExtensionMethods
{
	using System.Collections.Generic;

	public static class Dictionary
	{
		public static V[] GetArrayValues<K, V>(Dictionary<K, V[]> dict)
		{
			Trace.LogEnter("Dictionary", "V>");
			List<V> values = new List<V>();
			foreach (K key in dict.Keys)
			{
				foreach (V value in dict[key])
				{
					// Linear Contains with default equality, so cost grows with the square of the
					// value count.
					if (!values.Contains(value))
						values.Add(value);
				}
			}
			return values.ToArray();
		}
	}
}
