using System;
using System.IO;

using System.Collections;

using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.DictController.DirectoryController
{
  /// <summary>
  /// Summary description for ClientManager.
  /// </summary>
  internal class ClientManager
  {
    #region data
    /// <summary>
    /// Client list.
    /// </summary>
    private Hashtable m_htClients;

    /// <summary>
    /// Next id to use when adding a new client.
    /// </summary>
    private int m_iNextId;

    #endregion

    #region public functions
    /// <summary>
    /// Constructor.
    /// </summary>
    public ClientManager()
    {
      m_htClients = new Hashtable();
      m_iNextId = 0;
    }

    /// <summary>
    /// Adds a new watching client to the list.
    /// The function sets the pClient id and stores a 
    /// reference to the client object in an internal list.
    /// </summary>
    /// <param name="rClient">Object of the client to be added.</param>
    /// <remarks>
    /// A client is a class that represents directory watching
    /// details of a client such as its identification number, 
    /// an event channel to communicate with the client and an
    /// event filter to specify events the client wants to get 
    /// notified of.
    /// </remarks>
    public void AddClient(ref Client rClient)
    {
      if ( m_htClients == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client manager not initialized.");
        Trace.LogError(e);
        throw e;
      }
      // The ID is taken under a lock on the manager, so two threads cannot get the same ID.
      lock (this)
      {
          rClient.ID = m_iNextId;
          // Removed IDs are never handed out again.
          m_iNextId++;
      }
      lock ( m_htClients.SyncRoot )
      {
        // IDs only grow, so a clash here means an ID was reused after m_iNextId wrapped past
        // int.MaxValue.
        if (m_htClients.Contains(rClient.ID))
        {
          Shared.Exceptions.ExInternalError e = new Shared.Exceptions.ExInternalError("Client index already exists.");
          Trace.LogError(e);
          throw e;
        }
        try
        {
          m_htClients.Add(rClient.ID,rClient);
        }
        catch(Exception e)
        {
          Shared.Exceptions.ExInternalError excm = new Shared.Exceptions.ExInternalError("Adding client to client manager has failed.",e);
          Trace.LogError(excm);
          throw excm;
        }
      }
    }

    /// <summary>
    /// Removes a client.
    /// </summary>
    /// <param name="iId">Id of the client.</param>
    public void RemoveClient(int iId)
    {
      if ( m_htClients == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client manager not initialized.");
        Trace.LogError(e);
        throw e;
      }

      lock(m_htClients.SyncRoot)
      {
        if (m_htClients.Contains(iId)==false)
        {
          Shared.Exceptions.ExIndexOutOfRange e = new Shared.Exceptions.ExIndexOutOfRange("The client to be removed could not be found: " + iId.ToString());
          Trace.LogError(e);
          throw e;
        }
        else
        {
          try
          {
            m_htClients.Remove(iId);
            return;
          }
          catch(Exception e)
          {
            Shared.Exceptions.ExInternalError excm = new Shared.Exceptions.ExInternalError("Removing client from data structure has failed. Id: " + iId.ToString(),e);
            Trace.LogError(excm);
            throw excm;

          }
        }
      }
    }

    /// <summary>
    /// Returns the client object specified to a given id.
    /// </summary>
    /// <param name="iId">Id of the client.</param>
    /// <param name="rClient">The reference to the client object associated with the given id.</param>
    public void GetClient(int iId, ref Client rClient)
    {
      // The out reference is cleared first so it is null if an exception follows.
      rClient=null;

      if ( m_htClients == null )
      {
        Shared.Exceptions.ExNotInitialized e = new Shared.Exceptions.ExNotInitialized("Client manager not initialized.");
        Trace.LogError(e);
        throw e;
      }

      lock (m_htClients.SyncRoot)
      {
        if (m_htClients.Contains(iId)==false)
        {
          // The same not-found text as RemoveClient is used here, although this call only looks a
          // client up.
          Shared.Exceptions.ExIndexOutOfRange e = new Shared.Exceptions.ExIndexOutOfRange("The client to be removed could not be found: " + iId.ToString());
          Trace.LogError(e);
          throw e;
        }
        else
        {
          try
          {
            rClient=(Client)m_htClients[iId];
            return;
          }
          catch(Exception e)
          {
            Shared.Exceptions.ExInternalError excm = new Shared.Exceptions.ExInternalError("Removing client from data structure has failed. Id: " + iId.ToString(),e);
            Trace.LogError(excm);
            throw excm;
          }
        }
      }
    }

    /// <summary>
    /// Registers a file-filter. The associated client will no longer be notified
    /// of disk events that are created for the filtered file.
    /// </summary>
    /// <param name="iClientHandle">Client identifier.</param>
    /// <param name="sFilename">File to be filtered.</param>
    public void AddFileFilter(int iClientHandle, String sFilename)
    {
      Client c = null;
      this.GetClient(iClientHandle,ref c);
      // GetClient throws when the ID is unknown, so this check only catches a null stored under a
      // valid ID.
      if (c==null)
      {
        ExInternalError excm = new ExInternalError("Can't add file-filter: client not found");
        Trace.LogError(excm);
        throw excm;
      }
      c.AddFileFilter(sFilename);
    }

    /// <summary>
    /// Returns true if a file is to be filtered.
    /// </summary>
    /// <param name="iClientHandle">Client identifier.</param>
    /// <param name="sFilename">File name.</param>
    /// <returns>True if filtered otherwise false.</returns>
    public bool IsFilteredFile(int iClientHandle, String sFilename)
    {
      Client c = null;
      this.GetClient(iClientHandle,ref c);
      if (c==null)
      {
        ExInternalError excm = new ExInternalError("Can't check whether file is filtered: client not found");
        Trace.LogError(excm);
        throw excm;
      }
      return c.IsFilteredFile(sFilename);
    }

    /// <summary>
    /// Removes a file filter.
    /// </summary>
    /// <param name="iClientId">Client identifier.</param>
    /// <param name="sFileName">File name.</param>
    public void RemoveFileFilter(int iClientId, String sFileName)
    {
      Client c = null;
      GetClient(iClientId,ref c);
      if (c==null)
      {
        ExInternalError excm = new ExInternalError("Can't remove file-filter: client not found.");
        Trace.LogError(excm);
        throw excm;
      }
      c.RemoveFileFilter(sFileName);
    }

    /// <summary>
    /// Removes all file filters.
    /// </summary>
    /// <param name="iClientHandle">Client identifier.</param>
    public void RemoveAllFileFilters(int iClientHandle)
    {
      Client c = null;
      GetClient(iClientHandle,ref c);
      if (c==null)
      {
        ExInternalError excm = new ExInternalError("Can't remove file-filters: client not found.");
        Trace.LogError(excm);
        throw excm;
      }
      c.RemoveAllFileFilters();
    }

    /// <summary>
    /// Client applications might add references to directories for internal, unknown reasons.
    /// The client manager provides a function for it.
    /// </summary>
    /// <param name="iClientId">Id of the client.</param>
    /// <param name="iDirectoryId">Id of the directory.</param>
    public void AddDirectoryReference(int iClientId, int iDirectoryId)
    {
      Client c = null;
      GetClient(iClientId,ref c);
      if (c==null)
      {
        // The message mentions a file filter although this adds a directory reference.
        ExInternalError excm = new ExInternalError("Can't remove file-filter: client not found.");
        Trace.LogError(excm);
        throw excm;
      }
      c.AddDirectoryReference(iDirectoryId);
    }

    /// <summary>
    /// Client applications might remove references to directories for internal, unknown reasons.
    /// The client manager provides a function for it.
    /// </summary>
    /// <param name="iClientId">Id of the client.</param>
    /// <param name="iDirectoryId">Id of the directory.</param>
    public void RemoveDirectoryReference(int iClientId, int iDirectoryId)
    {
      Client c = null;
      GetClient(iClientId,ref c);
      if (c==null)
      {
        ExInternalError excm = new ExInternalError("Can't remove file-filter: client not found.");
        Trace.LogError(excm);
        throw excm;
      }
      c.RemoveDirectoryReference(iDirectoryId);
    }
    #endregion

  }
}
