namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    using System;
    using System.IO;
    using ValdeZa.SpeechExec.Common.Utility;

    /// <summary>
    ///  class that contains the information of a directory in the cache
    /// </summary>
    internal class DirectoryCache
    {
        /// <summary>
        /// Keys are lowered full file paths, so a lookup must pass the path in the same lowered
        /// form or it will miss.
        /// </summary>
        private SafeFileInfoDictionary fileCache;
        private DateTime m_lastAccess;
        private string m_path;
        private bool m_checked;
        private bool m_bDelete;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="dirPath"></param>
        public DirectoryCache(string dirPath, string Filter, SimpleFileInfo[] initialFileInfos)
        {
            Trace.LogEnter("DirectoryCache", "DirectoryCache", "{0}, {1}", new object[] { dirPath, Filter });
            m_checked = false;
            m_bDelete = false;

            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            // The directory's last write time is taken as the starting access time; a later
            // RefreshCache overwrites it with the time the owner passes in.
            m_lastAccess = dirInfo.LastWriteTime;
            m_path = dirPath;

            this.fileCache = new SafeFileInfoDictionary(100);

            // With no initial list, the cache is filled from disk using the filter; otherwise only
            // the list entries are used and the disk is not read.
            if (initialFileInfos == null)
            {
                // Initialize cache with existing files
                foreach (FileInfo file in dirInfo.GetFiles(Filter))
                {
                    FileInfoClass fileInfo = new FileInfoClass(file);
                    this.fileCache.AddWithLoweredFilePath(fileInfo.FullName, fileInfo);
                }
            }
            else
            {
                // Initialize from list
                foreach (SimpleFileInfo simpleFileInfo in initialFileInfos)
                {
                    // The initial list may hold files from other folders, so only entries whose
                    // parent directory matches this path are kept.
                    if (DirectoryHelper.dirCompareByPath(Path.GetDirectoryName(simpleFileInfo.FullFileName), dirPath) == true)
                    {
                        FileInfoClass fileInfo = new FileInfoClass(simpleFileInfo.FileName, simpleFileInfo.FullFileName, simpleFileInfo.LastWriteTime);
                        this.fileCache.AddWithLoweredFilePath(fileInfo.FullName, fileInfo);
                    }
                }
            }

        }
        /// <summary>
        /// Property for m_checked
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                m_checked = value;
            }
        }

        /// <summary>
        /// Property for m_bDelete
        /// </summary>
        public bool Delete
        {
            get
            {
                return m_bDelete;
            }
            set
            {
                m_bDelete = value;
            }
        }

        /// <summary>
        /// refreshes the cache with the files passed
        /// </summary>
        /// <param name="files"> array with the files</param>
        /// <param name="lastAccess"> last write time for the directory as set ba the owner</param>
        public void RefreshCache(FileInfo[] files, DateTime lastAccess)
        {
            Trace.LogEnter("DirectoryCache", "RefreshCache", "{0}", new object[] { lastAccess });
            // The refresh replaces the whole cache, so files missing from the new array drop out
            // and Checked marks set by Contains are lost.
            fileCache.Clear();
            m_lastAccess = lastAccess;
            for (int i = 0; i < files.Length; ++i)
            {
                FileInfoClass fileInfo = new FileInfoClass(files[i]);
                fileCache.AddWithLoweredFilePath(fileInfo.FullName, fileInfo);
            }
        }

        /// <summary>
        /// returns the files currently in the cache
        /// </summary>
        /// <returns>array of files</returns>
        public  SafeFileInfoDictionary GetFiles()
        {
            Trace.LogEnter("DirectoryCache", "GetFiles");
            // This returns the live dictionary rather than a copy, so callers see and can change
            // the cache itself.
            return fileCache;
        } 

        /// <summary>
        /// a readonly property for getting the last access time
        /// </summary>
        public DateTime LastAccessTime
        {
            get 
            {
                return  m_lastAccess;
            }
        }
        /// <summary>
        /// a readonly property for getting the full file path for the directory
        /// </summary>
        public string FullPath
        {
            get
            {
                return m_path;
            }
        }

        /// <summary>
        /// checks if the cache conains a specific file
        /// </summary>
        /// <param name="key">file name </param>
        /// <returns>true if the file is in the cache otherwise false</returns>
        public bool Contains(string key)
        {
            Trace.LogEnter("DirectoryCache", "Contains", "{0}", new object[] { key });
            FileInfoClass fileObj = null;

            // A hit marks the entry as checked, so a caller can later tell which cached files were
            // seen in this pass.
            if (this.fileCache.TryGetValue(key, out fileObj) == true)
            {
                fileObj.Checked = true;
                return true;
            }
            return false;
        }
    }
}
