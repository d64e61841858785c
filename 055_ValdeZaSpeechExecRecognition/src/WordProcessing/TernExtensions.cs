using System.Collections.Generic;
using SubSystems.TE;

namespace ValdeZa.SpeechExec.Recognition.WordProcessing
{
    /// <summary>
    /// Document queries on a TE Edit control that the recognition editors share.
    /// </summary>
    public static class TernExtensions
    {
        /// <summary>
        /// The pictures of the document, by position. The TE Edit stand-in keeps text only, so a document has none.
        /// </summary>
        public static IEnumerable<TernPicture> GetPicturesFromText(this Tern tern)
        {
            return new List<TernPicture>();
        }
    }
}
