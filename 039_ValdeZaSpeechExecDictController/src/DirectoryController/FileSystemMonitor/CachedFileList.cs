/*
 * Caches file objects keyed by string on top of SafeDictionary, with a default initial capacity of
 * 200, and logs entry to each constructor through Trace.
 */
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    /// <summary> Thread safe cache of file objects </summary>
    class CachedFileList : SafeDictionary<string, FileObject>
    {
        /// <summary>
        /// Chains to the capacity constructor with 200, so that constructor's trace entry is logged
        /// before this one's.
        /// </summary>
        public CachedFileList()
            : this(200)
        {
            Trace.LogEnter("CachedFileList", "CachedFileList");
        }

        public CachedFileList(int capacity)
            : base(capacity)
        {
            Trace.LogEnter("CachedFileList", "CachedFileList", "{0}", capacity);
        }
    }
}
