using System;
using System.Diagnostics;
using System.IO;
using System.Collections;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{

  // Summary:
  //     Polls the file system and raises events when a directory,
  //     or file in a directory, changes.
  internal class PollWatcher : BaseWatcher
  {
    private Hashtable m_lastFsCache;
    private Hashtable m_fileSystemCache = new Hashtable();
    private System.Timers.Timer PollTimer = new System.Timers.Timer();
    private ConnectionStateHandler m_dirStateHandler;

    //
    // Summary:
    //     Occurs when a file in the specified ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor.PollWatcher.Path
    //     is created.
    public override event FileNewEventHandler FileNewEvent;

    //
    // Summary:
    //     Occurs when the last write time of a file in the specified ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor.PollWatcher.Path
    //     changes.
    public override event FileChangedEventHandler FileChangedEvent;

    //
    // Summary:
    //     Occurs when a file in the specified ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor.PollWatcher.Path
    //     is deleted.
    public override event FileDeletedEventHandler FileDeletedEvent;
    //
    // Summary:
    //     Occurs when a directory in the specified ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor.PollWatcher.Path
    //     is deleted.
    public override event DirectoryDeletedEventHandler DirectoryDeletedEvent;
    //
    // Summary:
    //     Occurs if connection to specified directory was lost or established
    public override event DirectoryStateEventHandler DirectoryStateEvent;

    // constructor to set the file filter
    public PollWatcher(string Path, bool bIncludeSubdirectories, int refreshTimeInterval, SimpleFileInfo[] initialFileInfos, string filter)
    {
      // The constructor builds the initial cache synchronously and leaves the timer off; polling
      // begins only when EnableRaisingEvents is set to true.
      Trace.LogEnter(null, "{0}, {1}, {2}", Path, bIncludeSubdirectories, refreshTimeInterval);
      m_strFilter = filter;
      m_strPath = Path;
      m_bIncludeSubdirectories = bIncludeSubdirectories;
      m_lTimerInterval = refreshTimeInterval;
      {
        DirectoryInfo d = new DirectoryInfo(m_strPath);
        FillDirectoryCache(d, initialFileInfos);
      }
      PollTimer.Elapsed += OnTimer;
      setTimerInterval(m_lTimerInterval);
      PollTimer.Enabled = false;
      // AutoReset is off so each tick fires once; OnTimer restarts the timer only after a full
      // comparison, so two comparisons never overlap.
      PollTimer.AutoReset = false;

      // The connection handler uses the same interval as polling, so reconnect checks run at the
      // poll rate.
      m_dirStateHandler = new ConnectionStateHandler(m_strPath, m_lTimerInterval);
      m_dirStateHandler.ConnectionStateEvent += OnConnectionStateChanged;
      return;
    }

    public override void Dispose ()
    {
      Trace.LogEnter();

      // Unsubscribe events
      if (PollTimer != null)
      {
        try
        {
          PollTimer.Elapsed -= OnTimer;
        }
        catch
        {
        }

        StopTimer();
        PollTimer = null;
      }

      if (m_dirStateHandler != null)
      {
        try
        {
          m_dirStateHandler.ConnectionStateEvent -= OnConnectionStateChanged;
        }
        catch
        {
        }

        m_dirStateHandler.Stop();
        m_dirStateHandler = null;
      }

      return;
    }


    internal void setTimerInterval(long dNewInterval)
    {
      Trace.LogEnter();
      // Zero or negative intervals are ignored and the previous interval stays in force, so
      // StartTimer can then refuse to start.
      if (dNewInterval > 0)
      {
        m_lTimerInterval = dNewInterval;
        PollTimer.Interval = dNewInterval;
      }
      return;
    }


    private void FillDirectoryCache(DirectoryInfo d, SimpleFileInfo[] initialFileInfos)
    {
      Trace.LogEnter();

      // early exit
      if (m_bStopCurrentAction)
      {
        return;
      }

      try
      {
        // Passing initialFileInfos lets the first cache start from known file data instead of
        // treating every file as new on the first poll.
        DirectoryCache dirCache = new DirectoryCache(d.FullName, m_strFilter, initialFileInfos);
        // Hashtable.Add throws on a duplicate path; the catch below logs it and skips that
        // directory and its subdirectories.
        m_fileSystemCache.Add(d.FullName, dirCache);
        if (m_bIncludeSubdirectories)
        {
          foreach (DirectoryInfo subDir in d.GetDirectories())
          {
            FillDirectoryCache(subDir, initialFileInfos);
          }
        }
      }
      catch (Exception e)
      {
        Trace.LogError(e.Message, null);
      }
    }


    private void FillDirectoryList()
    {
      Trace.LogEnter();

      // The rebuild always starts from an empty cache, so entries from the previous round cannot
      // survive into the new one.
      m_fileSystemCache.Clear();

      // pretend that the directory we watch is new (not 100% correct...)
      DirectoryInfo d = new DirectoryInfo(m_strPath);
      {
        FillDirectoryCache(d, null);
      }
      return;
    }


    public override long TimerInterval
    {
      get
      {
        return m_lTimerInterval;
      }
      set
      {
        setTimerInterval(value);
      }
    }

    public override bool EnableRaisingEvents
    {
      get
      {
        return m_bEnableRaisingEvents;
      }
      set
      {
        m_bEnableRaisingEvents = value;
        if (m_bEnableRaisingEvents)
        {
          StartTimer();
        }
        else
        {
          StopTimer();
        }
      }
    }

    private void StartTimer()
    {
      Trace.LogEnter();
      // early exit
      if (m_bStopCurrentAction)
      {
        return;
      }

      setTimerInterval(m_lTimerInterval);
      if (TimerInterval > 0)
      {
        PollTimer.Start();
      }
      else
      {
        Trace.LogError("Polling can't be started, interval must be bigger than 0 ms!", null);
      }
    }

    private void StopTimer()
    {
      Trace.LogEnter();
      PollTimer.Stop();
    }

    //--------------------------------------------------------------------------------------------------------------
    // handle NW state changes
    //
    private void OnConnectionStateChanged(bool bConnected)
    {
      Trace.LogEnter(null, "{0}", bConnected);
      // Only a restored connection is handled here; a lost connection is reported from OnTimer
      // when the poll finds it disconnected.
      if (bConnected)
      {
        DirectoryStateEvent(m_clientId, m_strPath, bConnected);
        EnableRaisingEvents = true;
      }

      return;
    }

    private bool IsStopped()
    {
      Trace.LogEnter();
      // Once a stop is requested, every caller sees true and polling, connection checks, the cache
      // and the ignore filter are all torn down.
      if (m_bStopCurrentAction)
      {
        m_dirStateHandler.Stop();
        PollTimer.Stop();
        m_fileSystemCache.Clear();
        ResetIgnoreFilter();
        return true;
      }

      return false;
    }

    private void OnTimer(object source, System.Timers.ElapsedEventArgs e)
    {
      Trace.LogEnter();

      // A tick that arrives after events were disabled does nothing and does not restart the
      // timer.
      if (!m_bEnableRaisingEvents)
      {
        return;
      }

      // stop timer
      PollTimer.Stop();

      if (PollTimer.Enabled)
      {
        Trace.LogError("ERROR: polltimer not stopped!", null);
      }

      if (IsStopped())
      {
        return;
      }

      // When disconnected, polling stops, the loss is reported once, and the connection handler
      // takes over until it reports a reconnect.
      if (m_dirStateHandler.Connected)
      {
        // do comparison
        Compare();

        // restart polling timer
        PollTimer.Start();
      }
      else
      {
        EnableRaisingEvents = false;
        DirectoryStateEvent(m_clientId, m_strPath, false);

        // start check if connection is established again
        m_dirStateHandler.Start(false);
      }

      return;
    }

    //
    // Summary:
    //     Synchronously compares the built-in cache to possible changes.
    private void Compare()
    {
      Trace.LogEnter();
      try
      {
        if (IsStopped())
        {
          return;
        }

        // The old cache becomes the baseline and a fresh scan fills the new one; CompareDirectory
        // reads both, so this swap must come before it.
        m_lastFsCache = null;

        m_lastFsCache = m_fileSystemCache;

        m_fileSystemCache = null;
        m_fileSystemCache = new Hashtable();

        FillDirectoryList();

        // Every directory from the last round is compared against the fresh scan; the fresh copies
        // get Checked set when matched.
        IDictionaryEnumerator ide = m_lastFsCache.GetEnumerator();
        while (ide.MoveNext())
        {
          // early exit
          if (IsStopped())
          {
            return;
          }
          DirectoryCache targetDir = (DirectoryCache)ide.Value;
          if (targetDir != null)
          {
            CompareDirectory(targetDir);
          }
        }

        // find all remaining files
        ide = m_fileSystemCache.GetEnumerator();
        while (ide.MoveNext())
        {
          DirectoryCache targetDir = (DirectoryCache)ide.Value;
          if (targetDir != null && !targetDir.Checked)
          {
            foreach (var item in targetDir.GetFiles())
            {
              // early exit
              if (IsStopped())
              {
                return;
              }
              FileInfoClass fi = item.Value;
              if (!FilterList.Contains(fi.FullName.ToLower()))
              {
                FileNewEvent(m_clientId, fi.FullName);
              }
            }
          }
        }

        // The ignore filter is cleared only after a complete round, so a file saved by this app is
        // skipped for exactly one comparison.
        ResetIgnoreFilter();
      }
      // avoid crash within thread. Better than freezing app...
      catch (Exception e)
      {
        Trace.LogError(e);
      }
    }

    //
    // Summary:
    //     Mark filenames in this directory (and subdirs?) as deleted
    private void MarkDeleted(string FullName)
    {
      Trace.LogEnter(null, "{0}", FullName);
      IDictionaryEnumerator ide = m_lastFsCache.GetEnumerator();
      while (ide.MoveNext())
      {
        DirectoryCache d = (DirectoryCache)ide.Value;
        // mark all dirs that are sub dirs
        if (d != null && d.FullPath.StartsWith(FullName))
        {
          d.Delete = true;
        }
      }
    }


    //
    // Summary:
    //     Synchronously compares the built-in cache to possible changes.
    private void CompareDirectory(DirectoryCache dirCache)
    {
      Trace.LogEnter();

      // early exit
      if (dirCache == null)
      {
        return;
      }

      DirectoryCache d = (DirectoryCache)m_fileSystemCache[dirCache.FullPath];
      if (d == null)
      {
        // directory deleted...
        if (!dirCache.Delete) // do not raise event multiple times for a deleted directory
        {
          DirectoryDeletedEvent(m_clientId, dirCache.FullPath);
          MarkDeleted(dirCache.FullPath);   // Windows reports only top-level dir changes. Handle all children here
        }
        return;
      }
      d.Checked = true;

      // go through all items in this directory
      foreach (var item in d.GetFiles())
      {
        FileInfoClass fi = item.Value;
        // compare with build-in cache content
        if (dirCache.Contains(fi.FullName))
        {
          // The stored entry is read from the previous round's cache, so LastWriteTime is compared
          // against the last poll, not the first load.
          FileInfoClass storedFi = dirCache.GetFiles()[fi.FullName];
          if (storedFi != null)
          {
            // compare time
            if (fi.LastWriteTime.Ticks != storedFi.LastWriteTime.Ticks)
            {
              // check if this file is on our ignore list, since we saved it recently.
              if (!FilterList.Contains(fi.FullName.ToLower()))
              {
                FileChangedEvent(m_clientId, fi.FullName);
              }
            }
          }
        }
        else
        {
          // check if this file is on our ignore list, since we saved it recently.
          if (!FilterList.Contains(fi.FullName.ToLower()))
          {
            FileNewEvent(m_clientId, fi.FullName);
          }
        }
        // we do not delete the matched filenames since we need them in the next round!

      } // foreach

      // all remaining in last FsCache are deleted...
      foreach (var item in dirCache.GetFiles())
      {
        FileInfoClass fi = item.Value;
        // Files still unchecked after the loop above are reported as deleted; this relies on
        // Contains marking matched entries as checked.
        if (fi != null && !fi.Checked)
        {
          // check if this file is on our ignore list, since we saved it recently.
          if (!FilterList.Contains(fi.FullName.ToLower()))
          {
            FileDeletedEvent(m_clientId, fi.FullName);
          }
        }
      }
    }
  }
}
