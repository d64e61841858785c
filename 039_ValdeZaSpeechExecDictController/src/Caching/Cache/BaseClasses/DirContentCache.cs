namespace ValdeZa.SpeechExec.DictController.Caching.Cache.BaseClasses
{
    /// <summary>
    /// Cache of the dictation information of one folder, keyed by file name; it can be kept in a
    /// file of its own or in the folder's default cache file.
    /// </summary>
    internal abstract class DirContentCache
    {
        /// <summary>Name of the cache file a folder keeps its cache in.</summary>
        internal const string DEFAULT_CACHEFILE_FILENAME = "SpeechExecDictCache.dat";

        internal abstract bool IsEmpty { get; }

        internal abstract bool Dirty { get; }

        internal abstract void Add(string sFileName, FileInfoCacheItem cacheItem);

        internal abstract FileInfoCacheItem Get(string sFileName);

        internal abstract void DeleteFileInfo(string sFileName);

        internal abstract void Save(string sFileName);

        internal abstract void Load(string sFileName);

        internal abstract void LoadDefaultCache(string sDirectory);

        internal abstract void SaveDefaultCache(string sDirectory);

        internal abstract void clearDirty();
    }
}
