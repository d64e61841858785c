using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DPM
{
    internal static class DpmStringExtensions
    {
        /// <summary>
        /// The text as a recorder can show it (accents removed, characters it can't show dropped); for a file name
        /// prefix, the characters a file name can't hold are dropped too.
        /// </summary>
        public static string getValidStringForDPM(this string text, bool checkForDPMFileNamePrefixString = false)
        {
            string valid = StringHelper.getValidStringForDPM(text, null, true);
            return checkForDPMFileNamePrefixString ? StringHelper.cleanFileNameString(valid, "") : valid;
        }
    }
}
