using System.Diagnostics.CodeAnalysis;

namespace ValdeZa.SpeechExec.Core
{
	/// <summary>
	/// This is the wrapper class for any string operations
	/// </summary>
    [ExcludeFromCodeCoverage]
    public class StringManipulator
    {
		/// <summary>
		/// The two arrays are paired by index and must stay the same length; a letter in the first
		/// array is replaced by the letter at the same index in the second.
		/// </summary>
		private static readonly char[] m_arrCharsWithAccent    = "AÁÂAÄAaáâaäaOÓÔOÖŐOoóôoöőoEÉEËeéeëIÍÎIiíîiUÚUÜŰuúuüűyNnÇçČčŘřŠšŽžŰŐűő".ToCharArray();
        private static readonly char[] m_arrCharsWithoutAccent = "AAAAAAaaaaaaOOOOOOOoooooooEEEEeeeeIIIIiiiiUUUUUuuuuuyNnCcCcRrSsZzUOuo".ToCharArray();

		/// <summary>
		/// Removes all the letter accents
		/// </summary>
		/// <param name="str">Original text</param>
		/// <returns>Filtered text</returns>
		public virtual string RemoveAllAccents(string str)
        {
            if (str != null)
            {
                for (int i = 0; i < m_arrCharsWithAccent.Length; i++)
                {
                    // One full-string pass runs per table entry, so the cost is the string length
                    // times the table length.
                    str = str.Replace(m_arrCharsWithAccent[i].ToString(), m_arrCharsWithoutAccent[i].ToString());
                }
            }

            return str;
        }
    }
}
