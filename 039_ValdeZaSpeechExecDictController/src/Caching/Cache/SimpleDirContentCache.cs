/*
 * Keeps an in-memory table of cached file information items for dictation files, keyed by
 * lower-case file name, and persists it with BinaryFormatter. Add, Get and DeleteFileInfo all pass
 * the given path through createStorageKey before touching the HashedFileInfoStorage. Add and
 * DeleteFileInfo raise the dirty flag, which callers read through Dirty and reset with clearDirty.
 * Load replaces the whole storage from a file, limiting the types that can be created through
 * CacheTypeBinder, and falls back to an empty storage when the root is null or the stored version
 * is 1. Save and SaveDefaultCache write the storage out under the same lock as Load.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.Caching.Cache.BaseClasses;
using ValdeZa.SpeechExec.DictController.Caching.Storage;

namespace ValdeZa.SpeechExec.DictController.Caching.Cache
{
    /// <summary>
    /// Implementation of the plain (simple) caching of directories for the dictation folders.
    ///
    /// We need a simple (non-thread safe, but flexible to use) cache for the folder content 
    /// of the dictation folders, so that the audio files don't have to be "asked" all the time.
    ///
    /// The high-level internal operations on the dirs are:
    /// - add a file info item (for a given file name, with path)
    /// - get a stored file info item (by the given file name, with path)
    /// - delete a file info item (when an audio/txt file was removed, external mechanism or archive mechanism
    ///   should delete)
    /// - load the cache from a file
    /// - save the cache to a file
    /// </summary>
    internal class SimpleDirContentCache : DirContentCache
    {

        /// <summary>
        /// The main cache storage, keyed by the lower-case file name
        /// (without path).
        /// </summary>
        private HashedFileInfoStorage m_stoContents;

        /// <summary>
        /// Simple lock object used to synchronize the load and save thread (since the hashtable
        /// can't synchronize itself).
        /// </summary>
        private object m_oLoadSaveLockObj = new object();

        /// <summary>
        /// Guards only writes of m_bDirty in setDirty. It is separate from the load/save lock, so
        /// marking the cache dirty never waits on a running Load or Save.
        /// </summary>
        private object m_oSetDirtyLockObj = new object();

        /// <summary>
        /// A simple binaryformatter instance so that we don't
        /// have to create multiple instances of it.
        /// </summary>
        private static BinaryFormatter m_bf = new BinaryFormatter { Binder = new CacheTypeBinder() };

        /// <summary>
        /// Limits the types that may be created when a cache file is read
        /// to the cache's own types and plain data/collection types.
        /// </summary>
        private sealed class CacheTypeBinder : SerializationBinder
        {
            /// <summary>
            /// The formatter calls this for every type named in the stream before building it.
            /// Returning lets that type be created; throwing aborts the whole Deserialize call with
            /// the SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Joining the two names gives an assembly-qualified name. With throwOnError false
                // an unknown type yields null, and the next check turns that into the same
                // SerializationException as a rejected type.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null || !isAllowed(t))
                {
                    throw new SerializationException("Type not allowed in cache file: " + typeName);
                }
                return t;
            }

            /// <summary>
            /// Element and generic argument types are checked recursively, so a container is
            /// accepted only when everything it holds is. Example: List&lt;string&gt; passes
            /// because string is listed and List&lt;&gt; comes from the assembly defining object,
            /// in System.Collections.Generic.
            /// </summary>
            private static bool isAllowed(Type t)
            {
                if (t.IsArray) { return isAllowed(t.GetElementType()); }
                if (t.IsGenericType)
                {
                    foreach (Type a in t.GetGenericArguments())
                    {
                        if (!isAllowed(a)) { return false; }
                    }
                    // Once its arguments have passed, the open definition is tested. This is why
                    // Nullable<> is compared in open form below: Nullable<DateTime> reduces to
                    // Nullable<> here.
                    t = t.GetGenericTypeDefinition();
                }
                // Any type from the assembly that defines HashedFileInfoStorage is accepted, which
                // is how the cache's own stored classes get through.
                if (t.Assembly == typeof(HashedFileInfoStorage).Assembly) { return true; }
                if (t.IsPrimitive || t.IsEnum) { return true; }
                if (t == typeof(string) || t == typeof(DateTime) || t == typeof(TimeSpan)
                        || t == typeof(Guid) || t == typeof(decimal) || t == typeof(Nullable<>))
                {
                    return true;
                }
                // Any remaining type is allowed only if it comes from the assembly that defines
                // object and sits in one of the two collection namespaces; all other framework
                // types are rejected.
                return t.Assembly == typeof(object).Assembly
                    && (t.Namespace == "System.Collections" || t.Namespace == "System.Collections.Generic");
            }
        }

        /// <summary>
        /// Default constructor, initializes the cache
        /// </summary>
        internal SimpleDirContentCache()
            : base()
        {
            Trace.LogEnter("SimpleDirContentCache", "SimpleDirContentCache");

            // Creating the storage here is what lets Add, Get and DeleteFileInfo use m_stoContents
            // without a null check.
            reinitStorage();
        }

        #region class interface

        internal override bool IsEmpty
        {
            get
            {
                return m_stoContents == null || m_stoContents.IsEmpty;
            }
        }


        /// <summary>
        /// (Re-initializes the "main" cache storage (but does not delete
        /// the old one).
        /// </summary>
        private void reinitStorage()
        {
            Trace.LogEnter("SimpleDirContentCache", "reinitStorage");
            m_stoContents = new HashedFileInfoStorage();
        }


        /// <summary>
        /// Creates a unique and case-insensitive key out of the file name
        /// we have. Please note that this function might change (and even
        /// the cache header file version if the name of the created keys
        /// would change = this function is supposed to be private).
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        private string createStorageKey(string sFileName)
        {
            Trace.LogEnter("SimpleDirContentCache", "createStorageKey", 
                    "{0}", sFileName);

            // Drops the directory and lower-cases the rest, so "C:\Dict\Rec01.DSS" and
            // "D:\Other\rec01.dss" both give "rec01.dss" and share one entry. Changing this
            // mapping changes every key, so items in existing cache files would no longer be
            // found.
            return Path.GetFileName(sFileName).ToLower();
        }


        internal override void Add(string sFileName, FileInfoCacheItem cacheItem)
        {
            Trace.LogEnter("SimpleDirContentCache", "Add", "{0}", sFileName);
            m_stoContents.Add(createStorageKey(sFileName), cacheItem);
            // The flag is raised after every Add call.
            setDirty(true);
        } // internal void Add


        internal override FileInfoCacheItem Get(string sFileName)
        {
            Trace.LogEnter("SimpleDirContentCache", "Get", "{0}", sFileName);
            
            // An empty storage answers null without computing a key.
            if (m_stoContents.IsEmpty) { return null; }

            return m_stoContents.Get(createStorageKey(sFileName));
        } // internal FileInfoCacheItem Get


        /// <summary>
        /// Fairly simple operation, given the file
        /// name will delete the corresponding file
        /// info item of the file from the cache
        /// (occurs when a file was moved, deleted).
        /// </summary>
        /// <param name="sFileName"></param>
        internal override void DeleteFileInfo(string sFileName)
        {
            Trace.LogEnter("SimpleDirContentCache", "DeleteFileInfo", 
                    "{0}", sFileName);

            // On an empty storage nothing is deleted and the dirty flag is left as it is.
            if (m_stoContents.IsEmpty) { return; }

            // The flag is raised before the delete and whether or not the key is present, so
            // deleting an unknown name still marks the cache as changed.
            setDirty(true);
            m_stoContents.DeleteFileInfo(createStorageKey(sFileName));
        } // internal void DeleteFileInfo


        #region load/save

        /// <summary>
        /// Serializes and saves the "hierarcy" of hashtables that
        /// the cache content uses to the specified file. It should
        /// be used when we gracefully are closing the tool, since
        /// the save cost can be high with a larger database of overall
        /// audio/txt files.
        /// </summary>
        /// <param name="sFileName"></param>
        internal override void Save(string sFileName)
        {
            Trace.LogEnter("SimpleDirContentCache", "Save", "{0}", sFileName);

            // Shares the lock with Load and SaveDefaultCache, so a load cannot replace the storage
            // while it is being serialized.
            lock(m_oLoadSaveLockObj)
            {
                FileStream fs = null;
                try
                {
                    // FileMode.Create truncates an existing file before writing. Exceptions from
                    // opening or serializing are logged and not rethrown, and Save leaves the
                    // dirty flag unchanged.
                    fs = new FileStream(sFileName, 
                            FileMode.Create, 
                            FileAccess.Write, 
                            FileShare.None);
                    using (fs)
                    {
                       m_bf.Serialize(fs, m_stoContents);
                        fs.Flush();
                        fs.Close();
                    }
                }
                catch (Exception ex) // file not found or something else
                {
                    Trace.LogError(ex);
                }
            }
        } // internal override void Save


        /// <summary>
        /// Deserializes and loads the "hierarcy" of hashtables that
        /// the cache content uses from the specified file. It should
        /// be used when we start up the tool, from the file where
        /// we think we have a stored cache
        /// </summary>
        /// <param name="sFileName"></param>
        internal override void Load(string sFileName)
        {
            Trace.LogEnter("SimpleDirContentCache", "Load", "{0}", sFileName);

            lock(m_oLoadSaveLockObj)
            {
                // The previous storage is emptied before the file is even opened. If opening or
                // deserializing then throws, the exception reaches the caller and the cache is
                // left empty rather than holding its old content.
                if (m_stoContents != null)
                {
                    m_stoContents.Clear();
                }
                FileStream fs = null;
                fs = new FileStream(sFileName, 
                        FileMode.Open, 
                        FileAccess.Read, 
                        FileShare.None);
                using (fs)
                {
                    // The binder rejects disallowed types with a SerializationException that is
                    // not caught here. A root of any other type becomes null through the as cast.
                    m_stoContents = m_bf.Deserialize(fs) 
                        as HashedFileInfoStorage;
                    try
                    {
                        fs.Close();
                    }
                    catch { }

                    // Both a null root and a stored version of 1 end with a new empty storage, so
                    // after a successful Load m_stoContents is never null; Load itself does not
                    // change the dirty flag.
                    if (m_stoContents == null) { reinitStorage(); }
                    else
                    {
                        if (m_stoContents.FileVersion == 1)
                        {
                            reinitStorage();
                        }
                    }
                }
            }
        } // internal override void Load


        internal override void LoadDefaultCache(string sDirectory)
        {
            Trace.LogEnter("SimpleDirContentCache", "LoadDefaultCache",
                    "{0}", sDirectory);

            // If the default file does not exist, the method returns without calling Load, so the
            // current contents stay as they are instead of being cleared.
            string sFull = Path.Combine(sDirectory, DEFAULT_CACHEFILE_FILENAME);
            if (!DirectoryHelper.CommonFastFileExists(
                    sFull, 
                    FileExistsCheckMethod.GetAttributes))
            {
                return;
            }

            Load(sFull);
        } // internal override void LoadDefaultCache


        internal override void SaveDefaultCache(string sDirectory)
        {
            Trace.LogEnter("SimpleDirContentCache", "SaveDefaultCache",
                    "{0}", sDirectory);

            lock(m_oLoadSaveLockObj)
            {
                // use temporary file first
                string sTempFile = 
                    DirectoryHelper.getTemporaryFileNameWithPath();
                string sFull = Path.Combine(sDirectory,
                        DEFAULT_CACHEFILE_FILENAME);
                FileStream fs = null;
                try
                {
                    // Serializing into a temporary file first means the default cache file is only
                    // overwritten by copyFileWithReadOnlyClear after a complete serialization. A
                    // serialization failure skips the copy and is logged.
                    fs = new FileStream(sTempFile, 
                            FileMode.Create, 
                            FileAccess.Write, 
                            FileShare.None);
                    using (fs)
                    {
                        m_bf.Serialize(fs, m_stoContents);
                        fs.Flush();
                        fs.Close();
                    }
                    DirectoryHelper.copyFileWithReadOnlyClear(
                            sTempFile, 
                            sFull);
                }
                catch (Exception ex) // file not found or something else
                {
                    Trace.LogError(ex);
                }
                finally
                {
                    // This runs on success and failure alike, so removal of the temporary file is
                    // always requested.
                    DirectoryHelper.deleteFileSafe(sTempFile);
                }
            }
        } // internal override void SaveDefaultCache


        #endregion //load/save

        #region dirty functions


        /// <summary>
        /// True after any Add, or any DeleteFileInfo on a non-empty cache, until clearDirty is
        /// called; Load and the save methods leave it unchanged.
        /// </summary>
        internal override bool Dirty
        {
            get
            {
                return m_bDirty;
            }
        }

        internal int FileVersion
        {
            get
            {
                // A null storage is replaced by an empty one here, so reading the version can
                // create storage as a side effect.
                if (m_stoContents == null) { reinitStorage(); }

                return m_stoContents.FileVersion;
            }
        }

        private void setDirty(bool bNewValue)
        {
            Trace.LogEnter("SimpleDirContentCache", "setDirty", 
                    "{0}", bNewValue);
            lock (m_oSetDirtyLockObj)
            {
                m_bDirty = bNewValue;
            }
        }

        internal override void clearDirty()
        {
            Trace.LogEnter("SimpleDirContentCache", "clearDirty");
            // This is the only member that resets the flag; none of the load or save methods call
            // it.
            setDirty(false);
        }

        /// <summary>
        /// Starts false, so a newly constructed cache reports no unsaved changes.
        /// </summary>
        bool m_bDirty = false;
        #endregion // dirty functions

        #endregion // class interface

    } // internal class SimpleDirContentCache
} // namespace ValdeZa.SpeechExec.DictController.Caching.Cache
