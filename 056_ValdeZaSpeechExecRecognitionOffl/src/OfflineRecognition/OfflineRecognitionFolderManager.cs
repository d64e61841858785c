/*
 * Watches one folder for dictation files and passes each newly found dictation to the subscribers
 * of NewDictationArrived. Initialize must run first, because it supplies the property controller
 * and the directory controller that later calls use. StartWatch builds a pending FolderItem and
 * starts polling the path every 3000 ms; it registers nothing itself. When polling reports the
 * folder connected, polling stops, the folder is registered with the directory controller and an
 * initial scan reports the existing dictations. From then on, the property controller's new,
 * deleted and disconnected events keep a list of known file names, and a disconnect goes back to
 * polling with the same FolderItem, so its ID stays the same.
 */
using System;
using System.Collections.Generic;

using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Extensions;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition
{
    public class OfflineRecognitionFolderManager : IDictationSource
    {
        /// <summary>
        /// Subscribers are started through BeginInvoke, so the code that raises the event does not
        /// wait for them to finish.
        /// </summary>
        public event Action<IDictationProperty> NewDictationArrived;

        /// <summary>
        /// Passed to ConnectionStateHandler as its timer interval while the folder is waited for.
        /// </summary>
        private const long FOLDER_POLLING_INTERVAL_IN_MILISECONDS = 3000;

        /// <summary>
        /// Filled from the property controller in InitializeDictationPropertyControl and used by
        /// AddDirectory and RemoveDirectory; it stays null until Initialize runs.
        /// </summary>
        private IDirectoryController m_dirController = null;
        private DictationPropertyControl m_dictPropController = null;

        /// <summary>
        /// A HandleID of -1 with a null Folder means no folder is registered with the directory
        /// controller; StartWatch and removeWatchedFolder rely on this sentinel.
        /// </summary>
        private WatchedFolderInfo m_watchedFolderInfo;
        /// <summary>
        /// Folder waiting for its first connection. StartWatch sets it, and a disconnect sets it
        /// again so the ID is reused. It is cleared after the connected handler runs and by
        /// StopWatch.
        /// </summary>
        private FolderItem m_polledFolderBeforeWatching;
        /// <summary>
        /// Replaced by each StartConnectionStateHandler call; StopConnectionStateHandler stops it
        /// and detaches the handler but keeps the reference.
        /// </summary>
        private DictController.DirectoryController.FileSystemMonitor.ConnectionStateHandler m_connectionStateHandler;


        public OfflineRecognitionFolderManager()
        {
            // Starts in the "nothing registered" state.
            m_watchedFolderInfo = new WatchedFolderInfo(-1, null);
        }

        public void Initialize(string _sPropCfgFile)
        {
            // Builds a property controller from the given configuration file and wires it in;
            // failures are logged and rethrown, and in that case no events are subscribed and the
            // controller fields stay null.
            Trace.Log("OfflineRecognitionFolderManager.initialize: "+ _sPropCfgFile);
            DictationPropertyControl tempDictPropController = new DictationPropertyControl();
            try
            {
                tempDictPropController.InitializeWithMasterDataPropertiesInjected(_sPropCfgFile);
                InitializeDictationPropertyControl(tempDictPropController);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw;
            }
        }

        // For testability
        protected void InitializeDictationPropertyControl(DictationPropertyControl dictPropController)
        {
            // The directory controller is taken from the property controller, so both always
            // belong to the same instance.
            Trace.Log("OfflineRecognitionFolderManager.InitializeDictationPropertyControl");

            m_dictPropController = dictPropController;
            m_dictPropController.GetDirectoryController(ref m_dirController);

            // These three subscriptions are removed again in Deinitialize.
            m_dictPropController.NewDictationEvent += DictPropController_NewDictationEvent;
            m_dictPropController.DeletedDictationEvent += DictPropController_DeletedDictationEvent;
            m_dictPropController.ChangedStateDirectoryEvent += DictPropController_ChangedStateDirectoryEvent;
        } 

        public void Deinitialize(bool deinitDictPropController = true)
        {
            // Stops polling and detaches from the controller's events; the controller is
            // deinitialized only when the flag is true. Errors are logged and not rethrown. The
            // registered folder is not removed here.
            Trace.LogEnter("OfflineRecognitionFolderManager", "Deinitialize");
            try
            {
                StopConnectionStateHandler();
                // The field is not cleared here, so later calls still see the same controller.
                DictationPropertyControl localDictPropController = m_dictPropController;
                if (localDictPropController != null)
                {
                    localDictPropController.NewDictationEvent -= DictPropController_NewDictationEvent;
                    localDictPropController.DeletedDictationEvent -= DictPropController_DeletedDictationEvent;
                    localDictPropController.ChangedStateDirectoryEvent -= DictPropController_ChangedStateDirectoryEvent;

                    if (deinitDictPropController)
                    {
                        localDictPropController.DeInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        public void StartWatch(string directoryPath, out string directoryId, bool watchSubDirectories = false)
        {
            // Throws when a folder is already registered (HandleID not -1) or the registered
            // folder has the same path. Registration happens later, in the connected handler, not
            // here.
            Trace.LogEnter("OfflineRecognitionFolderManager", "StartWatch");
            if (m_watchedFolderInfo.Folder != null)
            {
                if (m_watchedFolderInfo.Folder.Path == directoryPath || m_watchedFolderInfo.HandleID != -1)
                    throw new Exception("StartWatch was called at 2 times without StopWatch, folderWatcher already exists");
            }

            // A pending folder left by a disconnect is reused, and its ID is returned. In that
            // case the new path and subfolder flag are not copied into the FolderItem.
            if (m_polledFolderBeforeWatching == null)
            {
                // The caller must pass this ID back to StopWatch; removeWatchedFolder compares
                // against it.
                directoryId = Guid.NewGuid().ToString();
                m_polledFolderBeforeWatching = new FolderItem(directoryId, ValdeZa.SpeechExec.Common.IDs.FolderType.GENERIC_FOLDER, directoryPath, "");
                m_polledFolderBeforeWatching.ShowSubfolderContents = watchSubDirectories;
            }
            else
            {
                directoryId = m_polledFolderBeforeWatching.ID;
            }
            this.StartConnectionStateHandler(directoryPath, FOLDER_POLLING_INTERVAL_IN_MILISECONDS);
        }

        public void StopWatch(string directoryId)
        {
            Trace.LogEnter("OfflineRecognitionFolderManager", "StopWatch");
            // Polling is stopped first and the pending folder is dropped, so no connected event
            // can register the folder after this call. Then the registered folder is removed; a
            // different ID throws.
            this.StopConnectionStateHandler();
            m_polledFolderBeforeWatching = null;

            this.removeWatchedFolder(directoryId);
        }

        private void StartConnectionStateHandler(string directoryPath, long timerIntervalInMiliseconds)
        {
            Trace.LogEnter("OfflineRecognitionFolderManager", "StartConnectionStateHandler");
            // A new handler is built on every call, with the given path and interval.
            m_connectionStateHandler = new DictController.DirectoryController.FileSystemMonitor.ConnectionStateHandler(directoryPath, timerIntervalInMiliseconds);
            m_connectionStateHandler.ConnectionStateEvent += ConnectionStateHandler_ConnectionStateEvent;
            m_connectionStateHandler.Start(false);
        }

        private void StopConnectionStateHandler()
        {
            Trace.LogEnter("OfflineRecognitionFolderManager", "StopConnectionStateHandler");
            // Does nothing when no handler has been started.
            if (m_connectionStateHandler != null)
            {
                m_connectionStateHandler.Stop();
                m_connectionStateHandler.ConnectionStateEvent -= ConnectionStateHandler_ConnectionStateEvent;
            }
        }

        private void ConnectionStateHandler_ConnectionStateEvent(bool IsConnected)
        {
            // Polling is stopped before registering, so later ticks cannot start a second
            // registration. The initial scan result from addWatchedFolder is handed to
            // RescanDictationSource, so the folder is not scanned twice when it existed.
            if (IsConnected)
            {
                try
                {
                    //Do Same as CASE: DirectoryServices.DirectoryController.ChangedStateDirectoryEvent[bConnected]
                    this.StopConnectionStateHandler();
                    Stopwatch timer = Stopwatch.StartNew();
                    Trace.LogC("BEGIN addWatchedFolder", nameof(ConnectionStateHandler_ConnectionStateEvent));
                    var folderInfo = this.addWatchedFolder(m_polledFolderBeforeWatching);
                    Trace.LogC($"END   addWatchedFolder: {timer.Elapsed}", nameof(ConnectionStateHandler_ConnectionStateEvent));


                    Trace.LogC("BEGIN RescanDictationSource", nameof(ConnectionStateHandler_ConnectionStateEvent));
                    this.RescanDictationSource(folderInfo);
                    Trace.LogC("END   RescanDictationSource", nameof(ConnectionStateHandler_ConnectionStateEvent));
                    return;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    return;
                }
                finally
                {
                    // The pending folder is cleared even when registration fails, so a later
                    // StartWatch creates a new FolderItem with a new ID.
                    m_polledFolderBeforeWatching = null;
                }
            }

            // Polling is only meant to report a connection; a disconnect is handled by
            // DictPropController_ChangedStateDirectoryEvent.
            throw new Exception(
                "IsConnected = false event is not expected. It should be only fired from EventWatcher");
        } 

        private GetDictationPropertiesOfAllFilesResult addWatchedFolder(FolderItem folderItem, bool? doesFolderExist = null)
        {
            // Returns null without registering anything when no item is given or the path resolves
            // to an empty string. Otherwise it records the handle and folder in
            // m_watchedFolderInfo.
            Trace.LogEnter("OfflineRecognitionFolderManager", "addWatchedFolder");
            if(folderItem==null)
            {
                return null;
            }
            int handle = -1;
            // The registered path is resolved, trimmed and lowercased; for example, a resolved
            // "C:\Dictations " becomes "c:\dictations". The scan uses the original
            // folderItem.Path.
            string folderPath = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.resolvePath(folderItem.Path).Trim().ToLower();
            if(folderPath=="")
            {
                return null;
            }
            GetDictationPropertiesOfAllFilesResult folderInfo = null;
            SimpleFileInfo[] simpleFileInfos = null;


            // Without an explicit answer, existence is checked with a timeout. A missing folder is
            // still registered, but with no file list, and the method returns null.
            if (doesFolderExist ?? DirectoryHelper.directoryExistsWithTimeout(folderPath))
            {
                folderInfo = GetDictationPropertiesOfAllFiles(folderItem.Path, true, folderItem.ShowSubfolderContents);
                simpleFileInfos = folderInfo?.FileInfos;
            }

            // The handle comes back through the ref argument and is stored so removeWatchedFolder
            // can unregister it later.
            m_dirController.AddDirectory(ref handle, folderPath, folderItem.ShowSubfolderContents, simpleFileInfos);
            m_watchedFolderInfo.HandleID = handle;
            m_watchedFolderInfo.Folder = folderItem;
            return folderInfo;
        }

        private void removeWatchedFolder(string sFolderID)
        {
            Trace.LogEnter("OfflineRecognitionFolderManager", "removeWatchedFolder");
            // Does nothing when no folder is registered. An ID that differs from the registered
            // folder throws and leaves the registration in place.
            if (m_watchedFolderInfo.HandleID == -1)
                return;
            if (m_watchedFolderInfo.Folder.ID == sFolderID)
            {
                m_dirController.RemoveDirectory(m_watchedFolderInfo.HandleID);
                m_watchedFolderInfo = new WatchedFolderInfo(-1, null);
            }
            else
                throw new Exception(
                    "ExternalRecognitionListSource and OfflineRecognitionFolderManager has different watchedFolderID information");
        }

        private void RescanDictationSource(GetDictationPropertiesOfAllFilesResult folderInfo)
        {
            // Uses the given scan result, or scans the registered folder itself when it is null. A
            // failed scan is logged and reports nothing.
            Trace.LogEnter("OfflineRecognitionFolderManager", "RescanDictationSource");
            IDictationProperty[] dictationProps = null;
            try
            {
                Trace.LogC("  BEGIN m_dictPropController.GetDictationPropertiesOfAllFiles", nameof(this.RescanDictationSource));
                var timer = Stopwatch.StartNew();
                var temp = folderInfo ?? m_dictPropController.GetDictationPropertiesOfAllFiles(m_watchedFolderInfo.Folder.Path, true, m_watchedFolderInfo.Folder.ShowSubfolderContents, false);
                dictationProps = temp?.DictationProperties;
                Trace.LogC($"  END  m_dictPropController.GetDictationPropertiesOfAllFiles{timer.Elapsed}", nameof(this.RescanDictationSource));
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                return;
            }

            if (dictationProps != null)
            {
                // Unlike innerNewDictationEvent, this raises the event for every scanned
                // dictation, even when its name was already in the list; only the list entry is
                // de-duplicated.
                foreach (IDictationProperty dictationProp in dictationProps)
                {
                    if (!m_watchedFolderInfo.DictationsInFolder.Contains(dictationProp.DictationFileName))
                        m_watchedFolderInfo.DictationsInFolder.Add(dictationProp.DictationFileName);
                    OnNewDictationArrived(dictationProp);
                }
            }
        }

        /// <summary>
        /// GetDictationPropertiesOfAllFiles for external scan process
        /// </summary>

        private GetDictationPropertiesOfAllFilesResult GetDictationPropertiesOfAllFiles(string sFolderPath, bool bUseCache, bool bRecursive)
        {
            // disable dpi reading from sml header
            return m_dictPropController.GetDictationPropertiesOfAllFiles(sFolderPath, bUseCache, bRecursive, false);
        }

        #region Event Methods
        /// <summary>
        /// Event Method: Managed to pass the event of the controller's NEW_DICTATION to the subscriber's NEW_DICTATION.
        /// </summary>
        private void DictPropController_NewDictationEvent(int iDirectoryHandle, IDictationProperty oProperties)
        {
            // Null property objects from the controller are ignored.
            if (oProperties == null) return;
            Trace.LogDebug($"OfflineRecognitionFolderManager.DictPropController_NewDictationEvent : {oProperties.DictationFileName}");
            innerNewDictationEvent(iDirectoryHandle, oProperties);

        }

        private void innerNewDictationEvent(int iDirectoryHandle, IDictationProperty oProperties)
        {
            // Duplicate suppression: a file name is reported only once, until a delete event or a
            // disconnect takes it out of the list.
            if (m_watchedFolderInfo.DictationsInFolder.Contains(oProperties.DictationFileName))
                return;
            m_watchedFolderInfo.DictationsInFolder.Add(oProperties.DictationFileName);
            OnNewDictationArrived(oProperties);
        }

        /// <summary>
        /// Event Method: Handles the controller's DELETED_DICTATION by forgetting the deleted dictation.
        /// </summary>
        private void DictPropController_DeletedDictationEvent(int iDirectoryHandle, string sSoundFilePath)
        {
            Trace.LogDebug($"OfflineRecognitionFolderManager.DictPropController_DeletedDictationEvent : {sSoundFilePath}");
            // The deleted sound file path is compared with stored DictationFileName values;
            // removing it lets a later file with that name be reported again. Adds are guarded, so
            // the list holds no duplicates and one Remove is enough.
            if (m_watchedFolderInfo.DictationsInFolder.Contains(sSoundFilePath))
                m_watchedFolderInfo.DictationsInFolder.Remove(sSoundFilePath);
        }

        /// <summary>
        /// Event Method: Handles the controller's CHANGED_STATE_DIRECTORY by restarting the watch when the folder disconnects.
        /// </summary>
        private void DictPropController_ChangedStateDirectoryEvent(int iDirectoryHandle, string sDirectoryPath, bool bConnected)
        {
            // On a disconnect, the known names are cleared and the registered folder becomes the
            // pending folder, so the restarted watch keeps its ID. The folder is then unregistered
            // and StartWatch polls again. A connected value throws, because connections are
            // detected by ConnectionStateHandler.
            Trace.LogEnter("FolderDSManager", nameof(DictPropController_ChangedStateDirectoryEvent), "{0}, {1}, {2}", iDirectoryHandle, sDirectoryPath, bConnected);
            Trace.Log("DictPropController_ChangedStateDirectoryEvent:" + sDirectoryPath + " Connected:" + bConnected);
            if (!bConnected)
            {
                try
                {
                    m_watchedFolderInfo.DictationsInFolder.Clear();
                    m_polledFolderBeforeWatching = m_watchedFolderInfo.Folder;
                    this.removeWatchedFolder(m_watchedFolderInfo.Folder.ID);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
                finally
                {
                    try
                    {
                        // Reset before StartWatch so its "already watching" check passes even when
                        // removeWatchedFolder threw and left the old handle in place.
                        m_watchedFolderInfo = new WatchedFolderInfo(-1, null);
                        this.StartWatch(m_polledFolderBeforeWatching.Path, out string directoryId, m_polledFolderBeforeWatching.ShowSubfolderContents);
                        // StartWatch returns the pending folder's ID, so a mismatch means a new
                        // FolderItem was created; the error is logged and rethrown.
                        if (directoryId != m_polledFolderBeforeWatching.ID)
                            throw new Exception("Watched folder recieved a new directory ID. ExternalRecognitionListSource now has a different stored ID");
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        throw;
                    }
                }
                return;
            }
            throw new Exception("Folder connected event should only occur in ConnectionStateHandler");
        }
        #endregion

        private void OnNewDictationArrived(IDictationProperty dictProp)
        {
            Trace.LogEnter(nameof(OfflineRecognitionFolderManager), nameof(OnNewDictationArrived));
            if (NewDictationArrived != null)
            {
                // Each subscriber is started separately. An exception from starting one is
                // swallowed, so the remaining subscribers are still called.
                NewDictationArrived.GetInvocationList().ForEach(d => {
                    try
                    {
                        ((Action<IDictationProperty>)d).BeginInvoke(dictProp, null, null);
                    }
                    catch
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Holds the directory controller's handle, the registered FolderItem and the names of
        /// dictations already reported; each new instance starts with an empty list.
        /// </summary>
        internal class WatchedFolderInfo
        {
            internal WatchedFolderInfo(int folderHandleID, FolderItem folderItem)
            {
                this.HandleID = folderHandleID;
                this.Folder = folderItem;
                this.DictationsInFolder = new List<string>();
            }
            public int HandleID { get; set; }
            public FolderItem Folder { get; set; }
            /// <summary>
            /// Searched linearly by Contains on every new dictation event.
            /// </summary>
            public List<string> DictationsInFolder { get; set; }
        }
    }
}
