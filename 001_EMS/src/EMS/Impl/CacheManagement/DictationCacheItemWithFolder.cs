/*
 * Pairs a cached dictation item with a folder path string.
 */
namespace EMS.Impl.CacheManagement
{
    public class DictationCacheItemWithFolder
    {
        public DictationCacheItem DictationCacheItem { get; set; }
        public string FolderPath { get; set; }
    }
}
