/*
 * Picks and runs the profile matching that decides which Dragon profile belongs to an author.
 * Create chooses the finder type from the installed Dragon product. This finder's
 * GetMatchingDragonProfileNamesForAuthor relies on IsSingleDragonProfileAvailableForAuthor and
 * returns the author's name only when exactly one list entry equals it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    public class DragonProfileFinder : IDragonProfileFinder
    {
        public static IDragonProfileFinder Create()
        {
            Trace.LogEnter("DragonProfileFinder", "Create");

            if (SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU)
            {
                return ObjectFactory.GetInstance<DMPE4DragonProfileFinder>();
            }

            return ObjectFactory.GetInstance<DragonProfileFinder>();
        }

        public bool IsSingleDragonProfileAvailableForAuthor(List<string> dragonProfileList, string author)
        {
            Trace.LogEnter("DragonProfileFinder", "IsSingleDragonProfileAvailableForAuthor");

            // The comparison is exact and case-sensitive. For the list "anna", "Anna", "anna" and
            // the author "anna", the count is 2, so the method returns false and the matching list
            // comes back empty.
            var count = dragonProfileList.Count(x => x == author);
            Trace.LogDebug($"Number of matching profiles found: {count}");

            return count == 1;
        }

        public List<string> GetMatchingDragonProfileNamesForAuthor(List<string> dragonProfileList, string author)
        {
            Trace.LogEnter("DragonProfileFinder", "GetMatchingDragonProfileNamesForAuthor");

            return IsSingleDragonProfileAvailableForAuthor(dragonProfileList, author) ? new List<string> { author } : new List<string>();
        }
    }
}
