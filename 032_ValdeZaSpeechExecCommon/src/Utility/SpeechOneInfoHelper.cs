/*
 * Reports whether a text contains "speechone", ignoring case; null, empty or whitespace-only text
 * gives false.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using System;

    public static class SpeechOneInfoHelper
    {
        public static bool IsSpeechOneInString(string infoString)
        {
            if (String.IsNullOrWhiteSpace(infoString))
            {
                return false;
            }

            return infoString.ToLower().Contains("speechone");
        }
    }
}
