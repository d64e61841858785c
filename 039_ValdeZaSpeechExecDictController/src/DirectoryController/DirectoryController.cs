namespace ValdeZa.SpeechExec.DictController.DirectoryController
{
    using ValdeZa.SpeechExec.Shared.Exceptions;

    #region IDirectoryController

    /// <summary>
    /// Internal directory monitoring mechanism to handle all monitored directories.
    /// </summary>
    internal class DirectoryController : IDirectoryController
    {
        private DictationPropertyConfiguration m_oDictationPropertyConfiguration;       // dictation properties configurator...
        private DictationPropertyControl m_oDictPropControl;                            // dictation properties StateMachine

        private long m_lPollingIntervall;
        private bool m_bPollingEnabled;
        private bool _pollingWindowsNetworkFoldersEnabled;

        private ClientManager m_ClientManager;
        private DirectoryManager m_DirectoryManager;

        private int m_lDefaultClient;


        public DirectoryController(DictationPropertyConfiguration oDictationPropertyConfiguration, DictationPropertyControl oDictPropControl)
        {
            this.m_oDictationPropertyConfiguration = oDictationPropertyConfiguration;
            this.m_oDictPropControl = oDictPropControl;

            // A polling interval of 0 and polling disabled are the defaults until a caller sets
            // them.
            m_lPollingIntervall = 0;
            m_bPollingEnabled = false;

            // nothing to do until Initialize() is called
            m_ClientManager = null;
            m_DirectoryManager = null;

        }

        #region IDirectoryController Members

        /// <summary>
        /// Polling intervall in milliseconds
        /// </summary>
        public long PollingIntervall
        {
            get { return m_lPollingIntervall; }
            set
            {
                m_lPollingIntervall = value;
                // Every polling setter pushes all three settings together, so none of them can go
                // out of step. If called before Initialize they hit a null m_DirectoryManager.
                m_DirectoryManager.SetPollingSettings(this.PollingEnabled, this.PollingWindowsNetworkFoldersEnabled, this.PollingIntervall);
            }
        }

        /// <summary>
        /// True if polling is enabled (events might get lost when event buffer / internal buffer is full!)
        /// False if polling is disabled (default)
        /// </summary>
        public bool PollingEnabled
        {
            get { return m_bPollingEnabled; }
            set
            {
                m_bPollingEnabled = value;
                m_DirectoryManager.SetPollingSettings(this.PollingEnabled, this.PollingWindowsNetworkFoldersEnabled, this.PollingIntervall);
            }
        }

        /// <summary>
        /// True if polling network folders is enabled, this will rely on the internal file sistem watcher
        /// Polling can't monitor files in a network folder if the host machine disconnect the folder for automatic
        /// deletion of dictations.
        /// </summary>
        public bool PollingWindowsNetworkFoldersEnabled
        {
            get { return _pollingWindowsNetworkFoldersEnabled; }
            set
            {
                _pollingWindowsNetworkFoldersEnabled = value;
                m_DirectoryManager.SetPollingSettings(this.PollingEnabled, this.PollingWindowsNetworkFoldersEnabled, this.PollingIntervall);
            }
        }

        /// <summary>
        /// Do we run the FileChecker (FallBack) or FileSystemEventsReader
        /// </summary>
        public bool FileSystemEventsEnabled
        {
            get
            {
                // Before Initialize this property dereferences a null manager, unlike the guarded
                // methods.
                return this.m_DirectoryManager.FileSystemEventsEnabled;
            }
            set
            {
                this.m_DirectoryManager.FileSystemEventsEnabled = value;
            }
        }

        public void Initialize()
        {
            // Both dependencies come from the constructor. Failing here keeps the managers null,
            // so later calls report ExNotInitialized.
            if ((m_oDictationPropertyConfiguration == null) ||
                (m_oDictPropControl == null))
            {
                ExInternalError e = new ExInternalError("Dictation property configuration not set.");
                Trace.LogError(e);

                throw e;
            }

            m_ClientManager = new ClientManager();
            m_DirectoryManager = new DirectoryManager(m_oDictPropControl);
            // The client manager must be linked before any client or directory is added, so that
            // the directory manager can resolve client references.
            m_DirectoryManager.ClientManagerAssociation = m_ClientManager;

            EventFilter Filter = new EventFilter();
            Filter.FileChanged = true;
            Filter.FileCreated = true;
            Filter.FileDeleted = true;

            // A default client is registered for created, changed and deleted events. The
            // overloads that take no client handle attach directories and filters to this client.
            AddNotificationClient(ref m_lDefaultClient, Filter);
        }

        /// <summary>
        /// Add directory to be monitored
        /// </summary>
        /// <param name="lDirectoryHandle">Returns a reference to a directory object</param>
        /// <param name="sDirPath">Path ot the directory</param>
        /// <param name="bWatchSubDirectories">Recusrsive: Monitor subdirectories?</param>
        public void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories)
        {
            AddDirectory(ref lDirectoryHandle, sDirPath, bWatchSubDirectories, null);
        }

        /// <summary>
        /// Add directory to be monitored
        /// </summary>
        /// <param name="lDirectoryHandle">Returns a reference to a directory object</param>
        /// <param name="sDirPath">Path ot the directory</param>
        /// <param name="bWatchSubDirectories">Recusrsive: Monitor subdirectories?</param>
        /// <param name="initialFileInfos">Initial files to process</param>
        public void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories, SimpleFileInfo[] initialFileInfos)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }
            // Passing false means the directory follows the controller-wide interval that is
            // current at this moment.
            AddDirectory(ref lDirectoryHandle, sDirPath, bWatchSubDirectories, m_lDefaultClient, initialFileInfos, m_lPollingIntervall, false);
        }

        /// <summary>
        /// Add directory to be monitored
        /// </summary>
        /// <param name="lDirectoryHandle">Returns a reference to a directory object</param>
        /// <param name="sDirPath">Path ot the directory</param>
        /// <param name="bWatchSubDirectories">Recusrsive: Monitor subdirectories?</param>
        /// <param name="initialFileInfos">Initial files to process</param>
        /// <param name="pollingIntervalMilliseconds">Polling interval specified for this directory, uses Controller polling intervall if set to 0.</param>
        public void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories, SimpleFileInfo[] initialFileInfos, long pollingIntervalMilliseconds)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }
            // This overload always marks the interval as custom. Per the documentation, a value of
            // 0 falls back to the controller interval.
            AddDirectory(ref lDirectoryHandle, sDirPath, bWatchSubDirectories, m_lDefaultClient, initialFileInfos, pollingIntervalMilliseconds, true);
        }

        /// <summary>
        /// Stop to monitor the directory with the given handle.
        /// </summary>
        /// <param name="lDirectoryID">directory handle, returned by AddDirectory</param>
        /// <returns>noting</returns>
        public void RemoveDirectory(int lDirectoryID)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            RemoveDirectory(lDirectoryID, m_lDefaultClient);
        }


        /// <summary>
        /// stop controller
        /// </summary>
        /// <returns>nothing</returns>
        public void DeInitialize()
        {
            if (m_DirectoryManager != null)
            {
                m_DirectoryManager.DeInitialize();
            }
        }

        /// <summary>
        /// Add a nontification client
        /// directories that were added with this client will only deliver notifications
        /// for the given client
        /// </summary>
        /// <param name="lClientID">returns a unique client ID</param>
        /// <param name="Events">Event filter</param>
        public void AddNotificationClient(ref int lClientID, EventFilter Events)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            Client c = new Client();
            c.EventFilterConfiguration = Events;
            // AddClient takes the client by ref, so the ID is read back from it afterwards rather
            // than assigned here.
            m_ClientManager.AddClient(ref c);

            lClientID = c.ID;
        }

        /// <summary>
        /// Remove Notification client with ID lClientID
        /// </summary>
        /// <param name="lClientID">Client ID</param>
        public void RemoveClient(int lClientID)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            // remove from internal Data...
            m_ClientManager.RemoveClient(lClientID);
            // Client references are dropped from the directories as well as the client list.
            // Otherwise directories would keep pointing at the removed client.
            m_DirectoryManager.RemoveClientReferneces(lClientID);
        }

        /// <summary>
        /// Add a file filter to a notification client
        /// </summary>
        /// <param name="lClientHandle">Unique client ID</param>
        /// <param name="sFilename">Filename or filter with wild cards, i.e. *.wav</param>
        /// <returns>nothing</returns>
        public void AddFileFilter(int lClientHandle, string sFilename)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_ClientManager.AddFileFilter(lClientHandle, sFilename);
        }

        /// <summary>
        /// Remove a file filter from a client.
        /// </summary>
        /// <param name="lClientHandle">Unique client ID</param>
        /// <param name="sFileName">Filename or filter with wild cards, i.e. *.wav</param>
        public void RemoveFileFilter(int lClientHandle, string sFileName)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_ClientManager.RemoveFileFilter(lClientHandle, sFileName);
        }

        /// <summary>
        /// Remove all file filters from default client.
        /// </summary>
        public void RemoveAllFileFilters()
        {
            RemoveAllFileFilters(m_lDefaultClient);
        }

        /// <summary>
        /// Remove all file filters from a client.
        /// </summary>
        public void RemoveAllFileFilters(int lClientHandle)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_ClientManager.RemoveAllFileFilters(lClientHandle);
        }

        /// <summary>
        /// Add directory to be monitored
        /// </summary>
        /// <param name="lDirectoryHandle">Returns a reference to a directory object</param>
        /// <param name="sDirPath">Path ot the directory</param>
        /// <param name="bWatchSubDirectories">Recusrsive: Monitor subdirectories?</param>
        /// <param name="lClientHandle">Associate this directory to the creating client.</param>
        public void AddDirectory(ref int lDirectoryHandle, string sDirPath, bool bWatchSubDirectories, int lClientHandle, SimpleFileInfo[] initialFileInfos, long pollingIntervalMilliseconds, bool hasCustomPollingInterval)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            // The directory must be created first, because lDirectoryHandle is only assigned by
            // this call. Only after that can the client reference be recorded below.
            m_DirectoryManager.AddDirectory(ref lDirectoryHandle, sDirPath, bWatchSubDirectories, lClientHandle, false, pollingIntervalMilliseconds, initialFileInfos, hasCustomPollingInterval);

            // associate client to this directory
            m_ClientManager.AddDirectoryReference(lClientHandle, lDirectoryHandle);
        }

        /// <summary>
        /// Set polling interval for certain directory
        /// </summary>
        /// <param name="lDirectoryHandle">directory handle, returned by AddDirectory</param>
        /// <param name="pollingInterval">Polling interval in milliseconds</param>
        public void SetDirectoryPollingInterval(int lDirectoryHandle, long pollingInterval)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_DirectoryManager.SetDirectoryPollingInterval(lDirectoryHandle, pollingInterval);
        }

        /// <summary>
        /// Stop to monitor the directory with the given handle.
        /// </summary>
        /// <param name="lDirectoryID">directory handle, returned by AddDirectory</param>
        /// <param name="lClientID">client handle of requesting client</param>
        /// <returns>noting</returns>
        public void RemoveDirectory(int lDirectoryID, int lClientID)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            // Both reference sides are cleared before the directory is removed.
            m_ClientManager.RemoveDirectoryReference(lClientID, lDirectoryID);
            m_DirectoryManager.RemoveClientRefernceForCertainDirectory(lClientID, lDirectoryID);
            // The directory manager keeps the directory while other clients still refer to it.
            m_DirectoryManager.RemoveDirectory(lDirectoryID);
        }

        /// <summary>
        /// Return directory handle of an monitored directory.
        /// </summary>
        /// <param name="rlDirectoryId">The directory handle.</param>
        /// <param name="sDirectoryPath">The url path of the monitored directory.</param>
        public void GetDirectoryId(ref int rlDirectoryId, string sDirectoryPath)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_DirectoryManager.GetDirectoryId(ref rlDirectoryId, sDirectoryPath);
        }

        /// <summary>
        /// Stops to watch the directory.
        /// </summary>
        /// <param name="lDirectoryId">Directory handle.</param>
        public void StopWatching(int lDirectoryId)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_DirectoryManager.StopWatching(lDirectoryId);
        }

        /// <summary>
        /// Continues to watch the directory.
        /// </summary>
        /// <param name="lDirectoryId">Directory handle.</param>
        public void ContinueWatching(int lDirectoryId)
        {
            if ((m_ClientManager == null) ||
            (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_DirectoryManager.ContinueWatching(lDirectoryId);
        }

        /// <summary>
        /// Add a new file filter to a directory. A new created file only fits filter requirements if it fits at least 
        /// to settings of one of the directory's clients (for filter requirements of a client see method AddFileFilter). 
        /// </summary>
        /// <param name="lDirId">The directories handle.</param>
        /// <param name="sFullPath">The new path that will be added to the list of filters in the selected directory.</param>
        public void AddFileFilterForDirectory(int lDirId, string sFullPath)
        {
            if ((m_ClientManager == null) ||
                (m_DirectoryManager == null))
            {
                ExNotInitialized e = new ExNotInitialized("DirectoryController: Initialize has not been called.");
                Trace.LogError(e);

                throw e;
            }

            m_DirectoryManager.AddFileFilterForDirectory(lDirId, sFullPath);
        }

        /// <summary>
        /// These notification callbacks are part of the interface and do nothing in this
        /// controller.
        /// </summary>
        public void NewDictation(int lClientID, int lDirectoryHandle, IDictationProperty oProperties)
        {
        }

        public void EditedDictation(int lClientID, int lDirectoryHandle, IDictationProperty oProperties)
        {
        }

        public void DeletedDictation(int lClientID, int lDirectoryHandle, string sSoundFilePath)
        {
        }
        #endregion

    }

    #endregion

    /// <summary>
    /// Chooses which file events a client receives. All three are off until set, and Initialize
    /// turns all three on for the default client.
    /// </summary>
    internal class EventFilter
    {
        public EventFilter()
        {
            m_bFileCreated = false;
            m_bFileChanged = false;
            m_bFileDeleted = false;
        }

        #region Filters
        private bool m_bFileCreated;
        public bool FileCreated
        {
            get { return m_bFileCreated; }
            set { m_bFileCreated = value; }
        }

        private bool m_bFileChanged;
        public bool FileChanged
        {
            get { return m_bFileChanged; }
            set { m_bFileChanged = value; }
        }

        private bool m_bFileDeleted;
        public bool FileDeleted
        {
            get { return m_bFileDeleted; }
            set { m_bFileDeleted = value; }
        }
        #endregion
    }

}
