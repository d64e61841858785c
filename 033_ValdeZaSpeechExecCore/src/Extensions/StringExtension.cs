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
    }
}
