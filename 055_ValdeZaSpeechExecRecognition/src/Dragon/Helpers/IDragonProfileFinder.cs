/*
 * Declares author-based filtering of a given list of Dragon profile names: the matching names, or
 * whether a single one is available.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    public interface IDragonProfileFinder
    {
        List<string> GetMatchingDragonProfileNamesForAuthor(List<string> dragonProfileList, string author);

        bool IsSingleDragonProfileAvailableForAuthor(List<string> dragonProfileList, string author);
    }
}
