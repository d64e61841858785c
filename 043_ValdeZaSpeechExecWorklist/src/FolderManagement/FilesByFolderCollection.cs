using System;
using System.Collections;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;


namespace ValdeZa.SpeechExec.Worklist.FolderManagement
{
	/// <summary>
	/// Holds information about files and their folders.
	/// </summary>
	internal class FilesByFolderCollection :  DictionaryBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		internal FilesByFolderCollection()
			:
			base()
		{
			Trace.LogEnter ("FilesByFolderCollection" , "FilesByFolderCollection");
		}

		/// <summary>
		/// Adds a filespec.
		/// </summary>
		/// <param name="sFileSpec">the file spec</param>
		internal virtual void Add (string sFileSpec)
		{
			Trace.LogEnter ("FilesByFolderCollection" , "Add" , "{0}" , sFileSpec);

			lock (SyncObject)
			{
				// Trimming happens inside the lock, so a whitespace-only path becomes empty and is
				// never added. A null path throws here.
				sFileSpec = sFileSpec.Trim();
				if (sFileSpec != "")
				{
					addToHsh (sFileSpec);
				}
			}
		}

		/// <summary>The values of the underlying hashtable.</summary>
		internal ICollection Values
		{
			get
			{
				return InnerHashtable.Values;
			}
		}

		/// <summary>The keys of the underlying hashtable.</summary>
		internal ICollection Keys
		{
			get
			{
				return InnerHashtable.Keys;
			}
		}

		/// <summary>
		/// Adds a filespec to the underlying hastable.
		/// </summary>
		/// <param name="sFileSpec">the file spec</param>
		private void addToHsh (string sFileSpec)
		{
			Trace.LogEnter ("FilesByFolderCollection" , "addToHsh" , "{0}" , sFileSpec);

			// The path is only parsed, not checked on disk. A bare file name resolves against the
			// current directory, so it is grouped under that folder.
			FileInfo fileInfo = new FileInfo(sFileSpec);

			// Lowercasing the key makes folders that differ only in case share one entry. With the
			// added trailing backslash, for example "C:\Dict\A.wav" gives the key "c:\dict\".
			string folder = fileInfo.DirectoryName.ToLower();
			folder = DirectoryHelper.addMissingBackslash(folder);

			FilesByFolder filesByFolder = getValueFromHsh (folder);

			if (filesByFolder == null)
			{
				filesByFolder = new FilesByFolder(folder);
				// Keys are added only after the lookup misses, so Add on the hashtable never
				// throws for a duplicate key.
				InnerHashtable.Add (folder, filesByFolder);
			}

			filesByFolder.Add(fileInfo.Name);
		}

		/// <summary>
		/// Gets the FilesByFolder stored in the underlying hastable
		/// with a certain key.
		/// </summary>
		/// <param name="sFolderSpec">the folder spec</param>
		/// <returns>the FilesByFolder in the bucket or null</returns>
		private FilesByFolder getValueFromHsh (string sFolderSpec)
		{
			Trace.LogEnter ("FilesByFolderCollection" , "getValueFromHsh" , "{0}" , sFolderSpec);

			FilesByFolder filesByFolder = null;

			if (InnerHashtable.ContainsKey (sFolderSpec))
			{
				filesByFolder = InnerHashtable[sFolderSpec] as FilesByFolder;
			}

			return filesByFolder;
		}

		/// <summary>
		/// Callers that enumerate Keys or Values should lock on this same object so that a
		/// concurrent Add does not change the table while it is being listed.
		/// </summary>
		internal virtual object SyncObject
		{
			get
			{
				return InnerHashtable.SyncRoot;
			}
		}
	}
}
