using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor;
using ValdeZa.SpeechExec.Common;


namespace ValdeZa.SpeechExec.DictController.DirectoryController
{

	/// <summary> Manages the watched directories and dispatches their file events. </summary>
	internal class DirectoryManager
	{
        #region Fields
        /// <summary> id to be used for new directory </summary>
        private long m_lNextIndex = 0;
        /// <summary> container for the watched directories </summary>
        private SafeDictionary<int, DirectoryWatcher>   m_htDirectories = new SafeDictionary<int, DirectoryWatcher>();
        /// <summary>
        /// Set through ClientManagerAssociation. HandleDirectoryEvents throws while it is null, so
        /// it must be set before any watcher can raise an event.
        /// </summary>
        private ClientManager                           m_oClientManager = null;
        private DictationPropertyControl                m_oDictationPropertyControl;
        /// <summary>
        /// Null means events are enabled. While events are disabled it holds each watcher's
        /// EnableRaisingEvents value, keyed by path, so that re-enabling can restore it.
        /// </summary>
        private Dictionary<string, bool>                m_dictOriginalEnabledState = null;
        /// <summary>
        /// Only written by SetPollingSettings. New directories take their interval from
        /// AddDirectory's argument, not from this field.
        /// </summary>
        private long                                    m_pollTimeInterval = 3000;
        /// <summary>
        /// Ids of directories added with their own polling interval. SetPollingSettings skips them,
        /// so a global change never overrides a per-directory interval.
        /// </summary>
        private HashSet<int>                            _customPollingDirectories;
        private bool                                    m_pollingEnabled;
        private bool                                    _pollingWindowsNetworkFoldersEnabled;

        #endregion

        #region public methods

        public DirectoryManager(DictationPropertyControl oDictPropControl)
		{
            m_oDictationPropertyControl = oDictPropControl;
            _customPollingDirectories = new HashSet<int>();
        }

        /// <summary> Enable FileSystem event notifications </summary>
        /// <remarks>
        /// FileSystem event notification for all watched directories are enabled or disabled
        /// The original notification-setting for each directory is restored
        /// 
        /// The main reason for dis-/enabling the event notifications is to avoid triggering
        /// dictation event changes (create, modify, move, delete) done by the dictation controller
        /// (eg when deleting a dictation or moving a dictation to a new folder). Note that external
        /// events (eg changes by other applications) could be lost during this period.
        /// </remarks>
        public bool FileSystemEventsEnabled
        {
            get
            {
                return (m_dictOriginalEnabledState == null);
            }
            set
            {
                try
                {
                    // The current state is "enabled" when no saved-state dictionary exists, so
                    // setting the same value again does nothing.
                    if (value == (m_dictOriginalEnabledState == null))
                    {
                        // no state change
                    }
                    else
                    {
                        // The dictionary is created only when disabling. When enabling, the
                        // existing one is read and then dropped.
                        if (m_dictOriginalEnabledState == null)
                            m_dictOriginalEnabledState = new Dictionary<string, bool>(m_htDirectories.Count);

                        lock (m_htDirectories.SyncRoot)
                        {
                            // A watcher added while events are disabled has no saved entry. On
                            // re-enable it falls back to true.
                            foreach (var d in m_htDirectories)
                            {
                                var pair = d.Value;

                                if (value)
                                {
                                    // restore original state
                                    pair.EnableRaisingEvents = m_dictOriginalEnabledState.ContainsKey(pair.Path) ?
                                                                m_dictOriginalEnabledState[pair.Path] : true;
                                }
                                else
                                {
                                    // save current state and disable
                                    m_dictOriginalEnabledState.Add(pair.Path, pair.EnableRaisingEvents);
                                    // Add throws if two watchers share a path. The catch below
                                    // would then silently leave the remaining watchers enabled.
                                    pair.EnableRaisingEvents = value;
                                }
                            }

                            // The dictionary is cleared only after every watcher has been
                            // restored, so the getter reports "enabled" only once all are
                            // re-enabled.
                            if (value)
                                m_dictOriginalEnabledState = null;
                        }
                    }
                }
                catch { }
            }
        }

        public ClientManager ClientManagerAssociation
        {
            get { return m_oClientManager; }
            set { m_oClientManager = value; }
        }

        /// <summary> Add directory for watching </summary>
		/// <param name="lDirectoryID"> returned directory id for watching purpose </param>
		/// <param name="sDirectoryPath"> directory to be watched </param>
		/// <param name="bWatchSubDirectories"> watch subdirectorys as well </param>
		/// <param name="lClientID"> client id, who watches the directory </param>
        /// <remarks> 
        /// If the directory is already watched for this client the function
        /// returns the id of the existing directory watch object and increments
        /// the client counter
        /// </remarks>
        public void AddDirectory(ref int lDirectoryID, string sDirectoryPath, bool bWatchSubDirectories, int lClientID, bool bForcePolling, long lPollingIntervalMilliseconds, SimpleFileInfo[] initialFileInfos, bool hasCustomPollingInterval)
		{
			lDirectoryID = -1;
            sDirectoryPath = DirectoryHelper.addMissingBackslash(sDirectoryPath);

            if (m_htDirectories == null)
			{
				ExInternalError ex = new ExInternalError("Directory manager not initialized.");
				Trace.LogError(ex);
				throw ex;
			}

			try
			{
                lock(m_htDirectories.SyncRoot)
				{
					string SearchPath = sDirectoryPath.ToLower();

					bool bAlreadyExists = false;
					int lSearchedID = -1;

					// Search all registered directorys for the desired directory
					foreach (KeyValuePair<int, DirectoryWatcher> pair in m_htDirectories)
					{
						DirectoryWatcher dir = pair.Value;

						if (dir.Path.ToLower() == SearchPath)
						{
							// Only exact matches and paths which also watch subdirectories are relevant
							if (!bWatchSubDirectories)
							{
								bAlreadyExists = true;
								lSearchedID = dir.Id;
							}
							else
							{
								if (dir.IncludeSubDirectories)
								{
									bAlreadyExists = true;
									lSearchedID = dir.Id;
								}
							}
						}

						if (bAlreadyExists)
							break;
					}

					if (bAlreadyExists && lSearchedID >= 0)
					{
                        DirectoryWatcher tmpDirectoryWatcher = m_htDirectories[lSearchedID];

						if (tmpDirectoryWatcher != null)
						{
							lDirectoryID = tmpDirectoryWatcher.Id;

							// Add client reference
							tmpDirectoryWatcher.AddClientReference(lClientID);
						}
					}
					else
					{
                        // Polling is forced with work mode 1; otherwise mode 0 is used. The
                        // interval is passed to the watcher only when it is custom; otherwise null
                        // is passed.
                        DirectoryWatcher tmpDirectoryWatcher =
                            new DirectoryWatcher(sDirectoryPath,
                                                 (enWorkMode)(bForcePolling ? 1 : 0),
                                                 bWatchSubDirectories,
                                                 initialFileInfos,
                                                 !hasCustomPollingInterval ? null : (long?)lPollingIntervalMilliseconds);

						if (tmpDirectoryWatcher != null)
						{							
							// Id generation
							lock (this) // Do not interrupt counter
							{
								lDirectoryID = (int)m_lNextIndex;
								m_lNextIndex++;
							}
							// Use the directory index as identifier for the directory

							// ...assign and connect event handler
							tmpDirectoryWatcher.Id = lDirectoryID;

                            // Set default timer and polling time for each directory. 
                            // This allows to change the settings for each directory separated at runtime
                            // e.g. if 1 out of 100 servers becomes unreleable, we can increase the timers for that one directory to another value.
                            // Otherwise, all other directories would also be checked with a higher frequency, which leads to a lot of waste of the system resources.
                            tmpDirectoryWatcher.TimerInterval = lPollingIntervalMilliseconds;

							tmpDirectoryWatcher.FileNewEvent += new FileNewEventHandler(OnNewEvent);
							tmpDirectoryWatcher.FileChangedEvent += new FileChangedEventHandler(OnChangedEvent);
							tmpDirectoryWatcher.FileDeletedEvent += new FileDeletedEventHandler(OnDeletedEvent);
							tmpDirectoryWatcher.DirectoryDeletedEvent += new DirectoryDeletedEventHandler(oDirWatched_DirectoryDeletedEvent);
							tmpDirectoryWatcher.DirectoryStateEvent += new DirectoryStateEventHandler(oDirWatched_DirectoryStateEvent);
							

							// Add first client reference
							tmpDirectoryWatcher.AddClientReference(lClientID);

                            // Settings are chosen in this order: a custom interval always enables
                            // polling; a plain polling watcher follows the global polling switch;
                            // any other watcher follows the network-folder polling switch.
                            if (hasCustomPollingInterval)
                            {
                                // if an independent/specific time interval is requested for this directory - use it
                                tmpDirectoryWatcher.SetPollingSettings(true, lPollingIntervalMilliseconds);
                            }
                            else
                            {
                                // if it's a polling watcher - use the global watcher settings
                                if (tmpDirectoryWatcher.IsPollingWatcher)
                                {
                                    tmpDirectoryWatcher.SetPollingSettings(this.m_pollingEnabled, lPollingIntervalMilliseconds);
                                }
                                // if it's a Network path - use the Network settings
                                else
                                {
                                    tmpDirectoryWatcher.SetPollingSettings(this._pollingWindowsNetworkFoldersEnabled, lPollingIntervalMilliseconds);
                                }
                            }
                            
                            // Start watching
                            tmpDirectoryWatcher.Start();
						}
						// Add to container
                        m_htDirectories.Add(lDirectoryID, tmpDirectoryWatcher);
					}

                    // This also runs when an existing watcher was reused, so a shared watcher
                    // becomes customised if any client asked for a custom interval.
                    if (hasCustomPollingInterval) _customPollingDirectories.Add(lDirectoryID);
                }
			}
			catch (Exception ex)
			{
				ExInternalError tmpEx = new ExInternalError("Adding directory has failed.", ex);
				Trace.LogError(tmpEx);
				throw tmpEx;
			}
		}

        /// <summary>
        /// Returns only watchers that poll, whether as a pure polling watcher or as event-driven
        /// with polling. The Contains check keeps each watcher in the list once.
        /// </summary>
        private DirectoryWatcher[] GetPollDirectoryWatchers()
        {
            var list = new List<DirectoryWatcher>();

            foreach (var tmpDirectory in m_htDirectories.Values)
            {
                // add only Polling watchers
                if (tmpDirectory.IsPollingWatcher ||
                    tmpDirectory.WorkModeInUse == enWorkMode.EventDrivenWithPolling)
                {
                    if (!list.Contains(tmpDirectory))
                    {
                        list.Add(tmpDirectory);
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Stores the global settings for future directories and pushes them to every polling
        /// watcher that is not customised. Non-polling watchers keep their own TimerInterval and
        /// only take the network enable flag.
        /// </summary>
        internal void SetPollingSettings(bool enabled, bool windowsNetworkFolderPollingEnabled, long timeInterval)
        {
            this.m_pollingEnabled = enabled;
            this.m_pollTimeInterval = timeInterval;
            this._pollingWindowsNetworkFoldersEnabled = windowsNetworkFolderPollingEnabled;

            foreach (var dirWatcher in GetPollDirectoryWatchers())
            {
                // pass only "Not Customized" directories, which need to use the global settings
                if (!this._customPollingDirectories.Contains(dirWatcher.Id))
                {
                    if (dirWatcher.IsPollingWatcher)
                    {
                        dirWatcher.SetPollingSettings(enabled, timeInterval);
                    }
                    else
                    {
                        dirWatcher.SetPollingSettings(windowsNetworkFolderPollingEnabled, dirWatcher.TimerInterval);
                    }
                }
            }
        }

        /// <summary>
        /// Always turns polling on for that directory. An unknown id is ignored silently. The id is
        /// not added to the customised set, so a later global SetPollingSettings can override this
        /// interval.
        /// </summary>
        internal void SetDirectoryPollingInterval(int lDirectoryID, long timeInterval)
        {
            if (m_htDirectories == null)
            {
                var tmpEx = new ExInternalError("Directory manager not initialized.");
                Trace.LogError(tmpEx);
                throw tmpEx;
            }

            try
            {
                lock (m_htDirectories.SyncRoot)
                {
                    if (m_htDirectories.ContainsKey(lDirectoryID))
                    {
                        m_htDirectories[lDirectoryID].SetPollingSettings(true, timeInterval);
                    }
                }
            }
            catch (Exception ex)
            {
                var tmpEx = new ExInternalError("Set polling interval of directory has failed.", ex);
                Trace.LogError(tmpEx);
                throw tmpEx;
            }
        }

        /// <summary> Remove directory from watching </summary>
		/// <param name="lDirectoryID"> 
		/// Which directory to remove / id of the directory
		/// </param>
		public void RemoveDirectory(int lDirectoryID)
		{
			if (m_htDirectories == null)
			{
				ExInternalError ex = new ExInternalError("Directory manager not initialized.");
				Trace.LogError(ex);
				throw ex;
			}

			bool bIamINside = false;

			try
			{
				lock (m_htDirectories.SyncRoot)
				{
					// Find the directory
					if (m_htDirectories.ContainsKey(lDirectoryID))
                    {
                        bIamINside = true;

                        DirectoryWatcher oDirWatched = m_htDirectories[lDirectoryID];

						if (oDirWatched.ClientReferencesCount == 0)
						{
							// Stop watching
							oDirWatched.Stop();
							
							// Delete from container
							m_htDirectories.Remove(lDirectoryID);

							// dispose
							oDirWatched.Dispose();
							oDirWatched = null;
						}
						else
						{
							Trace.Log("Clients still associated with this directory. Do not delete it.");
						}
					}
				}

				
			}
			catch (Exception ex)
			{
				ExInternalError exi = new ExInternalError("Removing directory has failed.", ex);
				Trace.LogError(exi);
				throw exi;
			}

			if (!bIamINside)
			{
				Trace.LogWarning("Directory item not found. Id: " + lDirectoryID.ToString());
			}
		}


		/// <summary> remove client reference for a directory </summary>
		/// <param name="lCliendID"> client id </param>
		/// <param name="lDirectoryID"> directory id </param>
        public void RemoveClientRefernceForCertainDirectory(int lCliendID, int lDirectoryID)
		{
			if (m_htDirectories == null)
			{
				ExInternalError ex = new ExInternalError("Directory manager not initialized.");
				Trace.LogError(ex);
				throw ex;
			}

            lock (m_htDirectories.SyncRoot)
            {
                if (m_htDirectories.ContainsKey(lDirectoryID))
                {
                    DirectoryWatcher oDirWatched = m_htDirectories[lDirectoryID];

                    oDirWatched.RemoveClientRefernce(lCliendID);
                }
                else
                {
                    Trace.LogWarning("Could not remove client reference for directory - directory not found. (Client/Dir) IDs: (" + lCliendID.ToString() + "/" + lDirectoryID.ToString() + ")");
                }
            }
		}


        /// <summary> remove all client references </summary>
        /// <param name="lClientID"> client id </param>
        public void RemoveClientReferneces(int lClientID)
        {
            if (m_htDirectories == null)
            {
                ExInternalError ex = new ExInternalError("Directory manager not initialized.");
                Trace.LogError(ex);
                throw ex;
            }

            ArrayList arrRemove = new ArrayList();

            try
            {
                lock (m_htDirectories.SyncRoot)
                {
                    // Search recursively all directories
                    foreach (KeyValuePair<int, DirectoryWatcher> pair in m_htDirectories)
                    {
                        DirectoryWatcher dir = pair.Value;
                        dir.RemoveClientRefernce(lClientID);

                        if (dir.ClientReferencesCount <= 0)
                        {
                            arrRemove.Add(dir.Id);
                        }
                    }

                    // Try to remove directories without any reference
                    foreach (int lId in arrRemove)
                    {
                        try
                        {
                            RemoveDirectory(lId);
                        }
                        catch (Exception ex)
                        {
                            Trace.LogWarning("Remove Directory has raised an exception");
                            Trace.LogError(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExInternalError tmpEx = new ExInternalError("Removing client referneces has failed.", ex);
                Trace.LogError(tmpEx);
                throw tmpEx;
            }
        }


        /// <summary> find the id for a directory path </summary>
        /// <param name="rlDirectoryId"> returned directory id </param>
        /// <param name="sDirectoryPath"> direcotry path to find </param>
        /// <remarks>
        /// the search takes the recursive property of the directory into account
        /// </remarks>
        public void GetDirectoryId(ref int rlDirectoryId, string sDirectoryPath)
        {
            rlDirectoryId = -1;
            sDirectoryPath = DirectoryHelper.addMissingBackslash(sDirectoryPath);

            if (m_htDirectories == null)
            {
                ExNotInitialized ex = new ExNotInitialized("DirectoryController/DirectoryManager: Initialize has not been called.");
                Trace.LogError(ex);
                throw ex;
            }

            string sDirPath = sDirectoryPath.ToLower();

            # region search output

            try
            {
                lock (m_htDirectories.SyncRoot)
                {
                    // loop over the directory watchers
                    foreach (KeyValuePair<int, DirectoryWatcher> pair in m_htDirectories)
                    {
                        DirectoryWatcher dir = pair.Value;

                        if (!dir.IncludeSubDirectories)
                        {
                            // no recursive property
                            if (dir.Path.ToLower() == sDirPath)
                            {
                                // exact match of a watched directory
                                rlDirectoryId = pair.Key;
                                break;
                            }
                        }
                        else
                        {
                            // recursive property -> partly match is ok
                            if (sDirPath.StartsWith(dir.Path.ToLower()))
                            {
                                // match
                                rlDirectoryId = pair.Key;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExInternalError tmpEx = new ExInternalError("Removing client referneces has failed.", ex);
                Trace.LogError(tmpEx);
                throw tmpEx;
            }
            #endregion

            if (rlDirectoryId == -1)
            {
                throw new ExArgument("Directory not found. Path: " + sDirectoryPath);
            }
        }

        /// <summary> stop evaluating a directory part </summary>
        public void StopWatching(int lDirectoryId)
        {
            if (m_htDirectories == null)
            {
                ExNotInitialized ex = new ExNotInitialized("DirectoryController/DirectoryManager: Initialize has not been called.");
                Trace.LogError(ex);
                throw ex;
            }

            lock (m_htDirectories.SyncRoot)
            {
                if (!m_htDirectories.ContainsKey(lDirectoryId))
                    throw new ExArgument("The directory could not be found. Id: " + lDirectoryId.ToString());

                try
                {
                    lock (m_htDirectories.SyncRoot)
                    {
                        m_htDirectories[lDirectoryId].Stop();
                    }
                }
                catch (Exception ex)
                {
                    ExInternalError exI = new ExInternalError("", ex);
                    Trace.LogError(exI);
                    throw exI;
                }
            }
        }

        /// <summary> continue evaluating a directory part </summary>
        public void ContinueWatching(int lDirectoryId)
        {
            if (m_htDirectories == null)
            {
                ExNotInitialized ex = new ExNotInitialized("DirectoryController/DirectoryManager: Initialize has not been called.");
                Trace.LogError(ex);
                throw ex;
            }

            lock (m_htDirectories.SyncRoot)
            {
                if (!m_htDirectories.ContainsKey(lDirectoryId))
                {
                    ExArgument exT = new ExArgument("The directory could not be found. Id: " + lDirectoryId.ToString());
                    Trace.LogWarning("The directory could not be found. Id: " + lDirectoryId.ToString());
                    throw exT;
                }

                try
                {
                    lock (m_htDirectories.SyncRoot)
                    {
                        m_htDirectories[lDirectoryId].Start();
                    }
                }
                catch (Exception ex)
                {
                    ExInternalError exI = new ExInternalError("", ex);
                    Trace.LogError(exI);
                    throw exI;
                }
            }
        }

        /// <summary> add a file full path which should not be scanned by the filesystemwatcher </summary>
        /// <param name="lDirectoryId"> directory id </param>
        /// <param name="sFullPath"> file, which should be ignored </param>
        public void AddFileFilterForDirectory(int lDirectoryId, string sFullPath)
        {
            if (m_htDirectories == null)
            {
                ExNotInitialized ex = new ExNotInitialized("DirectoryController/DirectoryManager: Initialize has not been called.");
                Trace.LogError(ex);
                throw ex;
            }
            lock (m_htDirectories.SyncRoot)
            {
                if (!m_htDirectories.ContainsKey(lDirectoryId))
                {
                    ExArgument exT = new ExArgument("The directory could not be found. Id: " + lDirectoryId.ToString());
                    Trace.LogWarning("The directory could not be found. Id: " + lDirectoryId.ToString());
                    throw exT;

                }
                try
                {
                    lock (m_htDirectories.SyncRoot)
                    {
                        m_htDirectories[lDirectoryId].AddIgnoreFilter(sFullPath);
                    }
                }
                catch (Exception ex)
                {
                    ExInternalError exI = new ExInternalError("Could not add filter string: " + sFullPath, ex);
                    Trace.LogError(exI);
                    throw exI;
                }
            }
        }

        /// <summary> clean up directory manager </summary>
        public void DeInitialize()
        {
            if (m_htDirectories != null)
            {
                lock (m_htDirectories.SyncRoot)
                {
                    // stop all directories
                    foreach (KeyValuePair<int, DirectoryWatcher> pair in m_htDirectories)
                    {
                        try
                        {
                            pair.Value.Stop();
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
        }
        # endregion

        # region event handler

        /// <summary> connected event from a watched directory </summary>
        /// <param name="FileName"> filename with full path </param>
        private void OnNewEvent(Int32 Id, string FileName)
        {
            HandleDirectoryEvents(enDirectoryEventType.NewFile, Id, FileName);
        }


        /// <summary>  changed event from a watched directory </summary>
        /// <param name="FileName"> filename with full path </param>
        private void OnChangedEvent(Int32 Id, string FileName)
        {
            // Changes are forwarded only for media, .xml and .selink files. Other changes are
            // dropped here.
            if ((!ExtensionConstants.fileHasMediaExtension(FileName)) &&
                (Path.GetExtension(FileName.ToLower()) != ".xml") &&
                (Path.GetExtension(FileName.ToLower()) != ".selink"))
            {
                // not interested in this file because extension is not supported
                return;
            }

            // call event handler
            HandleDirectoryEvents(enDirectoryEventType.FileModified, Id, FileName);
        }

        /// <summary> deleted event from a watched directory </summary>
        /// <param name="FileName"> filename with full path </param>
        private void OnDeletedEvent(Int32 Id, string FileName)
        {
            // call event handler
            HandleDirectoryEvents(enDirectoryEventType.FileDeleted, Id, FileName);
        }

        /// <summary> this is the base event handler for directory events </summary>
        /// <param name="nEvent"> 
        /// event type: enDirectoryEventType.NewFile / enDirectoryEventType.FileModified / enDirectoryEventType.FileDeleted
        /// </param>
        /// <param name="lId"> directory id </param>
        /// <param name="sFilename"> filename with full path </param>
		private void HandleDirectoryEvents(enDirectoryEventType nEvent, int lId, string sFilename)
		{
			Hashtable tmpClientReferences = null;

			if (m_htDirectories == null)
			{
				ExInternalError ex = new ExInternalError("Directory manager not initialized.");
				Trace.LogError(ex);
				throw ex;
			}

			if (m_oClientManager == null)            
			{
				ExInternalError ex = new ExInternalError("Client manager has not been set in directory manager.");
				Trace.LogError(ex);
				throw ex;
            }

            lock (m_htDirectories.SyncRoot)
			{
                if (!m_htDirectories.ContainsKey(lId))
				{
					ExIndexOutOfRange ex = new ExIndexOutOfRange("The directory that has raised an event could not be found. Id: " + lId.ToString());
					Trace.LogError(ex);
					throw ex;
				}

                DictationChecker lDictChecker = new DictationChecker();
                DirectoryWatcher oDirectoryWatcher = null;

                try
				{
                    oDirectoryWatcher = m_htDirectories[lId];
                    tmpClientReferences = oDirectoryWatcher.ClientReferences;
				}
				catch (Exception ex)
				{
					ExInternalError tmpEx = new ExInternalError("", ex);
					Trace.LogError(tmpEx);
					throw tmpEx;
				}

				IDictionaryEnumerator enumerator1 = tmpClientReferences.GetEnumerator();

				// Foreach ClientID which has been associated with this directory
				enumerator1.Reset();
				while (enumerator1.MoveNext())
				{
					// id of the enumerated notification client
					DictionaryEntry p1 = (DictionaryEntry)enumerator1.Current;
					int tmpClientRefId = (int)p1.Value;

                    // dictation for which file has been found
                    string sDictationFile = "";

                    // Get dictation by sound filename
                    string extension = Path.GetExtension(sFilename).ToLower();

                    // arrays which fill ".dir" (DirectDish File)
                    string[] sDirDictationFiles = new string[2];
                    int nDirTmp = 0;

                    if (nEvent != enDirectoryEventType.FileDeleted)
					{
						// LastNewFile is set before the file is resolved, so it is updated even
						// when the file turns out not to belong to a dictation.
						oDirectoryWatcher.LastNewFile = sFilename.ToLower();

						try // Try to specify to which dictation this file belongs to
						{
                            if (extension == ".dir")
                            {
                                nDirTmp = lDictChecker.FindDictations(sFilename, null, ref sDirDictationFiles);
                                if (nDirTmp == 0)
                                {
                                    // no Dictation found for this file - a Dictation is created when the sound file (not this file) is added
                                    Trace.Log("File does not belong to dictation: " + sFilename);
                                    return;
                                }

                                sDictationFile = sDirDictationFiles[0];
                            }
                            // A .dir file does not run through BelongsToDictation, because its
                            // dictations were already found above.
                            else if (extension == ".selink")
                            {
                                sDictationFile = sFilename;
                            }
                            else if (!lDictChecker.BelongsToDictation(sFilename, null, ref sDictationFile))
							{
								// no Dictation found for this file - a Dictation is created when the sound file (not this file) is added
								Trace.Log("File does not belong to dictation: " + sFilename);
								return;
							}
						}
						catch (Exception)
						{
							sDictationFile = "";
						}

						// No soundfile was be found
						if (sDictationFile == "")
						{
							// no Dictation found for this file - a Dictation is created when the sound file (not this file) is added
							Trace.Log("File does not belong to dictation - no sound file could be determined. " + sFilename);
							return; // Jump out of the search loop and wait for a new event
						}

					}
					else
					{
						bool bFound = false;

						if (extension == ".xml") 
						{
							// ignore all xml files
							return;
						}

						try // Try to specify to which dictation this file belongs to
						{
                            if (extension == ".selink")
                            {
                                sDictationFile = sFilename;
                            }
                            else if (extension == ".dir")
                            {
                                nDirTmp = lDictChecker.FindDictations(sFilename, null, ref sDirDictationFiles);
                                if (nDirTmp == 0)
                                {
                                    Trace.Log("File does not belong to dictation: " + sFilename);
                                    return;
                                }

                                sDictationFile = sDirDictationFiles[0];
                                bFound = true;
                            }
                            else
                            {
                                bFound = lDictChecker.BelongsToDictation(sFilename, null, ref sDictationFile);
                            }
						}
						catch (Exception)
						{
							bFound = false;
							// When lookup throws, the deleted file itself is treated as the
							// dictation. It is still reported only if it has a media or .selink
							// extension.
							sDictationFile = sFilename;
						}

						if (bFound)
						{
							// It must be noticed at this point, that the notifier only recognizes the deleted file, if it knows,
							// which soundfile it references
							if (sDictationFile == "")
							{
								// By default assume a directly deleted sound-file
								sDictationFile = sFilename;
							}
						}
						else // file does not belong to a dictation
						{
							if ((!ExtensionConstants.fileHasMediaExtension(sFilename)) && extension != ".selink")
							{
								// not interested in this file because extension is not supported
								return;
							}
						}
					}

                    if (extension == ".selink")
                    {
                        // speechExecLink.xml has changed
                        m_oDictationPropertyControl.SpeechExecLinkFileChanged(lId, nEvent, sDictationFile);
                        return;
                    }

                    switch (nEvent)
					{
						case enDirectoryEventType.NewFile:
						{
                            if (extension == ".dir")
                            {
                                for (int i = 0; i < nDirTmp; i++)
                                {
                                    m_oDictationPropertyControl.fireLockedDictation(lId, sDirDictationFiles[i]);
                                }
                            }
                            else
                            {
                                m_oDictationPropertyControl.NewDictation(lId, sDictationFile); 
                            }

						} break;

						case enDirectoryEventType.FileModified:
						{
							m_oDictationPropertyControl.EditedDictation(lId, sDictationFile);
						} break;

						case enDirectoryEventType.FileDeleted:
						{
                            if (extension == ".dir")
                            {
                                for (int i = 0; i < nDirTmp; i++)
                                {
                                    m_oDictationPropertyControl.fireUnlockedDictation(lId, sDirDictationFiles[i]);
                                }
                            }
                            else
                            {
                                if (sDictationFile == "")
                                {
                                    sDictationFile = sFilename;
                                }

                                // If the deleted file is the sound file itself, the dictation is
                                // deleted. If it is a companion file of a dictation, the dictation
                                // is reported as edited.
                                if (sDictationFile == sFilename)
                                {
                                    m_oDictationPropertyControl.DeletedDictation(lId, sDictationFile);
                                }
                                else
                                {
                                    m_oDictationPropertyControl.EditedDictation(lId, sDictationFile);
                                }
                            }
						} break;
					}
				}
			}
		}

        /// <summary> deleted event from a watched directory </summary>
        /// <param name="Id"> directory id </param>
        /// <param name="DirectoryName"> directory full path name </param>
        private void oDirWatched_DirectoryDeletedEvent(int Id, string DirectoryName)
        {
            m_oDictationPropertyControl.DeletedDirectory(Id, DirectoryName);
        }

        /// <summary> connection state event from a watched directory </summary>
        /// <param name="Id"> directory id </param>
        /// <param name="DirectoryName"> directory full path name </param>
        /// <param name="bConnected"> true: directory is connected ; false: directory is disconnected </param>
        private void oDirWatched_DirectoryStateEvent(int Id, string DirectoryName, bool bConnected)
        {
            m_oDictationPropertyControl.ChangedStateDirectory(Id, DirectoryName, bConnected);
        }

		# endregion
	}
}
