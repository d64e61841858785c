using System;
using System.IO;
using System.Collections.Generic;
using System.Timers;
using System.ComponentModel;

using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
  /*
   * Watches a directory for changes.  Events are fired that indicate:
   * + New file has appeared
   * + File has changed
   * + File has been deleted
   * */
  internal class EventWatcher : BaseWatcher {
    #region Events
    public override event FileNewEventHandler FileNewEvent;
    public override event FileChangedEventHandler FileChangedEvent;
    public override event FileDeletedEventHandler FileDeletedEvent;
    public override event DirectoryDeletedEventHandler DirectoryDeletedEvent;
    public override event DirectoryStateEventHandler DirectoryStateEvent;
    #endregion // Events

    /// <summary>
    /// Used only when events are not delayed. Each new file gets its own one-shot timer that calls
    /// OnTimerForNewEvent.
    /// </summary>
    private fireTimer timedout;
    /// <summary>
    /// Used only when events are delayed. This is the handler for the shared LogFileTimer that
    /// flushes the whole FileList in one go.
    /// </summary>
    private fireTimer timedoutAll;

    private SEFileSystemWatcher m_watcher;
    private SEFileSystemWatcher m_directorywatcher;
    /// <summary>
    /// Pending events, keyed by full file path. A path holds at most one pending event type. Lock
    /// SyncRoot around every change to it.
    /// </summary>
    private CachedFileList FileList = new CachedFileList();
    /// <summary>
    /// Polling snapshot of the folder, keyed by directory path. Only polling rebuilds it; events
    /// received between polls keep it up to date.
    /// </summary>
    private FileSystemCache m_fileSystemCache = new FileSystemCache();
    /// <summary>
    /// Holds the previous snapshot only while CompareFolderContent runs. It is null at all other
    /// times, and UpdateItemInPollingCache checks for that.
    /// </summary>
    private FileSystemCache m_lastFsCache = null;
    public LogFileTimer timer;

    private bool m_bDelayEvents;
    private ConnectionStateHandler m_dirStateHandler = null;
    private int m_lIntervalDelayTimer;
    private bool _isPollingEnabled;
    private System.Timers.Timer PollTimer = null;

    public EventWatcher(string Path, bool IncludeSubdirectories, bool DelayEvents, int IntervalDelayTimer, bool isPollingEnabled, SimpleFileInfo[] initialFileInfos, string filter) {
      Trace.LogEnter("EventWatcher", "EventWatcher", "{0}, {1}, {2}, {3}, {4}",
        Path, IncludeSubdirectories, DelayEvents, IntervalDelayTimer, isPollingEnabled);
            
      base.m_clientId = 0;
      m_strPath = Path;
      m_bIncludeSubdirectories = IncludeSubdirectories;
      m_lIntervalDelayTimer = IntervalDelayTimer;
      _isPollingEnabled = isPollingEnabled;

      FileList.Clear();

      m_bDelayEvents = DelayEvents;  
    
      timer = null;
      timedout = null;
 
      // Normal FileSystemWatcher object creation
      m_watcher = new SEFileSystemWatcher("filewatcher");

      // This must come after m_watcher is created, because the Filter property reads and writes
      // m_watcher.Filter. It must come before the cache is filled, because DirectoryCache is built
      // with the current Filter.
      Filter = filter;

      DirectoryInfo d = new DirectoryInfo(Path);
      // Only generate the cache because it is all we need
      FillDirectoryCache(d,ref m_fileSystemCache, initialFileInfos);  

      // The file watcher and the folder watcher stay separate. Each has its own NotifyFilter, so
      // folder events never show up as file events.
      configureFileSystemWatcher(Path);
      registerFileSystemWatcherEvents();

      // Normal FileSystemWatcher object creation
      m_directorywatcher = new SEFileSystemWatcher("directorywatcher");

      configureDirectoryWatcher(Path);
      registerDirectoryWatcherEvents();

      m_dirStateHandler = new ConnectionStateHandler(m_strPath, 5000);
      m_dirStateHandler.ConnectionStateEvent += 
        new ConnectionStateEventHandler(OnConnectionStateChanged);

      // Create timer for timeout which will be used to fire event
      if (m_bDelayEvents)
      {
          // Only one of the two timer delegates is created. The other one stays null, and the
          // event handlers choose their branch with m_bDelayEvents.
          timedoutAll = new fireTimer(OnTimerForAllEvents);
      }
      else
      {
          timedout    = new fireTimer(OnTimerForNewEvent);
      }

      // Check if polling is enabled. We will check the caches for any
      // changes in files or directories within the specified folder.
      if (isPollingEnabled == true)
      {
        // Create timer and register event handlers
        PollTimer = new System.Timers.Timer();
        // The polling timer stays disabled here. It starts through TimerInterval or after the
        // connection is lost.
        PollTimer.Elapsed += new ElapsedEventHandler(OnPollingTimer);
        PollTimer.Enabled = false;
      }
    }
    
    /// <summary>
    /// Handlers are detached before the timers and the state handler are stopped. This way no
    /// watcher callback arrives while those objects are being torn down.
    /// </summary>
    public override void Dispose()
    {
      Trace.LogEnter("EventWatcher", "Dispose");

      unregisterFileSystemWatcherEvents();
      unregisterDirectoryWatcherEvents();

      try
      {
        m_watcher.Dispose();
      }
      catch
      {
      }

      try
      {
        m_directorywatcher.Dispose();
      }
      catch
      {
      }

      // Release the activity polling resources
      if (PollTimer != null)
      {
        try
        {
          PollTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OnPollingTimer);
        }
        catch
        {
        }

        StopPollingTimer();
        PollTimer.Dispose();
        PollTimer = null;
      }

      if (timer != null)
      {
        try
        {
          // Detaches the delegate that StartEventTimer attached, so a flush that is still running
          // cannot reach this instance after disposal.
          timer.OnTimer -= timedoutAll;
        }
        catch
        {
        }

        timer.StopTimer();
        timer = null; 
      }      

      if (m_dirStateHandler != null)
      {
        try
        {
          m_dirStateHandler.ConnectionStateEvent -=
            new ConnectionStateEventHandler(OnConnectionStateChanged);
        }
        catch
        {
        }

        m_dirStateHandler.Stop();
        m_dirStateHandler = null;
      }
    }

    /// <summary>
    /// Set up the file system watcher object
    /// </summary>
    /// <param name="directoryPath"></param>
    private void configureDirectoryWatcher(string directoryPath)
    {
      Trace.LogEnter("EventWatcher", "configureDirectoryWatcher", "{0}", directoryPath);
      configureWatcherObject(m_directorywatcher, directoryPath, NotifyFilters.DirectoryName);
    }

    /// <summary>
    /// Set up the file system watcher object
    /// </summary>
    /// <param name="directoryPath"></param>
    private void configureFileSystemWatcher(string directoryPath)
    {
      Trace.LogEnter("EventWatcher", "configureFileSystemWatcher", "{0}", directoryPath);

      configureWatcherObject(m_watcher, directoryPath,
                             NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite);
    }

    private void configureWatcherObject(SEFileSystemWatcher watcher, string directoryPath, NotifyFilters notifyFilters) {
      Trace.LogEnter("EventWatcher", "configureWatcherObject", "{0}", directoryPath);

      // Any setup failure is logged and rethrown, so the constructor fails instead of producing a
      // half-configured watcher.
      try {
        watcher.Filter = (watcher == m_watcher) ? Filter : "*.*";
        watcher.Path = directoryPath;
        watcher.IncludeSubdirectories = m_bIncludeSubdirectories;
        watcher.InternalBufferSize = 65536;  // Largest buffer size allowed!
        watcher.NotifyFilter = notifyFilters;
      }
      catch (System.Exception ex) {
        Trace.LogError(ex);
        throw;
      }
    }

    /**
     * This method registers the callback functions for the
     * FileSystemWatcher object events.
     * */
    private void registerDirectoryWatcherEvents() {
      Trace.LogEnter("EventWatcher", "registerDirectoryWatcherEvents");

      // Detaching first means that a second registration cannot attach each handler twice.
      unregisterDirectoryWatcherEvents();

      m_directorywatcher.Deleted += new FileSystemEventHandler(OnDirectoryDeleted);
      m_directorywatcher.Renamed += new RenamedEventHandler(OnDirectoryRenamed);
      m_directorywatcher.Created += new FileSystemEventHandler(OnDirectoryCreated);
    }

    private void unregisterDirectoryWatcherEvents() {
      Trace.LogEnter("EventWatcher", "unregisterDirectoryWatcherEvents");

      if (m_directorywatcher == null) {
        return;
      }

      // Avoid possible exceptions!
      try {
        m_directorywatcher.Deleted -= new FileSystemEventHandler(OnDirectoryDeleted);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_directorywatcher.Renamed -= new RenamedEventHandler(OnDirectoryRenamed);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_directorywatcher.Created -= new FileSystemEventHandler(OnDirectoryCreated);
      }
      catch { 
        // Nothing to do, event was not registered
      }
    }

    private void registerFileSystemWatcherEvents() {
      Trace.LogEnter("EventWatcher", "registerFileSystemWatcherEvents");

      m_watcher.Created  += new FileSystemEventHandler(OnCreated);
      m_watcher.Changed  += new FileSystemEventHandler(OnChanged);
      m_watcher.Deleted  += new FileSystemEventHandler(OnDeleted);
      m_watcher.Renamed  += new RenamedEventHandler  (OnRenamed);
      m_watcher.Error    += new ErrorEventHandler    (OnError);
      m_watcher.Disposed += new EventHandler         (OnDisposed);
    }

    private void unregisterFileSystemWatcherEvents() {
      Trace.LogEnter("EventWatcher", "unregisterFileSystemWatcherEvents");

      if (m_watcher == null) {
        return;
      }

      // Avoid possible exceptions!
      try {
        m_watcher.Created -= new FileSystemEventHandler(OnCreated);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_watcher.Changed -= new FileSystemEventHandler(OnChanged);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_watcher.Deleted -= new FileSystemEventHandler(OnDeleted);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
       m_watcher.Renamed -= new RenamedEventHandler(OnRenamed);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_watcher.Error -= new ErrorEventHandler(OnError);
      }
      catch { 
        // Nothing to do, event was not registered
      }

      // Avoid possible exceptions!
      try {
        m_watcher.Disposed -= new EventHandler(OnDisposed);
      }
      catch { 
        // Nothing to do, event was not registered
      }
    }

    
    /*
     * "Filter" property (mask to be applied to filtering event activity)
     * */
    public override string Filter {
      get {
        return m_watcher.Filter;
      }
      set {
        m_watcher.Filter = value;
      }
    }

    
    /*
     * Gets or sets a value indicating whether this FileSystemWatcher object 
     * is enabled.
     * */
    public override bool EnableRaisingEvents {
      get {
        return base.EnableRaisingEvents;
      }
      // The outer flag is set first, so FixupFSWatcherEnableRaisingEventValues can later push it
      // to the watchers. This matters when setting it on a watcher fails here, for example while
      // the folder is unreachable.
      set {
        base.EnableRaisingEvents = value;

        try
        {
            m_watcher.EnableRaisingEvents = value;
        }
        catch
        {
        }

        try
        {
            m_directorywatcher.EnableRaisingEvents = value;
        }
        catch
        {
        }

        // When enabled, the connection monitor starts. When disabled, it stops, so state events
        // only arrive while watching is on.
        if (value == true) {
          m_dirStateHandler.Start(true);
        } else {
          m_dirStateHandler.Stop();
        }
      }
    }    


    /*
     * Gets or sets a value representing an activity polling interval.
     * */
    public override long TimerInterval {
      get {
        return base.TimerInterval;
      }
      set {
        // Ignored when polling is disabled. A value of zero or less stops polling without changing
        // the stored interval.
        if (_isPollingEnabled == true)
        {
            if (value > 0)
            {
                // Stop the polling, reset the timer interval and start again
                base.TimerInterval = value;
                // StartPollingTimer does nothing while the timer runs, so an interval change made
                // during a poll takes effect at the next start.
                PollTimer.Interval = value;
                StartPollingTimer();
            }
            else
            {
                // Value is zero, stop the timer
                StopPollingTimer();
            }
        }
      }
    }

    /**
     * Starts the activity polling timer.
     * */
    private void StartPollingTimer()
    {
      Trace.LogEnter("EventWatcher", "StartPollingTimer");

      // No new poll is scheduled while the caches are being cleared after a disconnect.
      if (m_bStopCurrentAction) {
        return;
      }

      // Both conditions are needed: this guards against a double start and against a zero
      // interval.
      if ((PollTimer.Enabled == false) && (TimerInterval > 0))
      {
        PollTimer.Interval = TimerInterval;
        PollTimer.Start();
      }
    }

    /**
     * Stops the activity polling timer.
     * */
    private void StopPollingTimer()
    {
      Trace.LogEnter("EventWatcher", "StopPollingTimer");

      if (PollTimer.Enabled == true)
      {
        PollTimer.Stop();
      }
    }


    /**
     * Called when the activity polling period has elapsed.
     * */
    private void OnPollingTimer(Object source, ElapsedEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnPollingTimer");
            
      Trace.Log("EventWatcher.OnPollingTimer: starting for " + m_strPath);

      // Take the opportunity to fixup any FileSystemWatcher enabled state values
      FixupAllFSWatcherEnableRaisingEventValues();

      if (EnableRaisingEvents == false)
      {
        Trace.Log("EventWatcher.OnPollingTimer: events not enabled for " + m_strPath);
      }
      else
      {
        // The timer is stopped for the length of the comparison and restarted in the finally
        // block, so slow scans of a network folder never overlap.
        StopPollingTimer();

        if (m_bStopCurrentAction) {
          return;
        }

        try {
          // No scan is made while the folder is offline. Otherwise every cached directory would be
          // missing and reported as deleted.
          if (m_dirStateHandler.Connected == true)
          {
            // Lock the cache while we change its values
            lock (FileList.SyncRoot)
            {
              CompareFolderContent();
            }
          }
        }
        finally {
          StartPollingTimer();

          Trace.Log("EventWatcher.OnPollingTimer: finished for: " + m_strPath);
        }
      }
    }

    /**
     * Fixup the enable raising events value in any file system watchers
     **/
    private void FixupAllFSWatcherEnableRaisingEventValues()
    {
      Trace.LogEnter("EventWatcher", "FixupAllFSWatcherEnableRaisingEventValues");

      FixupFSWatcherEnableRaisingEventValues(m_watcher);
      FixupFSWatcherEnableRaisingEventValues(m_directorywatcher);
    }

    /**
     * Fixup the enable raising events value in the specified watcher
     **/
    private void FixupFSWatcherEnableRaisingEventValues(SEFileSystemWatcher watcher)
    {
      Trace.LogEnter("EventWatcher", "FixupFSWatcherEnableRaisingEventValues");
      try
      {
          // Exceptions are only logged, because the next tick tries again.
          if (watcher.EnableRaisingEvents != this.EnableRaisingEvents)
          {
              watcher.EnableRaisingEvents = this.EnableRaisingEvents;
          }
      }
      catch (Exception ex)
      {
          Trace.LogDebug("EventWatcher FixupFSWatcherEnableRaisingEventValues: {0}",
                        ex.ToString());
      }
    }

    /**
     * Fill the cache with the current folder content
     * */
    private void FillDirectoryList(ref FileSystemCache fsCache)
    {
      // The cache is cleared first, so entries from a previous fill never survive into the new
      // snapshot.
      Trace.LogEnter("EventWatcher", "FillDirectoryList");
      
      // clean all the data
      fsCache.Clear();

      // set complete cache with all sub dir +files
      DirectoryInfo d = new DirectoryInfo(m_strPath);
      FillDirectoryCache(d, ref fsCache, null);
    }

    /// <summary>
    /// Do a request to fill the cache
    /// </summary>
    /// <param name="d">Directory that needs to be added</param>
    private void FillDirectoryCache(DirectoryInfo d, ref FileSystemCache fsCache, SimpleFileInfo[] initialFileInfos)
    {
      Trace.LogEnter("EventWatcher", "FillDirectoryCache");

      // This stops the recursion early during a disconnect cleanup.
      if (m_bStopCurrentAction == true) {
        return;
      }

      try
      {
        // initialFileInfos, when given, seeds each directory entry. Polling passes null, so it
        // reads the disk.
        DirectoryCache cache = new DirectoryCache(d.FullName, Filter, initialFileInfos);
        fsCache.Add(d.FullName, cache);

        // Check if subdirectory must also be included
        if (m_bIncludeSubdirectories == true)
        {
          // Recurses depth-first. Each subdirectory becomes its own key in fsCache, not a child of
          // its parent.
          foreach (DirectoryInfo subd in d.GetDirectories()) 
          {
            FillDirectoryCache(subd, ref fsCache, initialFileInfos);
          }
        }
      }
      catch (Exception ex)
      {
        // A directory that cannot be read is left out, together with its subtree. On the next
        // comparison it then looks deleted.
        Trace.LogError(ex.Message, null);
      }
    }

    private void FileCreatedDuringPolling(FileInfoClass fileInfo)
    {
      Trace.LogEnter("EventWatcher", "FileCreatedDuringPolling");
      fireFileNewEvent(m_clientId, fileInfo.FullName);
    }

    private void FileChangedDuringPolling(FileInfoClass fileInfo)
    {
      Trace.LogEnter("EventWatcher", "FileChangedDuringPolling");
      fireFileChangedEvent(m_clientId, fileInfo.FullName);
    }

    private void FileDeletedDuringPolling(FileInfoClass fileInfo)
    {
      Trace.LogEnter("EventWatcher", "FileDeletedDuringPolling");
      fireFileDeletedEvent(m_clientId, fileInfo.FullName);
    }

    // Compare the current folder content with the previous folder content
    private void CompareFolderContent()
    {
      Trace.LogEnter("EventWatcher", "CompareFolderContent");

      try {
        Trace.Log("EventWatcher.CompareFolderContent: start");

        if (m_bStopCurrentAction == true)
        {
            return;
        }


        // Pending watcher events are flushed before the snapshot is replaced, so they are reported
        // before any difference that polling finds.
        if (FileList.Count > 0)
        {
            OnTimerForAllEvents(null);
        }

        m_lastFsCache = null;
        // The current snapshot becomes the "previous" one. While it is held here,
        // UpdateItemInPollingCache makes no changes.
        m_lastFsCache = m_fileSystemCache;

        m_fileSystemCache = createEmptyFileSystemCache();
        
        // Set the data
        FillDirectoryList(ref m_fileSystemCache);

        // Now determine which directories and their files were
        // (A) Created
        // (B) Deleted
        // (C) Changed
        foreach (KeyValuePair<string, DirectoryCache> kvp in m_lastFsCache)
        {
          // The stop flag is checked in each loop, so a disconnect cleanup can end a long
          // comparison early.
          if (m_bStopCurrentAction == true)
          {
              return;
          }

          DirectoryCache oneDir = kvp.Value;
          if (oneDir != null)
          {
            // Now compare the old directory with the newly acquired directory
            CompareDirectory(oneDir);
          }
        }

        // Ones that weren't checked are directories that have been newly created
        // The individual files within these Directories can be considered 'New Files'
        foreach (KeyValuePair<string, DirectoryCache> kvp in m_fileSystemCache)
        {
          DirectoryCache oneDir = kvp.Value;
          
          // Directories that CompareDirectory did not mark Checked are absent from the old
          // snapshot. All their files are reported as new.
          if (oneDir != null && !oneDir.Checked)
          {
            // The whole directory is new so all files within it also are!
            foreach (KeyValuePair<string, FileInfoClass> kvpinfo in oneDir.GetFiles())
            {
              if (m_bStopCurrentAction == true)
              {
                  return;
              }
              FileInfoClass fileInfo = kvpinfo.Value;
              if ( ! IsFileFiltered(fileInfo) ) {
                FileCreatedDuringPolling(fileInfo);
              }
            }            
          }
        }

        // The ignore filter is reset once per comparison, after all events have been fired.
        ResetIgnoreFilter();

      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
      finally {
        // Setting this back to null turns updates from watcher events back on in
        // UpdateItemInPollingCache.
        m_lastFsCache = null;
        Trace.Log("EventWatcher.CompareFolderContent: end");
      }
    }

    private FileSystemCache createEmptyFileSystemCache()
    {
      Trace.LogEnter("EventWatcher", "createEmptyFileSystemCache");
      return new FileSystemCache();
    }

    /// <summary>
    /// Flags every old entry whose path starts with FullName. Subdirectories of a deleted folder
    /// are then skipped, and the deleted event is not raised again for each of them.
    /// </summary>
    private void MarkDeleted(string FullName)
    {
      Trace.LogEnter("EventWatcher", "MarkDeleted", "{0}", FullName);

      System.Collections.IDictionaryEnumerator enumerate =
      (System.Collections.IDictionaryEnumerator)m_lastFsCache.GetEnumerator();

      while (enumerate.MoveNext())
      {
        DirectoryCache d = (DirectoryCache)enumerate.Value;
        // This is a plain prefix match, so a sibling whose name begins with the same text is
        // flagged too. For example, "C:\a" matches "C:\ab".
        if ((d != null) && d.FullPath.StartsWith(FullName))
        {
          d.Delete = true;
        }
      }
      
    }

    // Have to also look at files within the Directory!
    private void CompareDirectory(DirectoryCache dirCache)
    {
      Trace.LogEnter("EventWatcher", "CompareDirectory");

      if (dirCache == null)
      {
        return;
      }

      DirectoryCache LatestEntry = null;

      // Find the matching entry in the 'latest folder content' cache
      try
      {
        // A lookup failure is only logged. LatestEntry stays null and the directory is treated as
        // deleted.
        m_fileSystemCache.TryGetValue(dirCache.FullPath, out LatestEntry);
      }
      catch(Exception ex)
      {
        Trace.Log("EventWatcher.CompareDirectory: m_fileSystemCache.TryGetValue failed"
          + ex.ToString());
      }

      // A missing directory raises one DirectoryDeletedEvent, and its files get no per-file
      // deleted events.
      if (LatestEntry == null)
      {
        // Can't find the directory in the 'latest folder content' cache
        // So it must have been deleted
        if (dirCache.Delete == false)
        {
       
        // Should fire a Directory Deleted event
        DirectoryDeletedEvent.Invoke(m_clientId, dirCache.FullPath);

        MarkDeleted(dirCache.FullPath);		// All files within are also considered deleted ...
        }

        // Irrespective of whether directory existed or not then the
        // sub-directories and files within it are considered meaningless now
        return;      
      }
      
      // Need to flag what we checked in the 'latest folder content' cache
      dirCache.Checked = true;
      // Both sides are flagged. The new-directory loop in CompareFolderContent uses the flag on
      // the new entry.
      LatestEntry.Checked = true;
      
      // Now iterate over each file where there is an entry matching the same
      // key in the 'Latest folder content' cache
      foreach (KeyValuePair<string, FileInfoClass> kvpfe in LatestEntry.GetFiles())
      {
        FileInfoClass LatestEntryFileInfo = kvpfe.Value;
            
        // Find a matching entry
        if (dirCache.Contains(LatestEntryFileInfo.FullName) == true)
        {
          // Check it to see if it changed
          FileInfoClass previousEntry = null;
          
          // if we found the file AND the datetime's are different -> Changed
          if ( dirCache.GetFiles().TryGetValue(LatestEntryFileInfo.FullName, out previousEntry ) &&
            ! DictationPropertyControl.compareCacheDateTimesForEquality(LatestEntryFileInfo.LastWriteTime, previousEntry.LastWriteTime) &&
            ! IsFileFiltered(LatestEntryFileInfo) ) {
            
            FileChangedDuringPolling(LatestEntryFileInfo);
          }
        }
        else // if there was no matching file anymore we see it as a new file
        {
          // It has been created!
          if ( ! IsFileFiltered(LatestEntryFileInfo) ) {
          
            FileCreatedDuringPolling(LatestEntryFileInfo);
          }
        }
      }

      // The remaining ones are deleted
      foreach (KeyValuePair<string, FileInfoClass> kvp in dirCache.GetFiles())
      {
        FileInfoClass f = kvp.Value;
        if (f != null)
        {
          if ((f.Checked == false) && ! IsFileFiltered(f) ) {
            FileDeletedDuringPolling(f);
          }
        }
      }
    }

    // Keeps the polling cache in line with each item added to the file list
    private void UpdateItemInPollingCache(string item, enEventType type)
    {
      Trace.LogEnter("EventWatcher", "UpdateItemInPollingCache", "{0}", item);

      // If polling is NOT enabled we don't need to do anything
      if ((_isPollingEnabled == false) || (m_lastFsCache != null))
      {
        return;
      }

      try
      {
        string filePath = System.IO.Path.GetDirectoryName(item);
        // This stays true only when no cached directory matches the file's folder.
        bool bMatchingDirectoryFound = true;

        // The directory where the file has been changed can exist in the
        // update cache as a matching directory 
        foreach (KeyValuePair<string, DirectoryCache> kvp in m_fileSystemCache)
        {
          DirectoryCache dirCache = kvp.Value;
          if (dirCache != null)
          {
            // Check if directories are the same (case insensitive check)
            if (DirectoryHelper.dirCompareByPath(dirCache.FullPath, filePath))
            {
              // Found a matching folder in the update cache
              bMatchingDirectoryFound = false;

              // Update the content, this will depend on the type of change
              SafeFileInfoDictionary files = dirCache.GetFiles();

              // Action depends on the type of change
              // It is possible that the file (deleted via Windows explorer) is still in the
              // cache. Only delete when the entry is present.
              if ((files.ContainsKey(item) == true) && (type == enEventType.Deleted))
              {
                // A delete removes the entry only if it is present, because the file may already
                // be gone from the snapshot.
                files.Remove(item);
              }

              // Add new item to the cache or replace the 'last modified' information
              if (type != enEventType.Deleted)
              {
                // Creates the entry or overwrites it with fresh FileInfo data, so the next poll
                // does not report the same change again.
                files[item] = new FileInfoClass(new FileInfo(item));
              }
              break;
            }
          }
        }

        // If the directory was not found in the update cache then it is probably a new folder
        // however it could also be that the folder is simply checked and waits for the
        // update to happen. So we only add it when its NOT deleted.
        if ((bMatchingDirectoryFound == true) && (type != enEventType.Deleted))
        {
          // First create a new entry for this folder (and its files)
          DirectoryCache oneDir = new DirectoryCache(filePath, Filter, null);

          // Add the entry
          m_fileSystemCache.Add(filePath, oneDir);
        }
      }
      catch { }
    }


    
    /// <summary>
    /// Resets the fire events timer to extend the time before its fired
    /// Each time we get a new event we expect to get more, so set to 
    /// avoid firing events until there has obviously been a lull in the
    /// activity.
    /// </summary>
    private void ResetTimer() {
      Trace.LogEnter("EventWatcher", "ResetTimer");

      if (timer != null) {
        timer.ResetTimer();
      }
    }

    private void AddItemToFileList(string item, enEventType type, fireTimer timedout) {
      Trace.LogEnter("EventWatcher", "AddItemToFileList", "{0} {1}", item, type);

      // FileObject starts its own one-shot timer only when timedout is not null. That happens only
      // on the non-delayed path.
      FileList.Add(item, new FileObject(item, type, timedout ));
      if ( _isPollingEnabled ) {
        UpdateItemInPollingCache(item, type);
      }
    }
    
    private void StartEventTimer() {
      Trace.LogEnter("EventWatcher", "StartEventTimer");

      // LogFileTimer sets LogTimer to null after it fires once. In that case a new timer is
      // created. Otherwise the running one is reset to the full delay.
      if (timer == null || timer.LogTimer == null) {
        timer = null;
        timer = new LogFileTimer(m_lIntervalDelayTimer, "");
        
        timer.OnTimer += timedoutAll;
      } else if (FileList != null) {
        timer.ResetTimer(m_lIntervalDelayTimer);
      }
    }

    /// <summary>
    /// Callback for when a new directory is created in the directory being watched
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    private void OnDirectoryCreated(object source, FileSystemEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnDirectoryCreated");

      // Firing 'FileNewEvent' for any 'new' files within the new folder
      try
      {
          // Files already in a new folder are sent through OnCreated, so they follow the same
          // queueing rules as files created one by one.
          DirectoryInfo d = new DirectoryInfo(e.FullPath);
          foreach (FileInfo fi in d.GetFiles())
          {
              FileSystemEventArgs fa = new System.IO.FileSystemEventArgs(e.ChangeType, e.FullPath, fi.Name);
              OnCreated(source, fa);
          }
      }
      catch (Exception)
      {
      }
    }
    
    /// <summary>
    /// Callback function occurs when a new file is created.
    /// We store the file which has not been seen before in a data structure
    /// added only when its seen more than once
    /// </summary>
    private void OnCreated(object source, FileSystemEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnCreated");

      Trace.Log("EventWatcher.OnCreated " + ((e != null) ? e.FullPath : ""));
      if (m_bDelayEvents)
      {
        // Dealing with normal file monitoring activity
        lock (FileList.SyncRoot) {
          // Delayed mode merges events for the same path. A pending Deleted becomes New, which
          // covers a file moved over an existing one. A pending New or Changed is left as it is.
          FileObject itemObject = GetItem(e.FullPath);

          if (itemObject != null) {
            if (itemObject.EventType == enEventType.Deleted) {
              // We already have the 'delete' event in our file cache for this file, so remove
              // it and add the file creation event to signify that the item is new

              // Remove file from event queue so we get this event in the client app
              FileList.Remove(e.FullPath);

              // Add the 'moved over existing file' event
              AddItemToFileList(e.FullPath, enEventType.New, null);
            }
          }
          else {
            // Okay ... so add another entry
            AddItemToFileList(e.FullPath, enEventType.New, null);
          }
        }

        // Every new event restarts the quiet period, so the flush happens only after activity
        // stops.
        StartEventTimer();
      }
      else
      {
        // Called on startup when creating a dummy cache only
        lock (FileList.SyncRoot) {

          // Non-delayed mode keeps the first entry only. Its 1000 ms timer fires
          // OnTimerForNewEvent, and OnChanged can push that timer back.
          if (FileList.ContainsKey(e.FullPath) == false) {
            AddItemToFileList(e.FullPath, enEventType.New, timedout);
          }
        }
      }
    }


    private void OnDisposed(object source, EventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnDisposed");
    }


    private void OnError(object source, ErrorEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnError");

      try {
        // return exception to client
        Exception ex = e.GetException();

        // Log the error
        Trace.LogError("Error occured in FileSystemWatcher (" + this.Path + ")", ex);
          
        // Check if the error code implies the shared directory is unreachable MSFT:1157372
        Win32Exception win32Exception = ex as Win32Exception;
        // Error code 64 means the network name is gone. Restarting the connection monitor lets it
        // report the outage and re-enable watching when the folder returns.
        if(win32Exception != null && win32Exception.NativeErrorCode == 64 )// ERROR_NETNAME_DELETED
        {
            m_dirStateHandler.Start(true);
        }
      }
      catch {
      }
    }
    
    /// <summary>
    /// Call back when a file is renamed. 
	/// The old file name is reported as deleted and the new file name as created.
    /// </summary>
    private void OnRenamed(object source, RenamedEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnRenamed");
      Trace.Log("EventWatcher.OnRenamed " + ((e != null) ? e.FullPath : ""));
      
	  // The old file is deleted
	  string dirPath = System.IO.Path.GetDirectoryName(e.FullPath);	// Don't use handler as we need full directory path											// NOT a filename!


		// Fake delete for the old file name
		FileSystemEventArgs eO = new FileSystemEventArgs(WatcherChangeTypes.Deleted, dirPath, System.IO.Path.GetFileName(e.OldName));
		// Deleted goes first, so in delayed mode the later create turns the pending entry for a
		// reused name into New.
		OnDeleted( source, eO);

		// Fake create (new file) event
		FileSystemEventArgs eN = new FileSystemEventArgs(WatcherChangeTypes.Created, dirPath, System.IO.Path.GetFileName(e.Name));
		OnCreated( source, eN);
      }


    /// <summary>
    /// Callback function when a file is deleted from specified location.
    /// We store the file which has been deleted in a data structure
    /// </summary>
    private void OnDeleted(object source, FileSystemEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnDeleted");

      Trace.Log("EventWatcher.OnDeleted " + ((e != null) ? e.FullPath : ""));
      if (m_bDelayEvents)
      {
        // Dealing with normal file monitoring activity
        lock (FileList.SyncRoot) {
          

          // A delete always replaces any pending event for the path. A file created and then
          // removed within one quiet period therefore reaches clients as Deleted.
          if (FileList.ContainsKey(e.FullPath) == false ) {
            // If the file is NOT in the file list then add it. This event also happens when the file has
            // been 'Deleted' on the client when dictating (and then deleted again).
            AddItemToFileList(e.FullPath, enEventType.Deleted, null);
          } else if (GetItem(e.FullPath)!= null) {
            // Remove the existing entry and replace it with this new entry
            FileList.Remove(e.FullPath);
            AddItemToFileList(e.FullPath, enEventType.Deleted, null);
          }
        }

        StartEventTimer();
      }
      else
      {
        // Non-delayed deletes are reported at once, with no queueing.
        fireFileDeletedEvent(m_clientId, e.FullPath);
      }
    }

    /// <summary>
    /// Callback when a directory is deleted
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    private void OnDirectoryDeleted(object source, FileSystemEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnDirectoryDeleted");
      // Invoked without a null check, so a subscriber is required before folders can be deleted
      // under watch.
      DirectoryDeletedEvent.Invoke(m_clientId, e.FullPath);
    }

    /// <summary>
    /// Callback function when a directory is renamed
    /// </summary>
    private void OnDirectoryRenamed(object source, RenamedEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnDirectoryRenamed");

    }
    
    /// <summary>
    /// Callback function when a file is changed, all of its stats are updated
    /// We store the file which has changed in a data structure
    /// added only when its seen more than once
    /// </summary>
    private void OnChanged(object source, FileSystemEventArgs e)
    {
      Trace.LogEnter("EventWatcher", "OnChanged");
      Trace.Log("EventWatcher.OnChanged " + ((e != null) ? e.FullPath : ""));
      if (m_bDelayEvents)
      {
        // Dealing with normal file monitoring activity
        lock (FileList.SyncRoot) {

          // In delayed mode a pending entry is kept, so a New that is followed by writes is still
          // reported as New.
          if (FileList.ContainsKey(e.FullPath) == false) {
            AddItemToFileList(e.FullPath, enEventType.Changed, null);
          }
        }

        StartEventTimer();
      }
      else
      {
        // check if already known
        FileObject existing;
        lock (FileList.SyncRoot) {
          existing = GetItem(e.FullPath);
        }
        if (existing != null)
        {
          // update timestamp
          existing.ResetTimer();
        }
        else
        {
          // Called on startup when creating a dummy cache only
          fireFileChangedEvent(m_clientId, e.FullPath);
        }

      }


    }

    /*
     * Retrieves an item from our private store.
     * */
    public FileObject GetItem(String ItemKey) {
      Trace.LogEnter("EventWatcher", "GetItem", "{0}", ItemKey);

      if ((ItemKey != null) && (FileList.ContainsKey(ItemKey)))
      {
        return FileList[ItemKey];
      }
      else
      {
        return null;
      }
    }

    /*
     * Removes item from private store
     */
    public void RemoveItem(string ItemKey) {
      Trace.LogEnter("EventWatcher", "RemoveItem", "{0}", ItemKey);

      if (ItemKey == null) {
        return;
      }

      // GetItem and Remove run under one lock, so a concurrent handler cannot remove the entry
      // between the check and the removal.
      lock (FileList.SyncRoot) {
        // Only remove if the item is present
        if (GetItem(ItemKey) != null) {
          FileList.Remove(ItemKey);
        }
      }
    }

    private void OnTimerForNewEvent(string FileName) {
      Trace.LogEnter("EventWatcher", "OnTimerForNewEvent", "{0}", FileName);

      try {
        // Called by the per-file timer. The entry is removed before the event fires, so a later
        // create of the same path is queued again.
        RemoveItem(FileName);
      }
      catch {
      }

      // Now add to the collection
      fireFileNewEvent(m_clientId, FileName);
    }

    private void OnConnectionStateChanged(bool bConnected)
    {
      Trace.LogEnter("EventWatcher", "OnConnectionStateChanged", "{0}", bConnected);

      if (m_bStopCurrentAction == true) {
        return;
      }

      // Event was fired when the connection state changed
      fireDirectoryStateEvent(m_clientId, m_strPath, bConnected);

      // State has change, check if we are now connected
      if (bConnected == true)
      {
        EnableRaisingEvents = true;
      }
      else
      {
        EnableRaisingEvents = false;

        // There is no connection anymore. It happens when the shared server goes offline.
        // We need to clear away the caches too, otherwise we will not see that the folder 
        // has been deleted when the connection is restored.
        if (_isPollingEnabled == true)
        {
          // The flag makes polling, cache filling and pending flushes bail out while the caches
          // are cleared.
          m_bStopCurrentAction = true;

          // Lock the cache while we change its values
          lock (FileList.SyncRoot)
          {
            // Both caches are emptied. After reconnecting, the first poll reports every file in
            // the folder as new, rather than comparing against stale data from before the outage.
            FileList.Clear();
            m_fileSystemCache.Clear();
          }

          m_bStopCurrentAction = false;
          // Polling keeps running while the folder is offline. OnPollingTimer skips the scan until
          // Connected is true again.
          StartPollingTimer();
        }
      }

    }

    /**
    *  Fire DirectoryState event for one client.
    *  (This code encapsulated to make sure it doen't raise exceptions if
    *   no subscribers exist.)
    * */
    private void fireDirectoryStateEvent(int clientId, string path, bool connected)
    {
      try
      {
        // Subscriber exceptions are logged and do not propagate to the connection monitor.
        if (DirectoryStateEvent != null) {
          Trace.LogEnter("EventWatcher", "fireDirectoryStateEvent", "{0}, {1}, {2}", clientId, path, connected);
          DirectoryStateEvent.Invoke(clientId, path, connected);
        }
      }
      catch (Exception ex)
      {
        Trace.LogError("Error from DirectoryStateEvent client code!", ex);
      }
    }
    /// <summary>
    /// Called by the timer to process all waiting events.
    /// Events that could not be fired are kept for the next run.
    /// </summary>
    private void OnTimerForAllEvents(string FileName) {
      Trace.LogEnter("EventWatcher", "OnTimerForAllEvents", "{0}", FileName);

      lock (FileList.SyncRoot) {
        // Set during a disconnect cleanup. Pending events are dropped instead of fired.
        if (m_bStopCurrentAction == true) {
          m_dirStateHandler.Stop();

          FileList.Clear();
          ResetIgnoreFilter();

          return;
        }

        // Collects the entries that were not delivered, so they are retried on the next flush.
        CachedFileList newList = new CachedFileList(10);

        bool bKeepEntry = false;
        // Get the enumerator
        foreach (KeyValuePair<string, FileObject> kvp in FileList) {
          // bKeepEntry is cleared only after the event fires without an exception. Filtered entries and
          // entries whose handler threw are kept. For example, with 3 pending entries and 1
          // filtered, 2 events fire and 1 entry stays in FileList.
          bKeepEntry = true;
          FileObject f = kvp.Value;

          // If there is not an active dictation for this file get on with it now
          if (!IsFileFiltered(f))
          {
            try {

              switch (f.EventType)
              {
                case enEventType.Deleted:
                  fireFileDeletedEvent(m_clientId, f.FullPath);
                  break;

                case enEventType.New:
                  fireFileNewEvent(m_clientId, f.FullPath);
                  break;

                case enEventType.Changed:
                  fireFileChangedEvent(m_clientId, f.FullPath);
                  break;
              }

              bKeepEntry = false;
            }
            catch { }
          }
          if (bKeepEntry == true)
          {
            newList.Add(kvp.Key, kvp.Value);
          }
        }

        // The list is rebuilt under the same lock, so new events wait until the flush has
        // finished.
        FileList.Clear();

        // Copy the remaining items (if any) back to the stack
        FileList.AddRange(newList);
        ResetIgnoreFilter();
      }
    }

    private void fireFileDeletedEvent(int clientId, string filePath)
    {
      Trace.LogEnter("EventWatcher", "fireFileDeletedEvent", "{0}, {1}", clientId, filePath);
      try
      {
        // Exceptions are rethrown so that OnTimerForAllEvents keeps the entry for a retry.
        FileDeletedEvent.Invoke(clientId, filePath);
      }
      catch (Exception ex)
      {
        Trace.LogError("fireFileDeletedEvent:" + ex.Message, null);
        throw ex;
      }
    }

    private void fireFileChangedEvent(int clientId, string filePath)
    {
      Trace.LogEnter("EventWatcher", "fireFileChangedEvent", "{0}, {1}", clientId, filePath);
      try
      {
        FileChangedEvent.Invoke(clientId, filePath);
      }
      catch (Exception ex)
      {
        Trace.LogError("fireFileChangedEvent:" + ex.Message, null);
        throw ex;
      }

    }

    private void fireFileNewEvent(int clientId, string filePath)
    {
      Trace.LogEnter("EventWatcher", "fireFileNewEvent", "{0}, {1}", clientId, filePath);
      try
      {
        FileNewEvent.Invoke(clientId, filePath);
      }
      catch (Exception ex)
      {
        Trace.LogError("fireFileNewEvent:" + ex.Message, null);
        throw;
      }
    }
  }

  /// <summary>
  /// Simple class to map the properties in use in "FileInfo"
  /// that are cached by 'DirectoryCache' for comparison
  /// purposes.
  /// </summary>
  internal class FileInfoClass
  {
    /// <summary>
    /// A snapshot of the FileInfo fields that polling compares. Checked marks a file as matched
    /// during a comparison.
    /// </summary>
    private string m_name;
    private string m_fullName;
    private DateTime m_lastWrite;
    private bool m_checked;

    public FileInfoClass(FileInfo fileInfo) : this(fileInfo.Name, fileInfo.FullName, fileInfo.LastWriteTime)
    { }
    public FileInfoClass(string fileName, string fullFileName, DateTime lastWriteTime)
    {
      Trace.LogEnter("FileInfoClass", "FileInfoClass");
      m_name = fileName;
      m_fullName = fullFileName;
      m_lastWrite = lastWriteTime;
      m_checked = false;
    }

    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    public string FullName
    {
      get
      {
        return m_fullName;
      }
      set
      {
        m_fullName = value;
      }
    }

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

    public DateTime LastWriteTime 
    {
        get 
        {
            return m_lastWrite;
        }
    }

  } //class FileInfoClass

  /// <summary>
  /// One pending event for one path, with an optional one-shot timer that is used only in
  /// non-delayed mode.
  /// </summary>
  public class FileObject
  {
    private string _parsefile = string.Empty;
    public string FullPath = string.Empty;
    
    public LogFileTimer timer;

    public bool Processed;

    private enEventType m_eventType;

    public FileObject(string FilePath, enEventType evType, fireTimer timedout) {
      _parsefile   = FilePath;
      FullPath   = FilePath;
      m_eventType = evType;

      if (timedout != null)
      {
        timer = null;
        timer = new LogFileTimer(1000, FilePath);
        timer.OnTimer += new fireTimer(timedout);
      }
    }
    /// <summary>
    /// The finalizer stops the timer of an entry that is no longer referenced, so a dropped entry
    /// does not fire later.
    /// </summary>
    ~FileObject() { if (timer != null) timer.StopTimer(); }

    public enEventType EventType
    {
      get
      {
        return m_eventType;
      }
    }

    /// <summary>
    /// Copies the entire contents of the file out to the specified TextWriter.
    /// </summary>
    /// <param name="output"></param>
    public void GetStream(TextWriter output)
    {
      try
      {
        // Read file contents
        if (_parsefile.Length > 0)
        {
          string line = string.Empty;
          // Errors from opening or reading the file are swallowed, and output may then hold only
          // part of the file.
          StreamReader sRead = new StreamReader(new FileStream(_parsefile, FileMode.Open, FileAccess.Read));

          while ((line = sRead.ReadLine()) != null)
          {
            output.WriteLine(line);
          }
          sRead.Close();
        }
      }
      catch
      {
      }
    }

    public void ResetTimer()
    {
      if (timer != null) timer.ResetTimer();
    }

  } // class FileObject
  /// <summary>
  /// Log Timer Class
  /// </summary>
  public class LogFileTimer
  {
    /// <summary>
    /// A one-shot timer that starts as soon as it is constructed and fires OnTimer once with the
    /// file name.
    /// </summary>
    public System.Timers.Timer LogTimer = new System.Timers.Timer();
    int PollTime;
    string fileName;

    public LogFileTimer(int tTime, string Name)
    {
      PollTime = tTime;               // tTime is the millisecond timer
      fileName = Name;
      LogTimer.Elapsed += new ElapsedEventHandler(Timeup);
      LogTimer.Interval = PollTime;
      LogTimer.Enabled = true;
      // AutoReset is false, so it fires once. Timeup then sets LogTimer to null, and every later
      // call becomes a no-op.
      LogTimer.AutoReset = false;
    }

    public event fireTimer OnTimer;

    public void Timeup(Object source, ElapsedEventArgs e)
    {
      if (LogTimer != null)
      {
        LogTimer.Stop();
        // OnTimer has no null check, so a handler must be attached before the interval elapses.
        OnTimer(fileName);
        LogTimer = null;
      }
    }

    public void ResetTimer()
    {
      if (LogTimer != null)
      {
        // Each reset adds a whole period. For example, 1000 ms becomes 2000 ms and then 3000 ms.
        // The count starts again from when Interval is set.
        LogTimer.Interval += PollTime;
      }
    }

    public void ResetTimer(int interval)
    {
        if (LogTimer != null)
        {
            // Sets an absolute interval. StartEventTimer uses this to restart the quiet period.
            LogTimer.Interval = interval;
        }
    }

    public void StopTimer()
    {
      if (LogTimer != null)
      {
        LogTimer.Stop();
      }
    }

  } // class LogFileTimer

  /// <summary>
  /// The file system cache is a simple way to store a cache of
  /// directories and the files they contain. Simple by design.
  /// </summary>
  class FileSystemCache : Dictionary<string, DirectoryCache>
  {
    public FileSystemCache() : base(20)  // inital capacity
    {
      Trace.LogEnter("FileSystemCache", "FileSystemCache");
    }
  }
} //namespace FileSystemMonitor
