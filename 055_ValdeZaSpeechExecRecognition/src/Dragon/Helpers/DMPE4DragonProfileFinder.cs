using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdeZa.SpeechExec.Recognition.Dragon.Helpers
{
    /// <summary>
    /// Finds an author's profiles on Dragon Medical Practice Edition 4 (EU), whose profile names do not keep the
    /// case of the author property: names are compared without case.
    /// </summary>
    public class DMPE4DragonProfileFinder : IDragonProfileFinder
    {
        public List<string> GetMatchingDragonProfileNamesForAuthor(List<string> dragonProfileList, string author)
        {
            Trace.LogEnter("DMPE4DragonProfileFinder", "GetMatchingDragonProfileNamesForAuthor");
            return dragonProfileList.Where(x => string.Equals(x, author, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        public bool IsSingleDragonProfileAvailableForAuthor(List<string> dragonProfileList, string author)
        {
            Trace.LogEnter("DMPE4DragonProfileFinder", "IsSingleDragonProfileAvailableForAuthor");
            return GetMatchingDragonProfileNamesForAuthor(dragonProfileList, author).Count == 1;
        }
    }
}
