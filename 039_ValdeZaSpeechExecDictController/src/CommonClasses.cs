using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Хранилище FileInfo (позволяет получить инфо из FileInfo без проблемы под Вистой с копированием файла при закрытии).
    /// </summary>
    [ComVisible(false)]
    public class FileInfoHashtable
    {
        /// <summary>
        /// Главный данный.
        /// </summary>        
        private SortedDictionary<string, SimpleFileInfo> m_hsh;

        /// <summary>
        /// Конструктор
        /// </summary>        
        public FileInfoHashtable()
        {
            Trace.LogEnter("FileInfoHashtable","FileInfoHashtable");

            // hardcoded !!!!!!!!!!!!!!! first parameter for all directories
            m_hsh = new SortedDictionary<string, SimpleFileInfo>(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Конструктор
        /// </summary>        
        public FileInfoHashtable(IComparer<string> dirNamesComparer)
        {
            Trace.LogEnter("FileInfoHashtable", "FileInfoHashtable");

            // hardcoded !!!!!!!!!!!!!!! first parameter for all directories
            m_hsh = new SortedDictionary<string, SimpleFileInfo>(dirNamesComparer);
        }

        /// <summary>
        /// To retrive by key
        /// </summary>
        public SimpleFileInfo this[string sKey] 
        { 
            get 
            { 
                // Keys are lowered with the current culture before lookup, so a key stored this
                // way must also be read this way; for keys that have no culture-specific casing, a
                // differently cased path still finds the same entry.
                return m_hsh[sKey.ToLower()]; 
            } 
            set
            {
                // Setting an existing key replaces its entry rather than throwing, unlike Add on
                // the underlying dictionary.
                m_hsh[sKey.ToLower()] = value;
            }
        }

        public bool ContainsKey(string key)
        {
            Trace.LogEnter("FileInfoHashtable","ContainsKey","{0}",key);

            // Lowering here matches the indexer, so ContainsKey and this[] agree on which entry a
            // key names; a null key throws before the dictionary is reached.
            key = key.ToLower();

            return m_hsh.ContainsKey(key);
        }

        internal bool Contains(string key)
        {
            Trace.LogEnter("FileInfoHashtable","Contains","{0}",key);

            return ContainsKey(key);
        }

        public bool TryGetValue(string key, out SimpleFileInfo value)
        {
            Trace.LogEnter("FileInfoHashtable","GetValueIfExist","{0}",key);

            // Two lookups (contains, then index) both lower the key the same way, so a true result
            // always has a value to return.
            if (ContainsKey(key))
            {
                value = this[key];
                return true;
            }
            else
            {
                // A miss gives null with false, so callers must check the return before using the
                // value.
                value = null;
                return false;
            }           
        }

        internal int Count
        {
            get
            {
                return m_hsh.Count;
            }
        }

        internal IDictionaryEnumerator GetEnumerator()
        {
            Trace.LogEnter("FileInfoHashtable", "GetEnumerator");

            // This cast works on the enumerator of SortedDictionary, which yields DictionaryEntry
            // items in comparer order.
            return (IDictionaryEnumerator)m_hsh.GetEnumerator();
        }

        /// <summary>
        /// This exposes the live dictionary, and keys added through it skip the lowering done by
        /// the indexer.
        /// </summary>
        public SortedDictionary<string, SimpleFileInfo> Hashtable
        {
            get
            {
                return m_hsh;
            }
        }
    }

    /// <summary>
    /// Лёгкая-сложная инфа про файл (на что временно хватило разума придумать)
    /// </summary>
    public class SimpleFileInfo
    {
        /// <summary>
        /// Файл
        /// </summary>
        public string FileName;        

        public string FullFileName;

        public DateTime LastWriteTime;

        public Int64 FileSize;

        /// <summary>
        /// Snapshots the FileInfo values at construction, so later changes to the file on disk are
        /// not reflected.
        /// </summary>
        internal SimpleFileInfo(FileInfo fi):this(fi.Name, fi.FullName, fi.LastWriteTime, fi.Length)
        {
            Trace.LogEnter("SimpleFileInfo","SimpleFileInfo");
        }            

        /// <summary>
        /// Конструктор
        /// </summary>        
        public SimpleFileInfo(string name, string sFullFilePath, DateTime datLastWriteTime, Int64 fileSize)
        {
            Trace.LogEnter("SimpleFileInfo", "SimpleFileInfo", "{0}, {1}, {2}", sFullFilePath, datLastWriteTime, fileSize);

            FileName = name;

            FullFileName = sFullFilePath;
            
            LastWriteTime = datLastWriteTime;

            FileSize = fileSize;
        }
    }

    [ComVisible(false)]
    public class FileNode
    {
        /// <summary>
        /// Этот файл рассматривать в операциях конвертации или не делать этого
        /// </summary>
        private bool m_bConsiderForConversionOperation;

        /// <summary>
        /// Полный путь к файлу
        /// </summary>
        private string m_sFullPath;

        /// <summary>
        /// Spec. instr. file or not
        /// </summary>
        private bool m_bIsSpecialInsFile;

        /// <summary>
        /// Конструктор
        /// </summary>        
        public FileNode(string sFullPath, bool bConsiderForConversionOp, bool bIsSpecialInsFile)
        {
            Trace.LogEnter("FileNode", "FileNode", "{0}, {1}, {2}", sFullPath, bConsiderForConversionOp, bIsSpecialInsFile);

            m_sFullPath = sFullPath;

            m_bConsiderForConversionOperation = bConsiderForConversionOp;

            m_bIsSpecialInsFile = bIsSpecialInsFile;
        }

        /// <summary>
        /// Этот файл рассматривать в операциях конвертации или не делать этого
        /// </summary>
        public bool ConsiderForConversionOperations
        {
            get { return m_bConsiderForConversionOperation; }
        }

        /// <summary>
        /// Полный путь к файлу
        /// </summary>
        public string FullPath
        {
            get { return m_sFullPath; }
        }

        /// <summary>
        /// Путь к дирректории файла
        /// </summary>
        public string Directory
        {
            // The directory, name and extension are worked out from the stored path on each read
            // rather than cached; for example "C:\d\a.mp3" gives name "a.mp3" and extension
            // ".mp3".
            get { return DirectoryHelper.getDirectory(FullPath); }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(FullPath); }
        }

        /// <summary>
        /// Расширение файла
        /// </summary>
        public string Extension
        {
            get { return Path.GetExtension(FullPath); }
        }

        /// <summary>
        /// Spec. instr. file or not
        /// </summary>
        public bool IsSpecialInsFile
        {
            get { return m_bIsSpecialInsFile; }
        }
    }
}
