using System;
using System.Collections.Concurrent;

namespace EMS.Impl.CacheManagement
{
    public class FolderCacheItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FolderCacheItem()
        {
            // A new folder starts ready for display with an empty, thread-safe map, so readers see
            // no null collection unless the setter assigns one.
            FolderAccessibleState = FolderAccessibleState.ReadyForDisplay;
            DictationCacheItems = new ConcurrentDictionary<Guid, DictationCacheItem>();
        }

        #region Properties
        /// <summary>
        /// Gets or sets the folder access state.
        /// </summary>
        public FolderAccessibleState FolderAccessibleState { get; set; }
        /// <summary>
        /// Dictation cache items keyed by dictation id
        /// </summary>
        public ConcurrentDictionary<Guid, DictationCacheItem> DictationCacheItems { get; set; }
        #endregion
    }
}
