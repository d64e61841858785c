/*
 * Holds the two-letter codes accepted as an email communication language and checks a given code
 * against that fixed set.
 */
using System.Collections.Generic;

namespace SpeechService.Common.Enums
{
    public static class PreferredEmailCommunicationLanguage
    {
        public const string English = "en";
        public const string German = "de";
        public const string French = "fr";

        #region Methods & Operators

        /// <summary>
        /// Matching is exact and case-sensitive through List.Contains, so "EN", "en-US" or null all
        /// return false.
        /// </summary>
        public static bool IsValidLanguage(string language)
        {
            return _Languages.Contains(language);
        }
        #endregion
        #region Fields

        private static List<string> _Languages = new List<string>()
        {
            English,
            German,
            French
        };
        #endregion
    }
}
