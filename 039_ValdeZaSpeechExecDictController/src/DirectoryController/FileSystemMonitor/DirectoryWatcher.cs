namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Threading;
    using ValdeZa.SpeechExec.Common.Utility;

    /// <summary>
    /// Keeps track of a watched directory by using a System.FileSystemWatcher object so that FSEs are reported as events
    /// </summary>
    internal class DirectoryWatcher : IDisposable
    {
        /// <summary>
        /// 3000 msec - timer interval for the Attempt to Open/Read the files
        /// </summary>
        private const int DEFAULT_INTERVAL_DELAY_TIMER_MILLISEC = 3000;
        /// <summary>
        /// TimerInterval ignores any nonzero value below this, so 1000 ms is rejected while 0 (off)
        /// and 3000 ms are accepted.
        /// </summary>
        private const int MIN_TIMER_INTERVAL_MILLISEC = 3000;               //   Minimum for the watcher interval    

        private bool bStopRequested = false;
        private AutoResetEvent oEvent = new AutoResetEvent(false);
        /// <summary>
        /// The thread which is used to actually process the FSEs
        /// </summary>
        private Thread oWatcher;
        private bool bIsStopped = true;
        private string m_sLastNewFile = "";
        private BaseWatcher m_watcher;

        /// <summary>
        /// member to hold the enum value of the work mode configured
        /// </summary>
        private enWorkMode m_enWorkMode;

        private enWorkMode m_enWorkModeInUse;

        private VolumeTypes m_volType;

        /// <summary>
        /// Hashtable with reference to the IDs of the associated clients who work on the directory
        /// </summary>
        private Hashtable m_htIDsOfAssociatedClients;
        private string m_strErrorInfo;
        private Exception m_exceptionInfo;
        private bool m_isPollingWatcher;

        public event FileNewEventHandler FileNewEvent;
        public event FileChangedEventHandler FileChangedEvent;
        public event FileDeletedEventHandler FileDeletedEvent;
        public event DirectoryDeletedEventHandler DirectoryDeletedEvent;
        public event DirectoryStateEventHandler DirectoryStateEvent;

        public string LastNewFile { get { return m_sLastNewFile; } set { m_sLastNewFile = value; } }

        public bool EnableRaisingEvents
        {
            get { return m_watcher.EnableRaisingEvents; }
            set { m_watcher.EnableRaisingEvents = value; }
        }

        internal void SetPollingSettings(bool enabled, long timeInterval)
        {
            if (m_isPollingWatcher)
            {
                m_watcher.TimerInterval = timeInterval;
                m_watcher.EnableRaisingEvents = enabled;
            }
            else
            {
                // An event watcher keeps raising events when polling is turned off; only its timer
                // is set to 0, while a polling watcher is switched off as a whole.
                m_watcher.TimerInterval = enabled ? timeInterval : 0;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="watchedPath">the path to be watched</param>
        /// <param name="WorkMode">the workmode used in the instance. Polled or event driven</param>
        /// <param name="bIncludeSubdirectories">indicating whether subdirectories are to be included in the monitoring</param>
        /// <param name="eventDelayMillisec">A delay interval in case files are being changed rapidly in they folder and the ReadFile of the Controller may read them as they are being changed</param>
        public DirectoryWatcher(string watchedPath, enWorkMode WorkMode, bool bIncludeSubdirectories, SimpleFileInfo[] initialFileInfos, long? eventDelayMillisec = null)
        {
            Trace.LogEnter("DirectoryWatcher", "DirectoryWatcher", "{0}, {1}, {2}", new object[] { watchedPath, WorkMode, bIncludeSubdirectories });

            m_enWorkMode = WorkMode;
            m_enWorkModeInUse = WorkMode;
            DirectoryInfo dirInfo = new DirectoryInfo(watchedPath);
            // Without an existing directory the volume type cannot be read, so a polling request
            // falls back to event-driven mode.
            if ((dirInfo.Exists == false) && (m_enWorkMode == enWorkMode.Polling))
            {
                //   If directory does not exist we can not find out what kind of device this is:
                //   Convert to a Filesystem watcher and switch to Polling if it does not exist
                m_enWorkMode = enWorkMode.EventDriven;
            }

            if (m_enWorkMode == enWorkMode.Polling)
            {
                // If VolumeInfo throws, this polling default stays and m_volType keeps its default
                // value.
                m_enWorkModeInUse = enWorkMode.Polling;     //   Default - overrule later
                try
                {
                    VolumeInfo volumeInfo = new VolumeInfo(watchedPath);
                    m_volType = volumeInfo.VolumeType;
                    // Fixed local drives keep pure polling unless the path is a Windows server
                    // path, which gets events plus polling; any other volume type gets events
                    // only.
                    if (m_volType == VolumeTypes.Fixed)
                    {
                        if (volumeInfo.IsWindowsServerPath() == true)
                        {
                            m_enWorkModeInUse = enWorkMode.EventDrivenWithPolling;
                        }
                    }
                    else
                    {
                        m_enWorkModeInUse = enWorkMode.EventDriven;
                    }
                }
                catch (Exception exc)
                {
                    Trace.LogError("Exception creating VolumeInfo - Path= " + watchedPath, null);
                    Trace.LogError(exc);
                }
            }

            string strFilter = "*.*";

            int eventDelayMillisecValueFinal = DEFAULT_INTERVAL_DELAY_TIMER_MILLISEC;
            try
            {
                // A null delay uses the 3000 ms default; a value beyond int range is cast to int,
                // not rejected.
                eventDelayMillisecValueFinal = eventDelayMillisec != null ? (int) (long) eventDelayMillisec : DEFAULT_INTERVAL_DELAY_TIMER_MILLISEC;
            }
            catch(Exception ex)
            {
                Trace.LogError("Error when calculating eventDelayMillisecValueFinal!", ex);
            }

            // Both event-driven modes share EventWatcher; the last argument turns on its extra
            // polling only for EventDrivenWithPolling.
            if ((m_enWorkModeInUse == enWorkMode.EventDriven )||(m_enWorkModeInUse == enWorkMode.EventDrivenWithPolling))
            {
                m_watcher = new EventWatcher(watchedPath, bIncludeSubdirectories, true, eventDelayMillisecValueFinal, (m_enWorkModeInUse == enWorkMode.EventDrivenWithPolling), initialFileInfos, strFilter);
            }
            else //   Polling mode
            {
                m_watcher = new PollWatcher(watchedPath, bIncludeSubdirectories, eventDelayMillisecValueFinal, initialFileInfos, strFilter);
                m_isPollingWatcher = true;
            }

            // All events from the inner watcher are routed through this object's handlers, which
            // catch and log handler exceptions so one failing subscriber does not reach the inner
            // watcher.
            m_watcher.FileNewEvent += new FileNewEventHandler(this.OnNewEvent);
            m_watcher.FileChangedEvent += new FileChangedEventHandler(this.OnChangedEvent);
            m_watcher.FileDeletedEvent += new FileDeletedEventHandler(this.OnDeletedEvent);
            m_watcher.DirectoryDeletedEvent += new DirectoryDeletedEventHandler(this.OnDirectoryDeleted);
            m_watcher.DirectoryStateEvent += new DirectoryStateEventHandler(this.OnConnectionStateEvent);

            // The thread is created here but only started by Start; a background thread does not
            // keep the process alive.
            this.oWatcher = new Thread(new ThreadStart(SystemWatch));
            this.oWatcher.IsBackground = true;
            this.oWatcher.Name = watchedPath;

            m_htIDsOfAssociatedClients=new Hashtable();
        }

        /// <summary>
        /// a public interface to dispose the object and free all the resources
        /// </summary>
        public void Dispose()
        {
            if (m_watcher != null)
            {
                // Each unsubscribe sits in its own try so one failure does not skip the rest or
                // the Dispose call.
                try { m_watcher.FileNewEvent -= new FileNewEventHandler(this.OnNewEvent); }
                catch { }

                try { m_watcher.FileChangedEvent -= new FileChangedEventHandler(this.OnChangedEvent); }
                catch { }

                try { m_watcher.FileDeletedEvent -= new FileDeletedEventHandler(this.OnDeletedEvent); }
                catch { }

                try { m_watcher.DirectoryDeletedEvent -= new DirectoryDeletedEventHandler(this.OnDirectoryDeleted); }
                catch { }

                try { m_watcher.DirectoryStateEvent -= new DirectoryStateEventHandler(this.OnConnectionStateEvent); }
                catch { }
                
                m_watcher.Dispose();
                m_watcher = null;
            }
        }

        internal bool IsPollingWatcher
        {
            get { return m_isPollingWatcher; }
        }

        /// <summary>
        /// Unique Id in monitored list 
        /// </summary>
        public int Id
        {
            get { return m_watcher.Id; }
            set { m_watcher.Id = value; }
        }

        /// <summary>
        /// the filter used by the system workmode to get only dictation files
        /// </summary>
        public string Filter
        {
            get
            {
                return m_watcher.Filter;
            }
            set
            {
                m_watcher.Filter = value;
                Trace.Log("set Filter: " + value.ToString());
            }
        }

        /// <summary>
        /// The type of the volume
        ///  Removable, Fixed, Remote, Cdrom, Ramdisk, Unknown, No Root Dir
        /// </summary>
        public VolumeTypes VolumeType
        {
            get { return m_volType; }
        }

        /// <summary>
        /// The path that the current instance is monitoring
        /// </summary>
        public string Path
        {
            get { return m_watcher.Path; }
        }


        /// <summary>
        /// interval for the file checking on this directory on Net volumes
        /// </summary>
        public virtual long TimerInterval
        {
            set
            {
                // Setting 0 on a polling watcher stops it; on an event watcher, 0 then falls
                // through and is rejected by the minimum check below.
                if (value == 0)
                {
                    if (m_watcher.TimerInterval == 0)
                    {
                        return;         // No change
                    }

                    if (m_watcher is PollWatcher)
                    {
                        m_watcher.EnableRaisingEvents = false;
                        m_watcher.TimerInterval = value;
                        Trace.Log("Set TimerInterval " + value.ToString());
                        return;
                    }
                }

                if (value >= MIN_TIMER_INTERVAL_MILLISEC)
                {
                    long prevTimerinterval = m_watcher.TimerInterval;
                    m_watcher.TimerInterval = value;
                    // Going from 0 to a valid interval turns events back on, so a watcher stopped
                    // by setting 0 resumes.
                    if ((value > 0) && (prevTimerinterval == 0))
                    {
                        m_watcher.EnableRaisingEvents = true;
                    }

                    Trace.Log("Set TimerInterval " + value.ToString());
                }
                else
                {
                    Trace.LogWarning("TimerInterval " + value.ToString() + " below minimum not allowed - value ignored");
                }

            }
            get
            {
                return m_watcher.TimerInterval;
            }
        }


        /// <summary>
        /// return the client reference count for the current directory watcher
        /// </summary>
        public int ClientReferencesCount
        {
            get
            {
                return m_htIDsOfAssociatedClients.Count;
            }
        }

        /// <summary>
        /// returns the HashTable with the references
        /// </summary>
        public Hashtable ClientReferences
        {
            get
            {
                return m_htIDsOfAssociatedClients;
            }
        }

        /// <summary>
        /// indicates if the subdirectories sill be watched too
        /// </summary>
        public bool IncludeSubDirectories
        {
            get
            {
                return m_watcher.IncludeSubdirectories;
            }
            // Setting this has no effect; subdirectory inclusion is fixed when the constructor
            // builds the inner watcher.
            set
            {
            }
        }

        /// <summary>
        /// start the watcher thread
        /// </summary>
        public void Start()
        {
            Trace.LogEnter("DirectoryWatcher", "Start");
            // A Thread can be started only once, so a second Start while running is skipped; after
            // Stop, the flag allows Start again, which would throw.
            if (this.bIsStopped)
            {
                this.oWatcher.Start();
                this.bIsStopped = false;
            }
        }

        /// <summary>
        /// stop the watcher thread
        /// </summary>
        public void Stop()
        {
            Trace.LogEnter("DirectoryWatcher", "Stop");
            // The flag is set before the wake-up so the loop in SystemWatch exits instead of
            // waiting again.
            this.bStopRequested = true;
            m_watcher.SignalStop();

            if (!this.bIsStopped)
            {
                if (this.oEvent != null)
                {
                    this.oEvent.Set();	// Wake up
                }
                if (this.oWatcher != null)
                {
                    // Join blocks until SystemWatch ends, so Stop must not be called from the
                    // watcher thread itself or from a handler that thread waits on.
                    this.oWatcher.Join();
                }
            }
            this.bIsStopped = true;	// Just in case
        }

        /// <summary>
        /// indicates if the processing wich involves the watcher has been stopped
        /// </summary>
        public bool IsStopped
        {
            get
            {
                return this.bIsStopped;
            }
        }

        /// <summary>
        /// add a file type which will be ignored in the process of file system monitoring
        /// </summary>
        /// <param name="strFilter"></param>
        public void AddIgnoreFilter(string strFilter)
        {
            Trace.LogEnter("DirectoryWatcher", "AddIgnoreFilter", "{0}", new object[] { strFilter });
            m_watcher.AddIgnoreFilter(strFilter);
        }

        /// <summary>
        /// add a client information to the hashtable
        /// </summary>
        /// <param name="lClientID"></param>
        public void AddClientReference(int lClientID)
        {
            Trace.LogEnter("DirectoryWatcher", "AddClientReference", "{0}", new object[] { lClientID });
            // Each client ID is stored once, so repeated adds do not raise the count and one
            // remove drops it.
            if (!m_htIDsOfAssociatedClients.Contains(lClientID))
            {
                m_htIDsOfAssociatedClients.Add(lClientID, lClientID);
            }

        }

        /// <summary>
        /// remove client information from the hashtable
        /// </summary>
        /// <param name="lClientID"></param>
        public void RemoveClientRefernce(int lClientID)
        {
            Trace.LogEnter("DirectoryWatcher", "RemoveClientRefernce", "{0}", new object[] { lClientID });
            if (m_htIDsOfAssociatedClients.Contains(lClientID))
            {
                m_htIDsOfAssociatedClients.Remove(lClientID);
            }
        }

        void SystemWatch()
        {
            Trace.LogEnter("DirectoryWatcher", "SystemWatch");
            try
            {
                // Polling watchers are not enabled here; their raising of events is governed by
                // the polling settings and the timer interval.
                if (m_isPollingWatcher == false)
                {
                    m_watcher.EnableRaisingEvents = true;
                }

                // The loop only keeps the thread alive until Stop; the events are raised by the
                // inner watcher, not by this loop.
                while (!bStopRequested)
                {
                    this.oEvent.WaitOne();
                }

            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in DirectoryWatcher Thread - id= " + Thread.CurrentThread.ManagedThreadId.ToString(), null);
                Trace.LogError(exc);
            }
            bIsStopped = true;
            // Events are turned off whenever the thread ends, whether by Stop or by an exception.
            m_watcher.EnableRaisingEvents = false;
        }

        /// <summary>
        ///A file in the monitored directory is created
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewEvent(int Id, string FileName)
        {
            try
            {
                if (FileNewEvent != null)
                {
                    FileNewEvent(Id, FileName);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in FileNewEvent()", exc);
            }
        }

        /// <summary>
        /// A file in the monitored directory is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangedEvent(int Id, string FileName)
        {
            try
            {
                if (FileChangedEvent != null)
                {
                    FileChangedEvent(Id, FileName);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in FileChangedEvent()", exc);
            }
        }

        /// <summary>
        /// A file in the monitored directory is deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeletedEvent(int Id, string FileName)
        {
            try
            {
                if (FileDeletedEvent != null)
                {
                    FileDeletedEvent(Id, FileName);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in FileDeletedEvent()", exc);
            }
        }

        private void OnDirectoryDeleted(int Id, string FileName)
        {
            try
            {
                if (DirectoryDeletedEvent != null)
                {
                    DirectoryDeletedEvent(Id, FileName);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in DirectoryDeletedEvent()", exc);
            }
        }

        private void OnConnectionStateEvent(int Id, string FileName, bool bConnected)
        {
            try
            {
                if (DirectoryStateEvent != null)
                {
                    DirectoryStateEvent(Id, FileName, bConnected);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError("Exception in DirectoryStateEvent()", exc);
            }
        }

        public enWorkMode WorkModeInUse
        {
            get
            {
                return m_enWorkModeInUse;
            }
        }
    }

}
