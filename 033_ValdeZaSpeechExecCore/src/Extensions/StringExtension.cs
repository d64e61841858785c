namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Makes string safe for use in sql select statements
        /// </summary>
        /// <param name="str">The string to make select safe.</param>
        /// <returns>The select safe string.</returns>
        public static string ToSelectSafeString(this string str)
        {
            if (str == null)
            {
                return null;
            }
            // Quotes are doubled first, then brackets are escaped in two passes: "[" becomes "[["
            // and then "[[]"; for example "a[b" gives "a[[]b". "*" and "%" become bracket-escaped
            // literals.
            return str.Replace("'", "''").Replace("[", "[[").Replace("]", "]]").Replace("[[", "[[]").Replace("]]", "[]]").Replace("*", "[*]").Replace("%", "[%]");
        }
    
        /// <summary>
        /// The first maxLength characters of the text (the whole text when it is shorter; null stays
        /// null).
        /// </summary>
        public static string Truncate(this string str, int maxLength)
        {
            if (str == null || str.Length <= maxLength)
            {
                return str;
            }
            return str.Substring(0, maxLength);
        }
    }
}
