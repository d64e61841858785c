/*
 * Acts as the controller's entry point, and Initialize must run first. It builds the property
 * configuration, hands it to DictationFactory, and creates the directory controller, the dictation
 * file manager and the file manager that later calls use. CheckInitialized turns any earlier call
 * into ExNotInitialized. Property reads create a Dictation through DictationFactory and wrap it in
 * a DictationProperty, optionally through a per-folder SimpleDirContentCache. A cache entry counts
 * only while the write times of the sound file and its XML file still match the cached ones. The
 * directory controller is given this instance and calls its internal event methods, which re-read
 * the dictation and raise the public events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.DictController.Caching.Cache;
using ValdeZa.SpeechExec.DictController.PropTypes;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Entry point of the dictation controller: reads the dictation property configuration and hands out
    /// dictation properties, the file manager and the directory controller; the watched folders' changes come
    /// back as its events. A folder's dictations can be kept in a cache of their property values.
    /// </summary>
    [ComSourceInterfaces(typeof(_DDictationPropertyControlEvents))]
    public class DictationPropertyControl : IDictationPropertyControl
    {
        /// <summary>
        /// Null until Initialize has read a configuration. CheckInitialized tests only this field,
        /// so it is the control's sole initialised flag.
        /// </summary>
        private DictationPropertyConfiguration m_DictPropConfig;
        private DictationFileManager m_DictFileManager;
        private DirectoryController.DirectoryController m_DirectoryController;
        private FileManager m_FileManager;
        /// <summary>
        /// This field is mirrored into DictationFactory by the SupportMixedEnvironment setter.
        /// </summary>
        private bool m_bSupportMixedEnvironment;

        /// <summary>
        /// Off until InitalizeCache or CreateDictationCacheForDirectory runs. While it is off,
        /// cache reads always miss and SaveFileToCache does nothing, but DeleteFileFromCache still
        /// acts.
        /// </summary>
        private bool m_bCacheEnabled;
        /// <summary>
        /// One cache per folder, keyed by folder path without regard to case, so "D:\In" and
        /// "d:\in" share one cache. The dictionary object is also the lock for every access to it.
        /// </summary>
        private readonly Dictionary<string, SimpleDirContentCache> m_DirCaches = new Dictionary<string, SimpleDirContentCache>(StringComparer.OrdinalIgnoreCase);

        public event NewDictationDelegate NewDictationEvent;
        public event EditedDictationDelegate EditedDictationEvent;
        public event DeletedDictationDelegate DeletedDictationEvent;
        public event LockedDictationDelegate LockedDictationEvent;
        public event UnlockedDictationDelegate UnlockedDictationEvent;
        public event DeletedDirectoryDelegate DeletedDirectoryEvent;
        public event ChangedStateDirectoryDelegate ChangedStateDirectoryEvent;
        public event Action<int, enDirectoryEventType, string> SpeechExecLinkFileChangedEvent;
        public event EncryptionDecryptionProgressDelegate EncryptionDecryptionProgressEvent;

        #region Initialization

        public void Initialize(string sConfigFileName)
        {
            // This overload checks mandatory properties by default.
            Initialize(sConfigFileName, true);
        }

        /// <summary>
        /// Reads the property configuration; bCheckMandatoryProperties false also accepts a configuration that
        /// lacks mandatory properties (as the configuration updater reads an old one).
        /// </summary>
        public void Initialize(string sConfigFileName, bool bCheckMandatoryProperties)
        {
            Initialize(sConfigFileName, bCheckMandatoryProperties, null);
        }

        /// <summary>
        /// Initializes with the master data import properties added to the configuration where it lacks them.
        /// </summary>
        public void InitializeWithMasterDataPropertiesInjected(string sConfigFileName)
        {
            Initialize(sConfigFileName, true, InjectMasterDataProperties);
        }

        private void Initialize(string sConfigFileName, bool bCheckMandatoryProperties, Action<List<CommonDeclarations.PropertyConfigInfo>, List<string>> inject)
        {
            Trace.LogEnter("DictationPropertyControl", "Initialize", "{0}, {1}", sConfigFileName, bCheckMandatoryProperties);

            // The configuration is built in a local and assigned to the field only after it has
            // been read. A read that throws therefore leaves the field as it was (null on the
            // first call).
            var config = new DictationPropertyConfiguration();
            config.Initialize(sConfigFileName);
            if (inject != null)
            {
                // The handler is attached before ReadPropertyConfiguration, so the read can call
                // it.
                config.InjectCustomProperties += inject;
            }
            config.ReadPropertyConfiguration(bCheckMandatoryProperties);
            m_DictPropConfig = config;
            // DictationFactory is called as a type, so every dictation it creates afterwards uses
            // this configuration, including dictations requested elsewhere.
            DictationFactory.SetDicPropConfig(ref m_DictPropConfig);

            // The directory controller gets this instance so it can call the internal event
            // methods below.
            m_DirectoryController = new DirectoryController.DirectoryController(m_DictPropConfig, this);
            m_DirectoryController.Initialize();
            m_DictFileManager = new DictationFileManager(m_DictPropConfig, m_DirectoryController);
            // The file manager's progress is forwarded to this control's event. The
            // null-conditional call drops reports while no one listens.
            m_DictFileManager.EncryptDecryptProgressEvent += iPercent => EncryptionDecryptionProgressEvent?.Invoke(iPercent);
            m_FileManager = new FileManager(m_DirectoryController);
        }

        /// <summary>
        /// Adds each master data import property only if names lacks it, and grows infos and names
        /// together so they stay in step. For example, if MASTERDATA_IMPORT_STATUS_CODE is already
        /// configured, three entries are added to each list.
        /// </summary>
        private static void InjectMasterDataProperties(List<CommonDeclarations.PropertyConfigInfo> infos, List<string> names)
        {
            var masterDataProperties = new[]
            {
                new KeyValuePair<string, enBasicTypes>(CommonDeclarations.MASTERDATA_IMPORT_STATUS_CODE, enBasicTypes.INTEGER),
                new KeyValuePair<string, enBasicTypes>(CommonDeclarations.MASTERDATA_IMPORT_AT_DATETIME, enBasicTypes.DATETIME),
                new KeyValuePair<string, enBasicTypes>(CommonDeclarations.MASTERDATA_IMPORT_SE_OPERATION, enBasicTypes.STRING),
                new KeyValuePair<string, enBasicTypes>(CommonDeclarations.MASTERDATA_IMPORT_EXTRA_INFO, enBasicTypes.STRING)
            };
            foreach (var property in masterDataProperties)
            {
                // List.Contains compares exactly, so an identifier that differs only in case
                // counts as missing and is added.
                if (names.Contains(property.Key)) continue;
                names.Add(property.Key);
                infos.Add(new CommonDeclarations.PropertyConfigInfo
                {
                    sIdentifier = property.Key,
                    sLabel = property.Key,
                    nType = property.Value,
                    sEnumIdentifier = "",
                    dfMin = double.NaN,
                    dfMax = double.NaN,
                    nStringSimpleEdit = enStringEditTypes.Simple
                });
            }
        }

        /// <summary>
        /// Stops the directory controller and drops the in-memory caches but keeps
        /// m_DictPropConfig. CheckInitialized therefore still passes afterwards.
        /// </summary>
        public void DeInitialize()
        {
            Trace.LogEnter("DictationPropertyControl", "DeInitialize");
            if (m_DirectoryController != null)
            {
                m_DirectoryController.DeInitialize();
            }
            // Entries not yet saved are lost. Within this class, cache files are written only by
            // CreateDictationCacheForDirectory.
            ClearCache();
        }

        public bool SupportMixedEnvironment
        {
            get { return m_bSupportMixedEnvironment; }
            set
            {
                m_bSupportMixedEnvironment = value;
                DictationFactory.SetSupportMixedEnvironment(value);
            }
        }

        public bool FileSystemEventsEnabled
        {
            // Going through DirController makes this throw ExNotInitialized before Initialize.
            get { return DirController.FileSystemEventsEnabled; }
            set { DirController.FileSystemEventsEnabled = value; }
        }

        #endregion

        #region Configuration, file manager, directory controller

        public void GetDictationPropertyConfiguration(ref IDictationPropertyConfiguration rDictPropConfig)
        {
            // A new wrapper is made on every call; Config throws ExNotInitialized before
            // Initialize.
            rDictPropConfig = new DictationPropertyConfig(Config);
        }

        public void GetDictationFileManager(ref IDictationFileManager rDictFileMgmt)
        {
            CheckInitialized();
            // Every caller gets the same shared file manager instance.
            rDictFileMgmt = m_DictFileManager;
        }

        public void GetDirectoryController(ref IDirectoryController rDirectoryController)
        {
            rDirectoryController = DirController;
        }

        #endregion

        #region Dictation properties

        public IDictationProperty GetDictationProperty(string sDictationFileName)
        {
            Trace.LogEnter("DictationPropertyControl", "GetDictationProperty", "{0}", sDictationFileName);
            CheckInitialized();
            Dictation dict = DictationFactory.CreateDictation(sDictationFileName);
            // A null from the factory is passed on as null, not thrown.
            return dict == null ? null : new DictationProperty(dict, m_DictPropConfig, true);
        }

        public void GetDictationProperty(string sDictationFileName, ref IDictationProperty rDictationProperty)
        {
            rDictationProperty = GetDictationProperty(sDictationFileName);
        }

        /// <summary>
        /// The properties of one dictation and the dictation itself (as the Workflow Manager copies, moves and
        /// deletes it); with bUseCache an unchanged dictation is answered from the cache and read ones are cached.
        /// </summary>
        public void GetDictationProperty(string sDictationFileName, bool bUseCache, out IDictationProperty rDictationProperty, out Dictation rDictation)
        {
            Trace.LogEnter("DictationPropertyControl", "GetDictationProperty", "{0}, {1}", sDictationFileName, bUseCache);
            CheckInitialized();
            rDictation = DictationFactory.CreateDictation(sDictationFileName);
            rDictationProperty = null;
            // The cache is consulted only when a Dictation was created and bUseCache is set. On a
            // hit, rDictationProperty comes from the cache while rDictation is still the freshly
            // created one. On a miss, TryToGetDictationPropertyFromCache has left
            // rDictationProperty null, and it is rebuilt below.
            if (rDictation == null || (bUseCache && TryToGetDictationPropertyFromCache(sDictationFileName, out rDictationProperty)))
            {
                return;
            }
            rDictationProperty = new DictationProperty(rDictation, m_DictPropConfig, true);
            if (bUseCache)
            {
                // Caching the fresh read lets the next call hit, as long as the files stay
                // unchanged.
                SaveFileToCache(rDictationProperty);
            }
        }

        public void GetDictationProperty(string sDictationFileName, ref IDictationProperty rDictationProperty, bool bUseCache)
        {
            Dictation dictation;
            GetDictationProperty(sDictationFileName, bUseCache, out rDictationProperty, out dictation);
        }

        public void GetDictationFileInformation(string sDictationFileName, ref IDictationFileInformation rDictFileInformation)
        {
            CheckInitialized();
            rDictFileInformation = new DictationFileInformation(DictationFactory.CreateDictation(sDictationFileName).FileProperties);
        }

        public void GetDictationFileAudioInformation(string sDictationFileName, ref IDictationFileAudioInformation rDictFileAudioInformation)
        {
            CheckInitialized();
            rDictFileAudioInformation = new DictationFileAudioInformation(DictationFactory.CreateDictation(sDictationFileName).AudioProperties);
        }

        public void GetDictationPropertiesOfAllFiles(string sDirectoryName, ref IDictationProperty[] rDictationProperties)
        {
            // This overload reads without the cache and only the top folder. Unreadable files are
            // logged and skipped rather than thrown.
            rDictationProperties = GetDictationPropertiesOfAllFiles(sDirectoryName, false, false, false).DictationProperties;
        }

        /// <summary>
        /// The properties of all dictations in a folder (and its subfolders); special instruction files and files
        /// that are no dictation are left out. With bUseCache the folder's cache answers for unchanged dictations.
        /// </summary>
        public GetDictationPropertiesOfAllFilesResult GetDictationPropertiesOfAllFiles(string sDirectoryName, bool bUseCache, bool bRecursive, bool bThrowException)
        {
            Trace.LogEnter("DictationPropertyControl", "GetDictationPropertiesOfAllFiles", "{0}, {1}, {2}", sDirectoryName, bUseCache, bRecursive);
            CheckInitialized();
            FileInfoHashtable files = m_FileManager.CollectFiles(sDirectoryName, bRecursive, bThrowException);
            var properties = new List<IDictationProperty>();
            var fileInfos = new List<SimpleFileInfo>();
            // Values come in the hashtable's order, so the result is not sorted by name or folder.
            foreach (SimpleFileInfo fileInfo in files.Hashtable.Values)
            {
                IDictationProperty property = ReadDictationProperty(fileInfo, files, bUseCache, bThrowException);
                if (property != null)
                {
                    properties.Add(property);
                    // FileInfos stays index-aligned with DictationProperties, because both get an
                    // entry only when a property was read.
                    fileInfos.Add(fileInfo);
                }
            }
            return new GetDictationPropertiesOfAllFilesResult { DictationProperties = properties.ToArray(), FileInfos = fileInfos.ToArray() };
        }

        /// <summary>
        /// Like GetDictationPropertiesOfAllFiles, but the dictations are read one by one while the caller goes
        /// through them, folders in the order of foldersComparer.
        /// </summary>
        public IEnumerable<IDictationProperty> GetDictationPropertiesOfAllFilesFast(string folderPath, bool withChildrenFolders,
            bool tryToGetDictsFromCache, IComparer<string> foldersComparer)
        {
            CheckInitialized();
            // This is an iterator, so nothing runs, CheckInitialized included, until the caller
            // starts enumerating. After that, files are collected up front and each dictation is
            // read only when the enumeration reaches it.
            FileInfoHashtable files = m_FileManager.CollectFiles(folderPath, withChildrenFolders, foldersComparer);
            foreach (SimpleFileInfo fileInfo in files.Hashtable.Values)
            {
                // bThrowException is false, so a file that fails is skipped and never ends the
                // enumeration.
                IDictationProperty property = ReadDictationProperty(fileInfo, files, tryToGetDictsFromCache, false);
                if (property != null)
                {
                    yield return property;
                }
            }
        }

        /// <summary>
        /// Paths of the dictations' sound files in a folder (and its subfolders).
        /// </summary>
        public string[] GetDictationPaths(string sDirectoryName, bool bRecursive, bool bThrowException)
        {
            Trace.LogEnter("DictationPropertyControl", "GetDictationPaths", "{0}, {1}", sDirectoryName, bRecursive);
            CheckInitialized();
            FileInfoHashtable files = m_FileManager.CollectFiles(sDirectoryName, bRecursive, bThrowException);
            var paths = new List<string>();
            foreach (SimpleFileInfo fileInfo in files.Hashtable.Values)
            {
                try
                {
                    // A file is kept unless it is a sound file's property XML or a special
                    // instruction file. The dictation is never opened, so a listed path need not
                    // be readable as one.
                    if (!IsPropertyFileOfSoundFile(fileInfo, files) && !m_FileManager.IsSpecialInsFile(fileInfo.FullFileName, files).IsSpecialInstruction)
                    {
                        paths.Add(fileInfo.FullFileName);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    // A bare throw rethrows with the original stack trace.
                    if (bThrowException) throw;
                }
            }
            return paths.ToArray();
        }

        /// <summary>
        /// The property XML of a sound file ("a.wav.xml" beside "a.wav") belongs to that dictation and is none of its own.
        /// </summary>
        private static bool IsPropertyFileOfSoundFile(SimpleFileInfo fileInfo, FileInfoHashtable files)
        {
            // For "D:\in\a.wav.xml", the extension is ".xml" and dropping the last four characters
            // gives "D:\in\a.wav". The XML is a property file only if that path is among the
            // collected files; a lone "b.xml" with no "b" beside it stays in the list.
            string sFile = fileInfo.FullFileName;
            return string.Equals(Path.GetExtension(sFile), ".xml", StringComparison.OrdinalIgnoreCase)
                && files.ContainsKey(sFile.Substring(0, sFile.Length - 4));
        }

        /// <summary>
        /// The cheap checks run first, then the cache, and the full read comes last. A file that is
        /// skipped or answered from the cache is never opened as a dictation.
        /// </summary>
        private IDictationProperty ReadDictationProperty(SimpleFileInfo fileInfo, FileInfoHashtable files, bool bUseCache, bool bThrowException)
        {
            try
            {
                if (IsPropertyFileOfSoundFile(fileInfo, files))
                {
                    return null;
                }
                // fileKind is reused by the factory call below.
                IsSpecInstrRetVal fileKind = m_FileManager.IsSpecialInsFile(fileInfo.FullFileName, files);
                if (fileKind.IsSpecialInstruction)
                {
                    return null;
                }
                IDictationProperty property;
                if (bUseCache && TryToGetDictationPropertyFromCache(fileInfo.FullFileName, out property))
                {
                    return property;
                }
                Dictation dict = DictationFactory.CreateDictationUsingEncryptionInfo(fileInfo.FullFileName, files, true, fileKind);
                property = dict == null ? null : new DictationProperty(dict, m_DictPropConfig, true);
                if (bUseCache && property != null)
                {
                    SaveFileToCache(property);
                }
                return property;
            }
            catch (Exception ex)
            {
                // A file that can't be read as a dictation is left out of the list.
                Trace.LogError(ex);
                if (bThrowException) throw;
                return null;
            }
        }

        #endregion

        #region Cache

        /// <summary>
        /// Switches the dictation cache on; sCacheConfigFile names the caller's cache configuration.
        /// </summary>
        public void InitalizeCache(string sCacheConfigFile)
        {
            // This only sets the flag. Folder caches still load lazily through GetDirCache on
            // first use.
            Trace.LogEnter("DictationPropertyControl", "InitalizeCache", "{0}", sCacheConfigFile);
            m_bCacheEnabled = true;
        }

        /// <summary>
        /// Forgets the cached dictations held in memory.
        /// </summary>
        public void ClearCache()
        {
            // Taking the same lock as GetDirCache means a clear can't interleave with a lazy load.
            lock (m_DirCaches) m_DirCaches.Clear();
        }

        /// <summary>
        /// Reads all dictations of a folder into its cache and writes the folder's cache file.
        /// </summary>
        public bool CreateDictationCacheForDirectory(string sDirectoryName)
        {
            Trace.LogEnter("DictationPropertyControl", "CreateDictationCacheForDirectory", "{0}", sDirectoryName);
            // Caching is switched on here too, so this works without a prior InitalizeCache.
            m_bCacheEnabled = true;
            // Reading with bUseCache true fills the folder's cache through ReadDictationProperty.
            // bThrowException true means the first unreadable file aborts the call before any
            // cache file is written.
            GetDictationPropertiesOfAllFiles(sDirectoryName, true, false, true);
            SimpleDirContentCache cache = GetDirCache(sDirectoryName);
            // The save runs before clearDirty, so if SaveDefaultCache throws, clearDirty is never
            // reached.
            cache.SaveDefaultCache(sDirectoryName);
            cache.clearDirty();
            // Always true; failures surface only as exceptions.
            return true;
        }

        /// <summary>
        /// The cached properties of a dictation whose sound file and XML file have not changed since they were cached.
        /// </summary>
        public bool TryToGetDictationPropertyFromCache(string sDictationFileName, out IDictationProperty rDictationProperty)
        {
            rDictationProperty = null;
            // Checking the configuration here, instead of calling CheckInitialized, lets this
            // method answer false before Initialize rather than throw.
            if (!m_bCacheEnabled || m_DictPropConfig == null)
            {
                return false;
            }
            // For "D:\in\a.wav", Path.GetDirectoryName gives "D:\in", the same key SaveFileToCache
            // used. An entry is therefore found only under that folder key (case aside).
            FileInfoCacheItem item = GetDirCache(Path.GetDirectoryName(sDictationFileName)).Get(sDictationFileName);
            if (item == null || !IsCacheItemCurrent(item, sDictationFileName))
            {
                return false;
            }
            try
            {
                // The dictation object is created and then every cached property is set on it in
                // place of reading the stored ones.
                Dictation dict = DictationFactory.CreateDictation(sDictationFileName, null, false, false);
                foreach (KeyValuePair<string, string> cached in item.Body.Properties)
                {
                    // Each value starts as the configuration's default for its identifier. An
                    // empty cached string keeps that default instead of being parsed. ENCRYPTED
                    // and LOCKED are never cached, so they are never set here.
                    DictationPropertyType value = Utilities.GetFactoryDefault(cached.Key, m_DictPropConfig);
                    if (cached.Value != "") value.SetValueAsString(cached.Value);
                    dict.SetDictationProperty(value);
                }
                rDictationProperty = new DictationProperty(dict, m_DictPropConfig, false);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and counts as a miss, so callers fall back to reading the
                // file.
                Trace.LogError(ex);
                return false;
            }
        }

        public void SaveFileToCache(IDictationProperty oDictationProperty)
        {
            // This does nothing while caching is off or when it is given null.
            if (!m_bCacheEnabled || oDictationProperty == null)
            {
                return;
            }
            string sFile = oDictationProperty.DictationFileName;
            string sXml = NativeDictation.GetXMLFileName(sFile);
            // Write times are read in UTC. Whether the XML file existed is part of the item, and
            // IsCacheItemCurrent compares it with item.Header.SavedXMLFileTimeStamp. Creating or
            // deleting the XML file therefore makes the entry stale.
            var item = File.Exists(sXml)
                ? new FileInfoCacheItem(File.GetLastWriteTimeUtc(sFile), File.GetLastWriteTimeUtc(sXml))
                : new FileInfoCacheItem(File.GetLastWriteTimeUtc(sFile));
            // Every configured identifier is asked for. One the dictation can't supply throws and
            // is skipped, and null values are skipped too, so on a cache read both stay at their
            // factory defaults.
            foreach (string sIdentifier in m_DictPropConfig.GetPropertyIdentifiers())
            {
                object value = null;
                try
                {
                    oDictationProperty.GetCustomProperty(sIdentifier, true, ref value);
                }
                catch (Exception)
                {
                    continue;
                }
                if (value != null && !IsFileProperty(sIdentifier))
                {
                    // The string form from ToInnerString is what SetValueAsString parses back in
                    // TryToGetDictationPropertyFromCache.
                    item.Body.Properties[sIdentifier] = ToInnerString(sIdentifier, value);
                }
            }
            // Only the in-memory folder cache is updated here; no file is written.
            GetDirCache(Path.GetDirectoryName(sFile)).Add(sFile, item);
        }

        public void DeleteFileFromCache(string sDictationFileName)
        {
            // This runs even while caching is off, and loads the folder's cache first if it has
            // not been loaded yet.
            GetDirCache(Path.GetDirectoryName(sDictationFileName)).DeleteFileInfo(sDictationFileName);
        }

        /// <summary>
        /// Cached and current file time stamps are equal when they name the same moment.
        /// </summary>
        internal static bool compareCacheDateTimesForEquality(DateTime dt1, DateTime dt2)
        {
            // ToUniversalTime leaves Utc values unchanged and treats Local and Unspecified values
            // as local time. For example, 12:00 local in UTC+2 equals a 10:00 UTC file time.
            return dt1.ToUniversalTime() == dt2.ToUniversalTime();
        }

        private SimpleDirContentCache GetDirCache(string sDirectoryName)
        {
            SimpleDirContentCache cache;
            lock (m_DirCaches)
            {
                // The cache is created and loaded under the lock, so two threads never load the
                // same folder twice. Loading one folder also makes lookups for every other folder
                // wait.
                if (!m_DirCaches.TryGetValue(sDirectoryName, out cache))
                {
                    cache = new SimpleDirContentCache();
                    try
                    {
                        cache.LoadDefaultCache(sDirectoryName);
                    }
                    catch (Exception ex)
                    {
                        // A missing or unreadable cache file is only logged. The new cache is
                        // stored anyway, so the load is not retried for that folder.
                        Trace.LogError(ex);
                    }
                    m_DirCaches[sDirectoryName] = cache;
                }
            }
            return cache;
        }

        private static bool IsCacheItemCurrent(FileInfoCacheItem item, string sDictationFileName)
        {
            string sXml = NativeDictation.GetXMLFileName(sDictationFileName);
            bool bXmlExists = File.Exists(sXml);
            // All four conditions must hold: the sound file exists, its write time equals the
            // cached one, the XML file's existence matches what was saved, and if the XML file
            // exists, its write time matches too. An entry saved without an XML file fails as soon
            // as one appears.
            return File.Exists(sDictationFileName)
                && compareCacheDateTimesForEquality(item.Header.SoundFileTimeStamp, File.GetLastWriteTimeUtc(sDictationFileName))
                && bXmlExists == item.Header.SavedXMLFileTimeStamp
                && (!bXmlExists || compareCacheDateTimesForEquality(item.Header.XMLFileTimeStamp, File.GetLastWriteTimeUtc(sXml)));
        }

        /// <summary>
        /// Properties that are taken from the files themselves are not cached.
        /// </summary>
        private static bool IsFileProperty(string sIdentifier)
        {
            return sIdentifier == CommonDeclarations.ENCRYPTED || sIdentifier == CommonDeclarations.LOCKED;
        }

        /// <summary>
        /// Each DateTime uses DateType or DateTimeType, chosen by the identifier's configured
        /// default type. Bools and doubles use their property types. Everything else is formatted
        /// with the invariant culture, so the text does not depend on the machine's locale.
        /// </summary>
        private string ToInnerString(string sIdentifier, object value)
        {
            if (value is DateTime)
            {
                return Utilities.GetFactoryDefault(sIdentifier, m_DictPropConfig) is DateType
                    ? new DateType(sIdentifier, (DateTime)value).ToString()
                    : new DateTimeType(sIdentifier, (DateTime)value).ToString();
            }
            if (value is bool) return new BoolType(sIdentifier, (bool)value).ToString();
            if (value is double) return new FloatType(sIdentifier, (double)value).ToString();
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Encryption

        public void EncryptDictation(string sDictationFileName, string sDestFileName, string sPassword, enEncryptMode mode)
        {
            Trace.LogEnter("DictationPropertyControl", "EncryptDictation", "{0}, {1}, {2}", sDictationFileName, sDestFileName, mode);
            CheckInitialized();
            // ToLower makes ".DSS" and ".Ds2" match below.
            string sExt = Path.GetExtension(sDictationFileName).ToLower();
            // Enc_Dss always picks DSS encryption, and Enc_Auto picks it only for ".dss" or
            // ".ds2". Every other case, for example Enc_Auto on "a.wav", takes the else branch.
            if (mode == enEncryptMode.Enc_Dss || (mode == enEncryptMode.Enc_Auto && (sExt == ".dss" || sExt == ".ds2")))
            {
                // DSS encryption is given both source and destination, so no copy is made first.
                m_DictFileManager.EncryptFileWithDSSEncryption(sDictationFileName, sDestFileName, sPassword);
            }
            else
            {
                // The other scheme is given a single file, so the source is copied to the
                // destination first and only the copy is encrypted. When both paths name the same
                // file, the source itself is encrypted.
                CopyIfOther(sDictationFileName, sDestFileName);
                m_DictFileManager.EncryptFileWithSpeechExecEncryption(sDestFileName, sPassword);
            }
        }

        public void DecryptDictation(string sDictationFileName, string sDestFileName, string sPassword)
        {
            Trace.LogEnter("DictationPropertyControl", "DecryptDictation", "{0}, {1}", sDictationFileName, sDestFileName);
            CheckInitialized();
            // Decryption picks its scheme by the file's actual encryption rather than by extension
            // as EncryptDictation does, and it follows the same copy rule.
            if (m_DictFileManager.IsFileDSSEncrypted(sDictationFileName))
            {
                m_DictFileManager.DecryptFileWithDSSEncryption(sDictationFileName, sDestFileName, sPassword);
            }
            else
            {
                CopyIfOther(sDictationFileName, sDestFileName);
                m_DictFileManager.DecryptFileWithSpeechExecEncryption(sDestFileName, sPassword);
            }
        }

        public bool IsPasswordValidForDictation(string sDictationFileName, string sPassword)
        {
            CheckInitialized();
            // Like DecryptDictation, this picks the check by the file's actual encryption.
            return m_DictFileManager.IsFileDSSEncrypted(sDictationFileName)
                ? m_DictFileManager.IsPasswordValidForFileWithDSSEncryption(sDictationFileName, sPassword)
                : m_DictFileManager.IsPasswordValidForFileWithSpeechExecEncryption(sDictationFileName, sPassword);
        }

        public bool IsDictationEncrypted(string sDictationFileName)
        {
            CheckInitialized();
            return m_DictFileManager.IsFileEncrypted(sDictationFileName);
        }

        private static void CopyIfOther(string sSource, string sDestination)
        {
            // Full paths are compared without regard to case, so "a.wav" and ".\A.WAV" in the
            // current folder count as one file and no copy is made.
            if (!string.Equals(Path.GetFullPath(sSource), Path.GetFullPath(sDestination), StringComparison.OrdinalIgnoreCase))
            {
                // Passing true replaces an existing destination file.
                File.Copy(sSource, sDestination, true);
            }
        }

        #endregion

        #region Directory events (raised by the directory manager)

        internal void NewDictation(int lId, string sDictationFile)
        {
            // The dictation is re-read for every event, and one that can't be read raises nothing.
            IDictationProperty property = TryGetDictationProperty(sDictationFile);
            if (property != null) NewDictationEvent?.Invoke(lId, property);
        }

        internal void EditedDictation(int lId, string sDictationFile)
        {
            IDictationProperty property = TryGetDictationProperty(sDictationFile);
            if (property != null) EditedDictationEvent?.Invoke(lId, property);
        }

        internal void DeletedDictation(int lId, string sDictationFile)
        {
            // A deleted file can't be read anymore, so only its path is passed on.
            DeletedDictationEvent?.Invoke(lId, sDictationFile);
        }

        internal void fireLockedDictation(int lId, string sDictationFile)
        {
            IDictationProperty property = TryGetDictationProperty(sDictationFile);
            if (property != null) LockedDictationEvent?.Invoke(lId, property);
        }

        internal void fireUnlockedDictation(int lId, string sDictationFile)
        {
            IDictationProperty property = TryGetDictationProperty(sDictationFile);
            if (property != null) UnlockedDictationEvent?.Invoke(lId, property);
        }

        internal void DeletedDirectory(int lId, string sDirectoryName)
        {
            DeletedDirectoryEvent?.Invoke(lId, sDirectoryName);
        }

        internal void ChangedStateDirectory(int lId, string sDirectoryName, bool bConnected)
        {
            ChangedStateDirectoryEvent?.Invoke(lId, sDirectoryName, bConnected);
        }

        internal void SpeechExecLinkFileChanged(int lId, enDirectoryEventType nEvent, string sFileName)
        {
            SpeechExecLinkFileChangedEvent?.Invoke(lId, nEvent, sFileName);
        }

        /// <summary>
        /// A dictation that is gone again or can't be read yet raises no event.
        /// </summary>
        private IDictationProperty TryGetDictationProperty(string sDictationFile)
        {
            // Any exception, not only missing-file ones, is logged and turned into null.
            try
            {
                return GetDictationProperty(sDictationFile);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return null;
            }
        }

        #endregion

        private DictationPropertyConfiguration Config
        {
            get
            {
                // Both private accessors throw ExNotInitialized before Initialize instead of
                // returning null.
                CheckInitialized();
                return m_DictPropConfig;
            }
        }

        private DirectoryController.DirectoryController DirController
        {
            get
            {
                CheckInitialized();
                return m_DirectoryController;
            }
        }

        private void CheckInitialized()
        {
            // Only the configuration is tested, so the other managers are assumed to exist
            // whenever it does.
            if (m_DictPropConfig == null)
            {
                ExNotInitialized ex = new ExNotInitialized("DictationPropertyControl has not been initialized.");
                Trace.LogError(ex);
                throw ex;
            }
        }
    }
}
