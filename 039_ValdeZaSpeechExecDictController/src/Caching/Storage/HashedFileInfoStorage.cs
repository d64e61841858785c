using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.DictController.Caching.Cache;

namespace ValdeZa.SpeechExec.DictController.Caching.Storage
{
    /// <summary>
    /// The cache items of one folder by storage key; this is what a cache file holds.
    /// Files of version 1 had another item layout and are not read back.
    /// </summary>
    [Serializable]
    internal class HashedFileInfoStorage
    {
        private const int CURRENT_FILE_VERSION = 2;

        private readonly Dictionary<string, FileInfoCacheItem> m_items = new Dictionary<string, FileInfoCacheItem>();

        private readonly int m_iFileVersion = CURRENT_FILE_VERSION;

        internal int FileVersion
        {
            get { return m_iFileVersion; }
        }

        internal bool IsEmpty
        {
            get { lock (m_items) return m_items.Count == 0; }
        }

        internal void Add(string sKey, FileInfoCacheItem item)
        {
            lock (m_items) m_items[sKey] = item;
        }

        internal FileInfoCacheItem Get(string sKey)
        {
            FileInfoCacheItem item;
            lock (m_items) return m_items.TryGetValue(sKey, out item) ? item : null;
        }

        internal void DeleteFileInfo(string sKey)
        {
            lock (m_items) m_items.Remove(sKey);
        }

        internal void Clear()
        {
            lock (m_items) m_items.Clear();
        }
    }
}
