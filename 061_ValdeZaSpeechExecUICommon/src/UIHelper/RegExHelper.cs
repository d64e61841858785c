using System.IO;
using System.Text.RegularExpressions;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Checks of texts against the forms they must have.
    /// </summary>
    public static class RegExHelper
    {
        /// <summary>
        /// Characters that no path may hold.
        /// </summary>
        private static readonly Regex InvalidPathCharacters = new Regex("[" + Regex.Escape(new string(Path.GetInvalidPathChars()) + "*?\"<>|") + "]");

        /// <summary>
        /// Whether the text is a path: no character a path can't hold, rooted (drive, share or root folder) unless
        /// relative paths are allowed, and for a file, a name after the last separator.
        /// </summary>
        public static bool IsPath(string text, bool isFile, bool allowRelative)
        {
            Trace.LogEnter("RegExHelper", "IsPath", "{0}, {1}, {2}", text, isFile, allowRelative);
            if (string.IsNullOrWhiteSpace(text) || InvalidPathCharacters.IsMatch(text))
                return false;
            if (isFile && (text.EndsWith("\\") || text.EndsWith("/")))
                return false;
            return allowRelative || Path.IsPathRooted(text);
        }
    }
}
