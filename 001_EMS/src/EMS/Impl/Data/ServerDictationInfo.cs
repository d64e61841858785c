/*
 * Pairs a cached dictation item with the server's files and their hashes.
 */
using SpExec.WebDrive.WebRole.Service;
using EMS.Impl.CacheManagement;

namespace EMS.Impl.Data
{
    public class ServerDictationInfo
    {
        public DictationCacheItem CacheItem { get; set; }

        public WebDriveFileInfoWithHash[] Files { get; set; }
    }
}
