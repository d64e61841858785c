/*
 * Maps the dictation audio files under a folder tree to GUIDs and caches, per folder, each file's
 * name, subfolder, state, attachment flag and UTC change time. A folder is read in one pass,
 * either on request or the first time GetCacheItem asks for it. Each read builds a fresh set that
 * replaces the old one, carrying over the IDs of entries with the same file name and subfolder.
 * Uploads register their entry directly under the ID the client sent and evict any other entry for
 * the same file. Lookups over two folders pick by ID; the archive-or-finished lookup prefers the
 * archive.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using EMS.Impl.Controllers;
using EMS.Impl.Exceptions;
using ValdeZa.SpeechExec.DictController;

namespace EMS.Impl.CacheManagement
{
    /// <summary>
    /// The dictations of the users' folders by the ID the mobile clients know them by. An uploaded
    /// dictation keeps the ID it was uploaded with; a dictation found in a folder takes the GUID in
    /// its file name, else one made from its path in the folder.
    /// </summary>
    public class DictationCacheManager
    {
        /// <summary>
        /// Matches 32 hex digits, with each of the four hyphens optional, anywhere in the file
        /// name; only the first match is used.
        /// </summary>
        private static readonly Regex GuidInName = new Regex("[0-9a-fA-F]{8}-?[0-9a-fA-F]{4}-?[0-9a-fA-F]{4}-?[0-9a-fA-F]{4}-?[0-9a-fA-F]{12}");
        /// <summary>
        /// Keys are compared ordinally and case-insensitively, so "C:\Dict" and "c:\dict" share one
        /// entry, but "C:\Dict\" is a separate key.
        /// </summary>
        private readonly ConcurrentDictionary<string, FolderCacheItem> _Folders = new ConcurrentDictionary<string, FolderCacheItem>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The one shared instance; all state lives in _Folders, so every caller sees the same
        /// cache.
        /// </summary>
        public static DictationCacheManager I { get; } = new DictationCacheManager();

        public bool IsCacheExistsForFolder(string folderPath)
        {
            return _Folders.ContainsKey(folderPath);
        }

        /// <summary>
        /// Reads the dictations of the folder and its subfolders into the cache, replacing what the
        /// cache held for the folder; in the background when asked to.
        /// </summary>
        public void StartAddDictationsToCache(bool inBackground, string folderPath)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("DictationCacheManager", "StartAddDictationsToCache", "folderPath: {0}", folderPath);

            if (inBackground)
            {
                // The task is not awaited, so an exception inside it never reaches the caller.
                // Until the task finishes, lookups still see the previous set, or read the folder
                // themselves if it has none.
                System.Threading.Tasks.Task.Run(() => AddDictationsToCache(folderPath));
            }
            else
            {
                AddDictationsToCache(folderPath);
            }
        }

        private void AddDictationsToCache(string folderPath)
        {
            // The new set is filled completely before it is stored, so readers see either the old
            // set or the new one, never a half-read folder. A missing directory stores an empty
            // set, which still marks the folder as read.
            var folder = new FolderCacheItem();
            if (Directory.Exists(folderPath))
            {
                // The previous set only supplies IDs to carry over; entries for files that are no
                // longer found are dropped.
                _Folders.TryGetValue(folderPath, out FolderCacheItem known);
                foreach (IDictationProperty property in DictationController.I.GetDictationPropertiesOfAllFiles(folderPath, new FolderPathReversedComparer(), false))
                {
                    DictationCacheItem item = CreateCacheItem(folderPath, property);
                    // Example: a file uploaded as ID X and found again as Sub\a.dss keeps X
                    // instead of the ID derived from its name; file name and subfolder are matched
                    // case-insensitively.
                    DictationCacheItem uploaded = known?.DictationCacheItems.Values.FirstOrDefault(x =>
                        string.Equals(x.AudioFileName, item.AudioFileName, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Hierarchy, item.Hierarchy, StringComparison.OrdinalIgnoreCase));
                    item.DictationID = uploaded?.DictationID ?? IdFromName(item);
                    // Indexing overwrites, so when two files yield the same ID, only the last one
                    // read is kept.
                    folder.DictationCacheItems[item.DictationID] = item;
                }
            }
            _Folders[folderPath] = folder;
        }

        public void AddOrUpdateDictationCacheItem(Guid dictationId, string folderPath, IDictationProperty dictationProperty)
        {
            ValdeZa.SpeechExec.Trace.LogEnter("DictationCacheManager", "AddOrUpdateDictationCacheItem", "dictationId: {0}, folderPath: {1}", dictationId, folderPath);

            DictationCacheItem item = CreateCacheItem(folderPath, dictationProperty);
            item.DictationID = dictationId;
            // Creates an empty set for a folder not read yet. After that IsCacheExistsForFolder is
            // true, so GetCacheItem won't read this folder from disk until
            // StartAddDictationsToCache runs.
            FolderCacheItem folder = _Folders.GetOrAdd(folderPath, x => new FolderCacheItem());
            // The matches are copied to a list before removal. Entries for the same file name and
            // subfolder under another ID are removed, so one file keeps one ID; this comparison is
            // ordinal and case-sensitive.
            foreach (var other in folder.DictationCacheItems.Where(x => x.Key != dictationId && x.Value.AudioFileName == item.AudioFileName && x.Value.Hierarchy == item.Hierarchy).ToList())
            {
                folder.DictationCacheItems.TryRemove(other.Key, out _);
            }
            folder.DictationCacheItems[dictationId] = item;
        }

        /// <summary>
        /// The cached dictation, or null when the folder has no dictation with this ID. A folder not
        /// read yet is read first.
        /// </summary>
        public DictationCacheItem GetCacheItem(Guid dictationId, string folderPath)
        {
            // The read runs synchronously on the calling thread. For a missing directory it leaves
            // an empty set, so the result is null.
            if (!IsCacheExistsForFolder(folderPath))
            {
                AddDictationsToCache(folderPath);
            }
            FolderCacheItem folder;
            DictationCacheItem item = null;
            if (_Folders.TryGetValue(folderPath, out folder))
            {
                folder.DictationCacheItems.TryGetValue(dictationId, out item);
            }
            return item;
        }

        /// <summary>
        /// The dictations with these IDs found in the two folders; where one is in both, the one
        /// changed last.
        /// </summary>
        public IEnumerable<DictationCacheItem> GetAllCacheItems(Guid[] dictationIds, string archiveFolderPath, string dictationFolderPath)
        {
            // A null ID array yields nothing. Because this is an iterator, folders are read only
            // as the result is enumerated, and a duplicate ID yields its item twice.
            foreach (Guid id in dictationIds ?? new Guid[0])
            {
                // An item without a change time sorts as oldest. On equal times the archive item
                // wins, because OrderByDescending is stable.
                DictationCacheItem item = new[] { GetCacheItem(id, archiveFolderPath), GetCacheItem(id, dictationFolderPath) }
                    .Where(x => x != null)
                    .OrderByDescending(x => x.LastChangedDateTimeUtc ?? DateTime.MinValue)
                    .FirstOrDefault();
                if (item != null)
                {
                    yield return item;
                }
            }
        }

        public DictationCacheItemWithFolder GetCacheItemFromArchiveOrFinishedFolder(Guid dictationId, string archiveFolderPath, string finishedFolderPath)
        {
            // The archive is checked first, so an ID found in both folders resolves to the archive
            // copy regardless of change time.
            foreach (string folderPath in new[] { archiveFolderPath, finishedFolderPath })
            {
                DictationCacheItem item = GetCacheItem(dictationId, folderPath);
                if (item != null)
                {
                    return new DictationCacheItemWithFolder { DictationCacheItem = item, FolderPath = folderPath };
                }
            }
            throw new DictationFileNotFoundException();
        }

        private static DictationCacheItem CreateCacheItem(string folderPath, IDictationProperty property)
        {
            string audioPath = property.DictationFileName;
            // The trailing separator is cut so the length arithmetic below works for both
            // "C:\Dict" and "C:\Dict\".
            string folder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar);
            string directory = Path.GetDirectoryName(Path.GetFullPath(audioPath));
            // Hierarchy is the file's directory relative to the folder. Example: folder "C:\Dict"
            // and file "C:\Dict\Sub\A\x.dss" give directory "C:\Dict\Sub\A"; the substring starts
            // after the separator at index 7, giving "Sub\A". A file directly in the folder gets
            // "". ToUniversalTime treats an Unspecified kind as local time.
            return new DictationCacheItem
            {
                AudioFileName = Path.GetFileName(audioPath),
                Hierarchy = directory.Length > folder.Length ? directory.Substring(folder.Length + 1) : "",
                State = property.State,
                HasAttachment = !string.IsNullOrEmpty(property.MainDocumentFileName),
                LastChangedDateTimeUtc = property.LastModificationDateTime.ToUniversalTime()
            };
        }

        private static Guid IdFromName(DictationCacheItem item)
        {
            // A GUID in the name is used as is, so the ID does not change when the file moves to
            // another subfolder.
            Match match = GuidInName.Match(item.AudioFileName);
            if (match.Success)
            {
                return Guid.Parse(match.Value);
            }
            // Otherwise the ID is the 16-byte MD5 hash of the lower-cased relative path in UTF-8.
            // For Hierarchy "Sub" and name "X.dss" the hashed text is "sub\x.dss", so the same
            // file gets the same ID in every read and process.
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Path.Combine(item.Hierarchy, item.AudioFileName).ToLowerInvariant())));
            }
        }
    }
}
