/*
 * Caches the subdirectory listing of each parent folder and reuses it while the folder's UTC
 * last-write time still equals the time stored with the listing. getDirectories checks that the
 * folder exists, then under one lock looks up the entry, drops it if the time changed, and calls
 * addNewEntry to list the subfolders and store a fresh DirNameCacheItem. Exceptions from lookup or
 * listing are caught and end in a fresh listing or a null result.
 */
namespace ValdeZa.SpeechExec.Common.DirNameCaching
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using ValdeZa.SpeechExec.Common.Interfaces;
	using ValdeZa.SpeechExec.Common.Resources;
	using ValdeZa.SpeechExec.Common.Utility;

	#region Documentation Header
	/// <summary>
	/// Caching SubFolders of Directories
	/// </summary>
	#endregion

	[ComVisibleAttribute(false)]
	internal class DirNameCache
	{
		/// <summary>
		/// Keyed by the path string exactly as passed, with the default case-sensitive comparer, so
		/// two spellings of one folder get separate entries; 200 is only the initial capacity.
		/// </summary>
		private Dictionary<string, DirNameCacheItem> m_dict = new Dictionary<string,DirNameCacheItem>(200);
		/// <summary>
		/// Guards m_dict; addNewEntry takes it again while getDirectories holds it, which works
		/// because a C# lock is reentrant on the same thread.
		/// </summary>
		private object _lockObject = new Object();

		internal DirNameCache()
		{
			Trace.LogEnter("DirNameCache", "DirNameCache");
		}


		#region Get

		internal string[] getDirectories(string sParentDirectory)
		{
			Trace.LogEnter("DirNameCache", "getDirectories", "{0}", sParentDirectory);
			bool bDirExists = Directory.Exists(sParentDirectory);
			// A missing folder returns null without touching the cache.
			if (bDirExists == false)
				return null;

			lock (_lockObject)
			{
				DirNameCacheItem item = null;
				try
				{
					if (m_dict.ContainsKey(sParentDirectory) == true)
					{
						item = m_dict[sParentDirectory];
						if (item != null && bDirExists == true)
						{
							// check if cashed value is still valid
							if (item.LastModifiedDate != getDirTime(sParentDirectory))
							{
								// Removing the outdated entry makes the code below list the folder
								// again and store the new listing.
								m_dict.Remove(sParentDirectory);
								item = null;
							}
						}
					}
				}
				catch
				{
					// Any exception in lookup or time reading is treated as a cache miss.
					item = null;
				}

				if (item == null && bDirExists == true)
				{
					item = addNewEntry(sParentDirectory);
				}

				return item == null ? null : item.SubDirs;
			}
		}

		private DateTime getDirTime(string sParentDirectory)
		{
			Trace.LogEnter("DirNameCache", "getDirTime", "{0}", sParentDirectory);
			return Directory.GetLastWriteTimeUtc(sParentDirectory);
		}

		private DirNameCacheItem addNewEntry(string sParentDirectory)
		{
			Trace.LogEnter("DirNameCache", "addNewEntry", "{0}", sParentDirectory);
			string[] arrSubDirs = null;
			DirNameCacheItem item = null;
			try
			{
				arrSubDirs = Directory.GetDirectories(sParentDirectory);
			}
			catch
			{
			}
			// Stays null when GetDirectories threw, so nothing is cached and null is returned.
			if (arrSubDirs != null)
			{
				try
				{
					item = new DirNameCacheItem(getDirTime(sParentDirectory), arrSubDirs);
					lock (_lockObject)
					{
						m_dict[sParentDirectory] = item;
					}
				}
				catch
				{
				}
			}
			return item;
		}

		#endregion

	}
}
