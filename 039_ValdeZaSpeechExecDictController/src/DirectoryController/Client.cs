using System;
using System.Collections;

using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.DirectoryController
{
  /// <summary>
  /// Summary description for Client.
  /// </summary>
  internal class Client
  {
    #region public methods, getters and setters
    /// <summary>
    /// A client keeps this ID until ClientManager.AddClient gives it one.
    /// </summary>
    public const int DC_INVALID_CLIENT_ID = -1;
    #endregion 

    #region protected properties for storing client data
    /// <summary>
    /// Client identifier.
    /// </summary>
    private int m_iID;

    /// <summary>
    /// Event filter for the client.
    /// </summary>
    private EventFilter m_DesiredEvents;

    /// <summary>
    /// Hashtable of already associated watched directories.
    /// </summary>
    private Hashtable m_htIDsOfAssociatedDirectories;

    /// <summary>
    /// Hashtable of filtered files.
    /// </summary>
    private Hashtable m_htFilteredFiles;
    #endregion

    #region public methods, getters and setters
    public Client()
    {
      m_iID = DC_INVALID_CLIENT_ID;
      // The event filter stays null until set; IsDesiredEvent fails for file events while it is
      // null.
      m_DesiredEvents = null;
      m_htFilteredFiles = new Hashtable();
      m_htIDsOfAssociatedDirectories = new Hashtable();
    }

    /// <summary>
    /// Returns the id of the client.
    /// </summary>
    public int ID
    {
      get
      {
        return m_iID;
      }
      set
      {
        m_iID=value;
      }
    }

    /// <summary>
    /// Gets/sets the event filter configuration.
    /// </summary>
    public EventFilter EventFilterConfiguration
    {
      get
      {
        return m_DesiredEvents;
      }
      set
      {
        m_DesiredEvents=value;
      }
    }

    /// <summary>
    /// Adds a file to the list of files that will not be reported
    /// to the client in spite of the disk events (FilterFilter feature).
    /// </summary>
    /// <param name="sFilename"></param>
    public void AddFileFilter(String sFilename)
    {
      // Both tables are created in the constructor, so this check only fails if they are later set
      // to null.
      if ( m_htFilteredFiles == null || m_htIDsOfAssociatedDirectories == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client not initialized.");
        Trace.LogError(e);
        throw e;
      }

      // Keys are lower-cased so lookups ignore case; the original spelling is kept as the value.
      String sFullPathFileName = sFilename.ToLower();

      try
      {
        lock(m_htFilteredFiles.SyncRoot)
        {
          // Adding the same file twice, in any case, keeps a single entry and raises no error.
          if(m_htFilteredFiles.Contains(sFullPathFileName)==false)
          {
            m_htFilteredFiles.Add(sFullPathFileName,sFilename);
          }
        }
      }
      catch ( Exception e )
      {
        ExInternalError excm = new ExInternalError("Adding file filter has failed.",e);
        Trace.LogError(excm);
        throw excm;
      }
    }

    /// <summary>
    /// Returns true if the given file is to be filtered.
    /// </summary>
    /// <param name="sFullPath"></param>
    /// <returns></returns>
    public bool IsFilteredFile(String sFullPath)
    {
      if ( m_htFilteredFiles == null || m_htIDsOfAssociatedDirectories == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client not initialized.");
        Trace.LogError(e);
        throw e;
      }

      try
      {
        lock(m_htFilteredFiles.SyncRoot)
        {
          // The path is lower-cased the same way as in AddFileFilter, or no filtered file would
          // match.
          if (m_htFilteredFiles.Contains(sFullPath.ToLower())==true)
          {
            return true;
          }
          else
          {
            return false;
          }
        }
      }
      catch ( Exception e )
      {
        ExInternalError excm = new ExInternalError("Internal error when checking whether file is to be filtered.",e);
        Trace.LogError(excm);
        throw excm;
      }
    }

    /// <summary>
    /// Removes a filtered file from the list.
    /// </summary>
    /// <param name="sFullPath"></param>
    public void RemoveFileFilter(String sFullPath)
    {
      if ( m_htFilteredFiles == null || m_htIDsOfAssociatedDirectories == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client not initialized.");
        Trace.LogError(e);
        throw e;
      }

      lock(m_htFilteredFiles.SyncRoot)
      {
        // Removing a file that is not filtered throws instead of being ignored.
        if(m_htFilteredFiles.Contains(sFullPath.ToLower()))
        {
          try
          {
            m_htFilteredFiles.Remove(sFullPath.ToLower());
            return;
          }
          catch ( Exception e )
          {
            ExInternalError excm = new ExInternalError("Removing file filter has failed.",e);
            Trace.LogError(excm);
            throw excm;
          }
        }
          //If item does not exist throw already an exception...
        else
        {
          Shared.Exceptions.ExArgument e = new Shared.Exceptions.ExArgument("Filtered file not found. File: " + sFullPath);
          Trace.LogError(e);
          throw e;
        }
      }
    }
    /// <summary>
    /// Adds a new reference to a directory.
    /// </summary>
    /// <param name="lDirectoryID"></param>
    public void AddDirectoryReference(int lDirectoryID)
    {
      if ( m_htFilteredFiles == null || m_htIDsOfAssociatedDirectories == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client not initialized.");
        Trace.LogError(e);
        throw e;
      }
        //I don't add a second reference...
      lock(this.m_htIDsOfAssociatedDirectories.SyncRoot)
      {
        if(this.m_htIDsOfAssociatedDirectories.Contains(lDirectoryID)==false)
        {
          try
          {
            this.m_htIDsOfAssociatedDirectories.Add(lDirectoryID,lDirectoryID);
            return;
          }
          catch ( Exception e )
          {
            ExInternalError excm = new ExInternalError("Error adding directory refernce ID. ID: " + lDirectoryID.ToString(),e);
            Trace.LogError(excm);
            throw excm;
          }
        }
      }
    }

    /// <summary>
    /// Removes a directory reference.
    /// </summary>
    /// <param name="lDirectoryID"></param>
    public void RemoveDirectoryReference(int lDirectoryID)
    {
      if ( m_htFilteredFiles == null || m_htIDsOfAssociatedDirectories == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client not initialized.");
        Trace.LogError(e);
        throw e;
      }

      lock(m_htIDsOfAssociatedDirectories.SyncRoot)
      {
        if(m_htIDsOfAssociatedDirectories.Contains(lDirectoryID))
        {
          try
          {
            m_htIDsOfAssociatedDirectories.Remove(lDirectoryID);
            return;
          }
          catch ( Exception e )
          {
            ExInternalError excm = new ExInternalError("",e);
            Trace.LogError(excm);
            throw excm;
          }
        }
        else
        {
          // Removing an unknown directory ID only logs a warning, unlike RemoveFileFilter which
          // throws.
          Trace.LogWarning("Error removing directory ID. Item does not exist. ID: " + lDirectoryID.ToString());
        }
      }
    }

    /// <summary>
    /// Removes all file filters.
    /// </summary>
    public void RemoveAllFileFilters()
    {
      try
      {
        // Unlike the other methods this one has no initialization check and clears under the same
        // lock.
        lock(m_htFilteredFiles.SyncRoot)
        {
          m_htFilteredFiles.Clear();
        }
      }
      catch ( Exception e )
      {
        ExInternalError excm = new ExInternalError("Error when clearing list with filtered files.",e);
        Trace.LogError(excm);
        throw excm;
      }
    }
    #endregion

    #region protected methods, private methods
    /// <summary>
    /// Returns true if the given file is to be filtered.
    /// </summary>
    protected bool IsFileToBeFiltered(String sFullPath)
    {
      // Same check as IsFilteredFile, but without the initialization check or the error wrapping.
      lock(m_htFilteredFiles.SyncRoot)
      {
        if (m_htFilteredFiles.Contains(sFullPath.ToLower())==true)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Returns true if the client wants to be notified about a given event.
    /// </summary>
    /// <param name="nEventId"></param>
    /// <returns></returns>
    protected bool IsDesiredEvent(enDCEventId nEventId)
    {
      // An event value outside the listed members throws instead of returning false.
      switch (nEventId)
      {
        case enDCEventId.nNone:
        {
          return false;
        }
        case enDCEventId.nFileCreated:
        {
          return m_DesiredEvents.FileCreated;
        }
        case enDCEventId.nFileChanged:
        {
          return m_DesiredEvents.FileChanged;
        }
        case enDCEventId.nFileDeleted:
        {
          return m_DesiredEvents.FileDeleted;
        }
        default:
        {
          Shared.Exceptions.ExArgument e = new Shared.Exceptions.ExArgument("Unknown Event type: " + nEventId.ToString());
          Trace.LogError(e);
          throw e;
        }
      }
    }
    #endregion

    #region public enums
    /// <summary>
    /// Event types.
    /// </summary>
    public enum enDCEventId
    {
      /// <summary>
      /// nNone is -1 so the real events start at 0.
      /// </summary>
      nNone=-1,
      nFileCreated = 0,
      nFileChanged,
      nFileDeleted
    }
    #endregion

  }
}
