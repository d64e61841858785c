/*
 * Connects a watched folder to the speech recognition queue. The constructor only stores the
 * folder path, the subfolder flag, the dictation property control and the queue interfaces.
 * Initialize builds the folder manager, the list source and the list coordinator from them.
 * Initialize must run before Deinitialize, because Deinitialize dereferences the folder manager
 * and list source that Initialize creates. The list source receives the watched path last, after
 * the coordinator has been built around it. Deinitialize hands it an empty path.
 */
using System;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;

namespace SEEDNSSrServerImpl.FolderWatcher
{
    public class FolderWatcherManager : IDeinitializableComponent
    {
        /// <summary>
        /// Empty until the constructor sets it. It is the same empty value that Deinitialize passes
        /// back to the list source.
        /// </summary>
        string _watchedFolderPath = "";
        private ExternalRecognitionListCoordinator _externalRecognitionListCoordinator;
        private ExternalRecognitionListSource _externalRecognitionListSource;
        SRServerFolderManager _srServerFolderManager;
        private DictationPropertyControl _dictationPropertyControl;
        private ISRQueueManagerStatus _queueManagerStatus;
        private ISRQueueManagerController _queueManagerController;
        private bool _watchFirstLevelSubfolders;

        public FolderWatcherManager(string WatchedFolderPath, bool WatchFirstLevelSubfolders,
                    DictationPropertyControl dictationPropertyControl,
                    ISRQueueManagerController QueueManagerController,
                    ISRQueueManagerStatus QueueManagerForStatus)
        {
            _watchedFolderPath = WatchedFolderPath;
            _watchFirstLevelSubfolders = WatchFirstLevelSubfolders;
            _dictationPropertyControl = dictationPropertyControl;
            _queueManagerController = QueueManagerController;
            _queueManagerStatus = QueueManagerForStatus;
        }

        #region IDeinitializableComponent Members

        public void Initialize()
        {
            Trace.LogEnter(typeof(FolderWatcherManager).ToString(), "Initialize");

            // SRServerFolderManager.Initialize traces and rethrows any failure. An exception here
            // leaves the list source and coordinator unset, so a later Deinitialize would fail on
            // them.
            _srServerFolderManager = new SRServerFolderManager();
            _srServerFolderManager.Initialize(_dictationPropertyControl);
            _externalRecognitionListSource = new ExternalRecognitionListSource(_srServerFolderManager);
            _externalRecognitionListCoordinator = new ExternalRecognitionListCoordinator(_externalRecognitionListSource, _queueManagerController, null);
            // The subfolder flag picks the watch depth: true watches the top folder and its direct
            // children, false watches only the top folder.
            _externalRecognitionListSource.SetDictationSourcePath(_watchedFolderPath, _watchFirstLevelSubfolders ? FileSystemWatcherSubfolderHierarchyLevelsEnum.TopLevelAndFirstLevelChildren : FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
        }

        public void Deinitialize()
        {
            Trace.LogEnter(typeof(FolderWatcherManager).ToString(), "Deinitialize");
            // Relies on Initialize having created both objects.
            _srServerFolderManager.Deinitialize();
            _externalRecognitionListSource.SetDictationSourcePath("", FileSystemWatcherSubfolderHierarchyLevelsEnum.OnlyTopLevel);
        }

        #endregion

        void StartQueue()
        {
            Trace.LogEnter(typeof(FolderWatcherManager).ToString(), "StartQueue");
            try
            {
                _queueManagerController.PingDragon();
                _queueManagerController.Start();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
    }
}
