using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Forms;
using ValdeZa.SpeechExec.Delivery.FTP;
using ValdeZa.SpeechExec.Delivery.Templates;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System.IO;
using System.Data;
using System.Text;
using TranscriptionTrace;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
  public class FTPPlugIn : DeliveryPlugIn
  {
    #region Constants

    public const ushort FTP_STANDARD_PORT = 21;
    public const ushort FTP_SSL_PORT = 990;

    /// <summary>
    /// Types of proxy servers for FTP.
    /// </summary>
    public enum enPoxyServerType
    {
      ProxyTypeFTPNone = 0,
      ProxyTypeFTPUser,
      ProxyTypeFTPLogin,
      ProxyTypeFTPOpen,
      ProxyTypeFTPSite,
      ProxyTypeFTPOther = 255,
    };

    public const ushort PROXY_STANDARD_PORT = 21;

    private const string FTPPLUGINSETTINGS_TABLENAME = "tblFTPSettings";
    private const string FTPPLUGINSETTINGS_IDCOLUMNCAPTION = "colFTPSettingId";
    private const string FTPPLUGINSETTINGS_VALUECOLUMNCAPTION = "colFTPSettingValue";

    private const string FTPPLUGINSETTINGS_FTPSERVER = "FTPServer";
    private const string FTPPLUGINSETTINGS_MAINPATH = "MainPath";
    private const string FTPPLUGINSETTINGS_USERNAME = "UserName";
    private const string FTPPLUGINSETTINGS_PASSWORD = "Password";
    private const string FTPPLUGINSETTINGS_PORTNUMBER = "PortNumber";
    private const string FTPPLUGINSETTINGS_PASSIVEMODEENABLED = "PassiveModeEnabled";
    private const string FTPPLUGINSETTINGS_USESSL = "UseSSL";

    private const string FTPPLUGINSETTINGS_USEPROXYSERVER = "UseProxyServer";
    private const string FTPPLUGINSETTINGS_PROXYSERVER = "ProxyServer";
    private const string FTPPLUGINSETTINGS_PROXYPORTNUMBER = "ProxyPortNumber";
    private const string FTPPLUGINSETTINGS_DELETEAUDIOFILES = "DeleteAudioFilesAfterDownload";
    private const string FTPPLUGINSETTINGS_CREATEDIRFOREVERYDICTDURINGUPLOAD = "CreateDirectoryForEveryDictationDuringUpload";

    private const int FTP_NOITEM_INDEX = -1;

    #endregion

    #region Attributes

    /// <summary>
    /// FTP settings stored in a structure.
    /// </summary>
    private SFTPSettings m_oFTPSettings;

    /// <summary>
    /// Instance of the FTPController class.
    /// </summary>
    private FTPController m_oFTP;

    /// <summary>
    /// The items (folders) that can be worked on when in GetZentevikItems mode.
    /// </summary>
    private string[] m_slItems;

    /// <summary>
    /// Dictionary containing internal filenames for each document
    /// keyed by the index of the corresponding items
    /// </summary>
    private Dictionary<int, string[]> m_documents;

    /// <summary>Current item index. Valid only when in GetZentevikItems mode and after the 
    /// PrepareReceiveItems() method had been called.</summary>
    private int m_iCurrentItem;

    /// <summary>This ArrayList contains the ndexes of all items that have been marked for deletion
    /// during a receiving process (-> DeleteCurrentItem()).</summary>
    ArrayList m_alItemsToDelete;

    #endregion

    #region Construction

    /// <summary>
    /// Constructor.
    /// </summary>
    public FTPPlugIn()
    {
      Trace.LogEnter("FTPPlugIn", "FTPPlugIn");
      // Notifications are not supported.
      CanSubmitNotifications = false;
      m_oFTPSettings = new SFTPSettings();
      m_oFTPSettings.sFTPServer = "";
      m_oFTPSettings.sMainPath = "";
      m_oFTPSettings.sUserName = "";
      m_oFTPSettings.sPassword = "";
      m_oFTPSettings.usPortNumber = FTP_STANDARD_PORT;
      m_oFTPSettings.bUseProxyServer = false;
      m_oFTPSettings.sProxyServer = "";
      m_oFTPSettings.usProxyPortNumber = PROXY_STANDARD_PORT;
      m_oFTPSettings.bDeleteAudioFilesAfterDownload = false;
      m_oFTPSettings.bCreateIndividualDirectoriesForUpload = true;
      m_slItems = null;
      m_documents = null;
      m_iCurrentItem = FTP_NOITEM_INDEX;
      m_alItemsToDelete = null;
    }

    #endregion


    #region Properties


    /// <summary>
    /// Access to the name or IP address of the FTP server.
    /// </summary>
    public string FTPServer
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.sFTPServer;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.sFTPServer = value;
        }
      }
    }

    /// <summary>
    /// Access to the main path on the FTP server.
    /// </summary>
    public string MainPath
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.sMainPath;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.sMainPath = value;
        }
      }
    }

    /// <summary>
    /// Access to the user name for the login to the FTP server.
    /// </summary>
    public string UserName
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.sUserName;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.sUserName = value;
        }
      }
    }

    /// <summary>
    /// Access to the password for the login to the FTP server.
    /// </summary>
    public string Password
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.sPassword;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.sPassword = value;
        }
      }
    }

    /// <summary>
    /// Access to the FTP port number.
    /// </summary>
    public ushort PortNumber
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.usPortNumber;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.usPortNumber = value;
        }
      }
    }

    /// <summary>
    /// Access to the flag which defines if the passive mode is in use
    /// </summary>
    public bool PassiveModeEnabled
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.passiveModeEnabled;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.passiveModeEnabled = value;
        }
      }
    }

    /// <summary>
    /// Access to the flag which defines if SSL will be used.
    /// </summary>
    public bool UseSSL
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.bUseSSL;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.bUseSSL = value;
        }
      }
    }

    /// <summary>
    /// Access to the flag which defines if a proxy server will be used.
    /// </summary>
    public bool UseProxyServer
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.bUseProxyServer;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.bUseProxyServer = value;
        }
      }
    }

    /// <summary>
    /// Access to the name or IP address of the proxy server for FTP.
    /// </summary>
    public string ProxyServer
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.sProxyServer;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.sProxyServer = value;
        }
      }
    }

    /// <summary>
    /// Access to the proxy port number for FTP.
    /// </summary>
    public ushort ProxyPortNumber
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.usProxyPortNumber;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.usProxyPortNumber = value;
        }
      }
    }

    /// <summary>
    /// Access to the flag which defines if the audio files on the FTP server
    /// should be deleted after they have been downloaded.
    /// </summary>
    public override bool DeleteItemAfterReceiving
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.bDeleteAudioFilesAfterDownload;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.bDeleteAudioFilesAfterDownload = value;
        }
      }
    }

    /// <summary>
    /// Access to the flag which defines if individual folders will be created on the
    /// FTP server for all dictations being uploaded. 
    /// </summary>
    public bool CreateIndividualDirsForDictationDuringUpload
    {
      get
      {
        lock (this)
        {
          return m_oFTPSettings.bCreateIndividualDirectoriesForUpload;
        }
      }
      set
      {
        lock (this)
        {
          m_oFTPSettings.bCreateIndividualDirectoriesForUpload = value;
        }
      }
    }

    /// <summary>
    /// This public read only property returns the standard FTP port number.
    /// </summary>
    public ushort StandardPortNumber
    {
      get
      {
        lock (this)
        {
          return FTP_STANDARD_PORT;
        }
      }
    }

    /// <summary>
    /// Number of items (i.e. folders) to be received during GetZentevikItems.
    /// Valid only after GetZentevikItems() has been called.
    /// </summary>
    public override int NumberOfItemsToBeReceived
    {
      get
      {
        if (m_bReceiveHasBeenPrepared == false || m_slItems == null)
        {
          return 0;
        }
        else
        {
          return m_slItems.Length;
        }
      }
    }

    /// <summary>
    /// Number of items (i.e. folders) already received during GetZentevikItems.
    /// Valid only after PrepareReceiveItems() has been called.
    /// </summary>
    public override int NumberOfItemsAlreadyReceived
    {
      get
      {
        if (m_bReceiveHasBeenPrepared == false)
        {
          return 0;
        }
        else
        {
          // The cursor counts items received so far, because ReceiveItem increments it after each
          // download. After the last item it equals NumberOfItemsToBeReceived.
          return m_iCurrentItem;
        }
      }
    }

    #endregion

    #region DeliveryPlugIn interface

    /// <summary>
    /// Initializes the plug-in.
    /// Please note: This method must also work if called on an unregistered instance
    /// of a plug-in. In this case, the EMAddressHistory hasn't been set in the interface.
    /// </summary>
    /// <param name="sPlugInId">Unique ID of this plug-in instance as chosen by the client.</param>
    /// <param name="sEMailAddressHistoryFileFullPath">Unused here but in plug-ins that allow for using an email address history.</param>
    public override void Initialize(string sPlugInId, string sEMailAddressHistoryFileFullPath)
    {
      Trace.LogEnter("FTPPlugIn", "Initialize", "{0}, {1}", sPlugInId, sEMailAddressHistoryFileFullPath);

      // Only sPlugInId is used, the EMailAddressHistory file is unused for FTP delivery.
      lock (this)
      {
        ID = sPlugInId;
      }

      // A new controller replaces the old one without disconnecting it; Initialize is expected
      // before any Connect call.
      m_oFTP = new FTPController();
    }

    /// <summary>
    /// Creates a plug-in specific template and returns it.
    /// </summary>
    /// <param name="sGUID">Either a timestamp or a job-GUID, depending on the usage of this template.</param>
    /// <param name="sItemPath">Path to the item which should be transmitted.</param>
    /// <returns>Our FTP_Template instance.</returns>
    public override TemplateClass CreateTemplate(string sGUID, string sItemPath)
    {
      Trace.LogEnter("FTPPlugIn", "CreateTemplate", "{0}, {1}", sGUID, sItemPath);

      lock (this)
      {
        FTP_Template oReturnTemplate = new FTP_Template();
        oReturnTemplate.Initialize();

        oReturnTemplate.ItemPath = sItemPath;
        oReturnTemplate.AttachmentPath = sItemPath;
        oReturnTemplate.GUID = sGUID;
        oReturnTemplate.PlugInId = ID;
        oReturnTemplate.PlugIn = this;
        oReturnTemplate.TemplateType = enTemplateType.nSend;

        // Template specific settings...
        oReturnTemplate.FTPServer = FTPServer;
        oReturnTemplate.MainPath = MainPath;

        return oReturnTemplate;
      }
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    /// <param name="bForSending"></param>
    public override void PrepareTransmitItems(bool bForSending)
    {
      Trace.LogEnter("FTPPlugIn", "PrepareTransmitItems", "{0}", bForSending);

      m_bSendHasBeenPrepared = false;

      try
      {
        Connect();
      }
      catch (Exception exc)
      {
        // Disconnects and clears the prepared flag before rethrowing, so a failed prepare leaves
        // no half-open session.
        EndTransmitItems();
        ExFTPException exFTP = new ExFTPException("PrepareTransmitItems() has failed.", exc);
        Trace.LogError(exFTP);
        throw exFTP;
      }

      m_bSendHasBeenPrepared = true;
    }

    /// <summary>
    /// Transfers a specific FTP file using the current FTP settings. 
    /// </summary>
    internal bool TestFtpSettings()
    {
      Trace.LogEnter("FTPPlugIn", "TestFtpSettings");

      // =====================================================
      // Create temporary file system content for test...
      Guid StandardGUID = Guid.NewGuid();
      string sTestBinary = DirectoryHelper.addMissingBackslash(DirectoryHelper.getTempDirectory()) + "setestftp" + StandardGUID.ToString() + ".bin";
      string sTestText = DirectoryHelper.addMissingBackslash(DirectoryHelper.getTempDirectory()) + "setestftp" + StandardGUID.ToString() + ".txt";

      // A binary file...
      FileStream oBinFile = File.Create(sTestBinary);
      oBinFile.WriteByte(0x00);
      oBinFile.Close();

      // A text file...
      StreamWriter oTextWriter = File.CreateText(sTestText);
      oTextWriter.WriteLine("SpeechExec FTP Test file");
      oTextWriter.Close();

      // =====================================================
      // Ensure FTP settings are correct...
      string sTempSettings = "";
      // The settings are round-tripped through XML to normalize them. Any key that cannot be
      // parsed throws before a connection is attempted.
      this.FetchXMLSettingsString(ref sTempSettings);
      this.XML2Settings(sTempSettings, ref m_oFTPSettings);

      // =====================================================
      // Connect...
      this.Connect();

      // =====================================================
      // Transfer files...
      string sDestDir = "SpExecFtpTestDir";
      // Both test files go into the same folder, so with per-job folders CreateFolder is called
      // twice on one path.
      this.TransmitFile(sTestBinary, sDestDir);
      this.TransmitFile(sTestText, sDestDir);
      
      // =====================================================
      // Cleanup FTP content...
      string sTestFinalDirectory = this.m_oFTPSettings.sMainPath;
      if( !sTestFinalDirectory.EndsWith("/") )
      {
        sTestFinalDirectory = sTestFinalDirectory + "/";
      }

      if( this.m_oFTPSettings.bCreateIndividualDirectoriesForUpload )
      {
        sTestFinalDirectory = sTestFinalDirectory + sDestDir;
      }

      this.DeleteFile(sTestFinalDirectory + "/" + Path.GetFileName(sTestBinary));
      this.DeleteFile(sTestFinalDirectory + "/" + Path.GetFileName(sTestText));

      if( this.m_oFTPSettings.bCreateIndividualDirectoriesForUpload )
      {
        this.DeleteDirectory(sTestFinalDirectory);
      }

      // =====================================================
      // Disconnect...
      this.DisConnect();

      // Every failure surfaces as an exception; the method never returns false. On failure the
      // temp files and the connection are left as they are.
      return true;
    }

    /// <summary>
    /// Deletes a specific directory... 
    /// </summary>
    private void DeleteDirectory(string ftpDirFullPath)
    {
      Trace.LogEnter("FTPPlugIn", "DeleteDirectory", "{0}", ftpDirFullPath);

      try
      {
        m_oFTP.DeleteFolder(ftpDirFullPath);
      }
      catch (Exception exc)
      {
        throw new ValdeZa.SpeechExec.Delivery.Exceptions.ExInvalidPermissionException(
          String.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FOLDER, ftpDirFullPath), exc);
      }
    }

    /// <summary>
    /// Deletes a specific file...
    /// </summary>
    private void DeleteFile(string ftpFilePath)
    {
      Trace.LogEnter("FTPPlugIn", "DeleteFile", "{0}", ftpFilePath);

      try
      {
        m_oFTP.DeleteFile(ftpFilePath);
      }
      catch (Exception exc)
      {
        throw new ValdeZa.SpeechExec.Delivery.Exceptions.ExInvalidPermissionException(
          String.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE, ftpFilePath), exc);
      }
    }

    /// <summary>
    /// Transfers a specific FTP file using the current FTP settings. 
    /// </summary>
    private void TransmitFile(string sourceFilePath, string destDir)
    {
      Trace.LogEnter("FTPPlugIn", "TransmitFile", "{0}, {1}", sourceFilePath, destDir);
      lock (this)
      {
        try
        {
          // The main path is a server path: it is used as entered, as in Transmit, GetItems and
          // DeleteItem, so that upload and receive name the same folder on a case-sensitive server.
          string sFolder = this.m_oFTPSettings.sMainPath;
          if (!sFolder.EndsWith("/"))
          {
            sFolder = sFolder + "/";
          }

          // The error text names the parent folder, not the job folder that failed.
          string sForError = sFolder;

          if (this.m_oFTPSettings.bCreateIndividualDirectoriesForUpload)
          {
            sFolder = sFolder + destDir;

            // Create individual job folder...
            if (this.m_oFTP.CreateFolder(sFolder) == false)
            {
              throw new ValdeZa.SpeechExec.Delivery.Exceptions.ExInvalidPermissionException(
                String.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FOLDER, sForError));
            }
          }

          this.m_oFTP.UploadFile(sourceFilePath, sFolder + "/" + Path.GetFileName(sourceFilePath));
        }
        catch (ExBaseDeliveryException exInner)
        {
          Trace.LogError(exInner);
          throw;
        }
        catch (Exception exc)
        {
          ExFTPException exFTP = new ExFTPException("Transmit() has failed.", exc);
          Trace.LogError(exFTP);
          throw exFTP;
        }
      }
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    /// <param name="sItemPath"></param>
    /// <param name="sDeliverySettings"></param>
    public override void Transmit(string sItemPath, string sDeliverySettings)
    {
      Trace.LogEnter("FTPPlugIn", "Transmit", "{0}, {1}", sItemPath, sDeliverySettings);

      lock (this)
      {
        FTP_Template oFTPTemplate = new FTP_Template();
        oFTPTemplate.Initialize();

        oFTPTemplate.TemplateType = enTemplateType.nSend;
        oFTPTemplate.ApplySettingsAsXML(sDeliverySettings);

        bool transferSuccessfull = false;
        try
        {
          string folder = m_oFTPSettings.sMainPath;
          if (!folder.EndsWith("/"))
          {
            folder = folder + "/";
          }

          string sForError = folder;

          if (this.m_oFTPSettings.bCreateIndividualDirectoriesForUpload)
          {
            // The job folder name is the template's GUID, taken from the delivery settings XML,
            // not from CreateTemplate's argument.
            folder = folder + oFTPTemplate.GUID;

            // Create individual job folder...
            transferSuccessfull = m_oFTP.CreateFolder(folder);
            if (transferSuccessfull == false)
            {
              throw new ValdeZa.SpeechExec.Delivery.Exceptions.ExInvalidPermissionException(
                String.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FOLDER, sForError));
            }
          }

          // Upload everything...
          transferSuccessfull = m_oFTP.UploadFolder(sItemPath, folder);

          if( transferSuccessfull == false )
          {
            throw new ValdeZa.SpeechExec.Delivery.Exceptions.ExInvalidPermissionException(
              String.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_CREATE_FILES, sForError));
          }
        }
        catch (ExBaseDeliveryException exInner)
        {
          Trace.LogError(exInner);
          throw;
        }
        catch (Exception exc)
        {
          ExFTPException exFTP = new ExFTPException("Transmit() has failed.", exc);
          Trace.LogError(exFTP);
          throw exFTP;
        }

        // This can be reached only when no exception was thrown yet the flag is false. The
        // explicit checks above already cover both failing calls.
        if (transferSuccessfull == false)
        {
          ExFTPException exFtp = new ExFTPException("Transmit() has failed.");
          Trace.LogError(exFtp);
          throw exFtp;
        }
      }
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    public override void EndTransmitItems()
    {
      Trace.LogEnter("FTPPlugIn", "EndTransmitItems");
      try
      {
        DisConnect();
      }
      catch (Exception exc)
      {
        ExFTPException exFTP = new ExFTPException("EndTransmitItems() has failed.", exc);
        Trace.LogError(exFTP);
        throw exFTP;
      }
      finally
      {
        // The flag is cleared even if Disconnect throws.
        m_bSendHasBeenPrepared = false;
      }
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    public override void PrepareReceiveItems(Delivery.enReceivingMode nMode)
    {
      Trace.LogEnter("FTPPlugIn", "PrepareReceiveItems");
      m_bReceiveHasBeenPrepared = false;

      m_alItemsToDelete = null;
      Connect();

      if (nMode == Delivery.enReceivingMode.nTranscriptionist)
      {
        // The item names are mixed: subfolder names are plain names relative to the main path,
        // while media files lying directly in the main path are represented by the full main path
        // itself. Both are later passed unchanged to DownloadFolder, ReadDirectory and
        // DeleteFolder.
        m_slItems = GetItems();
        // With an empty list, m_iCurrentItem and m_documents keep whatever the previous session
        // left. ReceiveItem still returns null at once because it checks the length first.
        if ((m_slItems != null) && (m_slItems.Length > 0))
        {
          m_iCurrentItem = 0;
          m_documents = new Dictionary<int,string[]>(m_slItems.Length);
        }
      }
      else
      {
        // Module/System/ServerSetup mode. There should exist a link that can be triggered, therefore
        // not further processing is done - we're done instantly.
        m_slItems = null;
        m_documents = null;
        m_iCurrentItem = FTP_NOITEM_INDEX;
      }
      // Set only after Connect and listing succeed, so a failure leaves the counters reporting 0.
      m_bReceiveHasBeenPrepared = true;
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    /// <param name="roReceivingTemplate"></param>
    /// <param name="peekForCancel"></param>
    public override void ReceiveItem(string sReceivingFolder, ref TemplateClass roReceivingTemplate, Action<CancelEventArgs> peekForCancel)
    {
      Trace.LogEnter("FTPPlugIn", "ReceiveItem", "{0}", sReceivingFolder);
      // A null template tells the caller there are no more items; it covers both an empty server
      // listing and the end of the list.
      if ((m_slItems == null) || (m_slItems.Length <= 0) || (m_iCurrentItem >= m_slItems.Length))
      {
        roReceivingTemplate = null;
        return;
      }

      // This method is called for every item we move into the input directory.
      string[] documentPaths;
      m_oFTP.DownloadFolder(sReceivingFolder, m_slItems[m_iCurrentItem], m_oDictPropControl, out documentPaths);
      // Remembered per index so DeleteItem can also remove the documents that were downloaded with
      // this item.
      m_documents[m_iCurrentItem] = documentPaths;
      // The cursor moves only after a successful download. If DownloadFolder throws, the same item
      // is retried on the next call, and m_documents gets no entry for it.
      m_iCurrentItem++;

      // - Update our template.
      FTP_Template oReceiveTemplate = new FTP_Template();
      oReceiveTemplate.Initialize();

      // The fixed receive ID differs from the instance ID, which CreateTemplate uses.
      oReceiveTemplate.PlugInId = "PlugInFTP";
      oReceiveTemplate.TemplateType = enTemplateType.nReceive;
      oReceiveTemplate.MessageType = enMsgTypes.nMessage;
      oReceiveTemplate.DictationFile = "";
      // This is a culture-dependent local time string.
      oReceiveTemplate.ReceivedTimeStamp = DateTime.Now.ToString();

      oReceiveTemplate.FTPServer = FTPServer;
      oReceiveTemplate.MainPath = MainPath;

      roReceivingTemplate = oReceiveTemplate;
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    public override void EndReceiveItems(out DeliveryFailInfo[] deliveryFailInfos)
    {
      Trace.LogEnter("FTPPlugIn", "EndReceiveItems");

      // Delete all items marked for deletion...
      DeleteItemsMarkedForDeletion(out deliveryFailInfos);
      m_alItemsToDelete = null;
      // The cursor is reset to 0, not to FTP_NOITEM_INDEX. m_documents is kept until the next
      // PrepareReceiveItems.
      m_iCurrentItem = 0;
      m_slItems = null;
      DisConnect();

      m_bReceiveHasBeenPrepared = false;
    }

    /// <summary>
    /// See IDeliveryPlugIn.
    /// </summary>
    public override void DeleteCurrentItem()
    {
      Trace.LogEnter("FTPPlugIn", "DeleteCurrentItem");
      // Zero means nothing has been received yet, and FTP_NOITEM_INDEX (-1) means no item list
      // exists; neither can name a previous item.
      if (m_iCurrentItem <= 0)
      {
        return; // no documents were moved yet...
      }

      // Make sure the storage place has already been initalized.
      if (m_alItemsToDelete == null)
      {
        m_alItemsToDelete = new ArrayList();
      }

      // Store the index of the current item inside the storage.
      m_alItemsToDelete.Add(m_iCurrentItem - 1);
    }

    /// <summary>
    /// Applies the settings of this plugin.
    /// Called when a plugin settings dialog did close.
    /// </summary>
    /// <param name="sSettingsAsXML">The plug-in settings corresponding to the specified ID in a string, i.e. XML.</param>
    public override void ApplyXMLSettingsString(string sSettingsAsXML)
    {
      Trace.LogEnter("FTPPlugIn", "ApplyXMLSettingsString");
      lock (this)
      {
        // An empty string resets the ID and recreates the FTP controller, but it does not reset
        // m_oFTPSettings to the constructor defaults. A null string would throw before this check.
        if (sSettingsAsXML.Length <= 0)
        {
          // "First" call of this method: We're asked to set the XML settings before this plug-in has a GUI for that.
          // Remedy: Set all values to their construction defaults.
          Trace.LogWarning("ApplyXMLSettingsString(): XML string is empty --> initialize PlugIn.");
          Initialize(ID, "");
          return;
        }

        // Read all tags from the XML string.
        try
        {
          SFTPSettings oTempSettings;
          oTempSettings = new SFTPSettings();

          XML2Settings(sSettingsAsXML, ref oTempSettings);

          // The settings are parsed into a temporary struct first, so a parse failure leaves the
          // current settings unchanged.
          m_oFTPSettings = oTempSettings;
        }
        catch (Exception exc)
        {
          ExInternalError exInt = new ExInternalError("ApplyXMLSettingsString() has failed.", exc);
          Trace.LogError(exInt);
          throw exInt;
        }
      }
    }

    /// <summary>
    /// Converts the settings of this plugin into a string, i.e. XML.
    /// Called when a plugin settings dialog is about to open in order to
    /// display the values in XML string format.
    /// It is also used to transmit the settings to context applications, like
    /// ValdeZa.SpeechExec.PluginEditor that return these settings as parameters.
    /// </summary>
    public override void FetchXMLSettingsString(ref string sSettingsAsXML)
    {
      Trace.LogEnter("FTPPlugIn", "FetchXMLSettingsString");

      lock (this)
      {
        try
        {
          Settings2XML(m_oFTPSettings, ref sSettingsAsXML);
        }
        catch (Exception exc)
        {
          ExInternalError exInt = new ExInternalError("FetchXMLSettingsString() has failed.", exc);
          Trace.LogError(exInt);
          throw exInt;
        }
      }
    }

    /// <summary>
    /// Displays the settings dialog of this plugin.
    /// </summary>
    /// <param name="bEnableSendSpecificSettings">Whether the "Send Specific Dialog Settings" group box shall be displayed.</param>
    /// <param name="rsSettingsAsXML">Before displaying the dialog the members should be set with the contents of this string. 
    /// When the dialog is being closed with OK this string should be set according to the current values of the members.</param>
    public override void DisplaySettingsDialog(IWin32Window owner, bool bEnableSendSpecificSettings,
                                               ref string rsSettingsAsXML, ref bool rbClosedWithOK)
    {
      Trace.LogEnter("FTPPlugIn", "DisplaySettingsDialog", "{0}, {1}", bEnableSendSpecificSettings, rbClosedWithOK);

      lock (this)
      {
        FTPSettingsDlg oDlg = new FTPSettingsDlg();
        oDlg.Initialize();

        // Transfer received XML string into the controls.
        SFTPSettings oTempSettings;
        oTempSettings = new SFTPSettings();

        XML2Settings(rsSettingsAsXML, ref oTempSettings);
        oDlg.FTPServer = oTempSettings.sFTPServer;
        oDlg.MainPath = oTempSettings.sMainPath;
        oDlg.UserName = oTempSettings.sUserName;
        oDlg.Password = oTempSettings.sPassword;
        oDlg.PortNumber = oTempSettings.usPortNumber;
        oDlg.PassiveModeEnabled = oTempSettings.passiveModeEnabled;
        oDlg.UseSSL = oTempSettings.bUseSSL;
        oDlg.UseProxyServer = oTempSettings.bUseProxyServer;
        oDlg.ProxyServer = oTempSettings.sProxyServer;
        oDlg.ProxyPortNumber = oTempSettings.usProxyPortNumber;
        oDlg.DeleteAudioFilesAfterDownload = oTempSettings.bDeleteAudioFilesAfterDownload;
        oDlg.CreateIndividualDirectoriesForUploadedDictations = oTempSettings.bCreateIndividualDirectoriesForUpload;
        // Values are pushed into the controls only after all properties are set. Unreadable XML
        // throws before the dialog is shown.
        oDlg.TransferSettingsToControls();

        if (oDlg.ShowDialog(owner) == DialogResult.OK)
        {
          SFTPSettings oTempSettings2;
          oTempSettings2 = new SFTPSettings();

          // Transfer the current values from the dialog into a new string...
          oDlg.TransferControlsToSettings();
          oTempSettings2.sFTPServer = oDlg.FTPServer;
          oTempSettings2.sMainPath = oDlg.MainPath;
          oTempSettings2.sUserName = oDlg.UserName;
          oTempSettings2.sPassword = oDlg.Password;
          oTempSettings2.usPortNumber = oDlg.PortNumber;
          oTempSettings2.passiveModeEnabled = oDlg.PassiveModeEnabled;
          oTempSettings2.bUseSSL = oDlg.UseSSL;
          oTempSettings2.bUseProxyServer = oDlg.UseProxyServer;
          oTempSettings2.sProxyServer = oDlg.ProxyServer;
          oTempSettings2.usProxyPortNumber = oDlg.ProxyPortNumber;
          oTempSettings2.bDeleteAudioFilesAfterDownload = oDlg.DeleteAudioFilesAfterDownload;
          oTempSettings2.bCreateIndividualDirectoriesForUpload = oDlg.CreateIndividualDirectoriesForUploadedDictations;


          // Return the XML string.
          Settings2XML(oTempSettings2, ref rsSettingsAsXML);
          rbClosedWithOK = true;
        }
        else
        {
          rbClosedWithOK = false;
        }
      }
    }

    /// <summary>Displays the plugins delivery dialog</summary>
    public override void DisplayDeliveryDialog(IWin32Window owner, string sDictationFile, string sDeliveryInfo)
    {
      Trace.LogEnter("FTPPlugIn", "DisplayDeliveryDialog", "{0}, {1}",sDictationFile, sDeliveryInfo);
      // Create a template instance and let it do this for us...
      FTP_Template oTemplate = new FTP_Template();
      oTemplate.ApplySettingsAsXML(sDeliveryInfo);
      oTemplate.DisplayDeliveryDialog(owner);
    }


    #endregion


    #region Internal Methods

    /// <summary>
    /// Converts an XML string into our settings struct.
    /// </summary>
    protected void XML2Settings(string sSettingsAsXML, ref SFTPSettings roFTPSettings)
    {
      Trace.LogEnter("FTPPlugIn", "XML2Settings");

      string sInfo = "";
      try
      {
        // XML -> DataSet -> SettingsTable
        DataSet oDataSet = new DataSet();
        // The string is encoded as UTF-16 and its XML declaration states no encoding. ReadXml then
        // detects UTF-16 from the byte content.
        MemoryStream msReader = new MemoryStream(Encoding.Unicode.GetBytes(sSettingsAsXML));
        oDataSet.ReadXml(msReader);

        SettingsTable oSettingsTable = new SettingsTable();
        oSettingsTable.Initialize(oDataSet);
        oSettingsTable.TableName = FTPPLUGINSETTINGS_TABLENAME;
        oSettingsTable.IdColumnCaption = FTPPLUGINSETTINGS_IDCOLUMNCAPTION;
        oSettingsTable.ValueColumnCaption = FTPPLUGINSETTINGS_VALUECOLUMNCAPTION;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_FTPSERVER);
        roFTPSettings.sFTPServer = sInfo;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_MAINPATH);
        roFTPSettings.sMainPath = sInfo;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_USERNAME);
        roFTPSettings.sUserName = sInfo;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_PASSWORD);
        roFTPSettings.sPassword = sInfo;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_PORTNUMBER);
        // PortNumber, UseProxyServer, ProxyPortNumber and DeleteAudioFiles have no fallback. If
        // one of them is missing or malformed, the whole parse fails with ExInternalError, and a
        // value above 65535 overflows ushort.
        roFTPSettings.usPortNumber = Convert.ToUInt16(sInfo, 10);

        #region Passive Mode Enabled

        try
        {
          sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_PASSIVEMODEENABLED);
          roFTPSettings.passiveModeEnabled = Convert.ToBoolean(sInfo);
        }
        catch (Exception) // Due to a bug in previous versions the key PASSIVEMODEENABLED might not exist.
        {
          roFTPSettings.passiveModeEnabled = false;
        }

        #endregion

        #region SSL Enabled

        try
        {
          sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_USESSL);
          roFTPSettings.bUseSSL = Convert.ToBoolean(sInfo);
        }
        catch // The key USESSL might not exist in settings of previous versions.
        {
          roFTPSettings.bUseSSL = false;
        }

        #endregion

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_USEPROXYSERVER);
        roFTPSettings.bUseProxyServer = Convert.ToBoolean(sInfo);

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_PROXYSERVER);
        roFTPSettings.sProxyServer = sInfo;

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_PROXYPORTNUMBER);
        roFTPSettings.usProxyPortNumber = Convert.ToUInt16(sInfo);

        sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_DELETEAUDIOFILES);
        roFTPSettings.bDeleteAudioFilesAfterDownload = Convert.ToBoolean(sInfo);

        #region Create Individual Folders For All Uploaded Dictations

        try
        {
          // Note that we need to have a setting here which defaults to true based on implementation of older versions.
          sInfo = oSettingsTable.GetValue(FTPPLUGINSETTINGS_CREATEDIRFOREVERYDICTDURINGUPLOAD);
          roFTPSettings.bCreateIndividualDirectoriesForUpload = Convert.ToBoolean(sInfo);
        }
        catch (Exception) // Due to a bug in previous versions the key CREATEDIRFOREVERYDICTDURINGUPLOAD might not exist.
        {
          roFTPSettings.bCreateIndividualDirectoriesForUpload = true;
        }

        #endregion
      }
      catch (Exception exc)
      {
        ExInternalError exInt = new ExInternalError("XML2Settings() has failed.", exc);
        Trace.LogError(exInt);
        throw exInt;
      }

    }


    protected void Settings2XML(SFTPSettings oFTPSettings, ref string rsSettingsAsXML)
    {
      Trace.LogEnter("FTPPlugIn", "Settings2XML");

      try
      {
        DataSet oDataSet = new DataSet();
        SettingsTable oSettingsTable = new SettingsTable();
        oSettingsTable.Initialize(oDataSet);
        oSettingsTable.TableName = FTPPLUGINSETTINGS_TABLENAME;
        oSettingsTable.IdColumnCaption = FTPPLUGINSETTINGS_IDCOLUMNCAPTION;
        oSettingsTable.ValueColumnCaption = FTPPLUGINSETTINGS_VALUECOLUMNCAPTION;

        oSettingsTable.CreateSettingsTable();

        oSettingsTable.AddValue(FTPPLUGINSETTINGS_FTPSERVER, oFTPSettings.sFTPServer);
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_MAINPATH, oFTPSettings.sMainPath);
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_USERNAME, oFTPSettings.sUserName);
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_PASSWORD, oFTPSettings.sPassword);
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_PORTNUMBER, oFTPSettings.usPortNumber.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_PASSIVEMODEENABLED, oFTPSettings.passiveModeEnabled.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_USESSL, oFTPSettings.bUseSSL.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_USEPROXYSERVER, oFTPSettings.bUseProxyServer.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_PROXYSERVER, oFTPSettings.sProxyServer);
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_PROXYPORTNUMBER, oFTPSettings.usProxyPortNumber.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_DELETEAUDIOFILES, oFTPSettings.bDeleteAudioFilesAfterDownload.ToString());
        oSettingsTable.AddValue(FTPPLUGINSETTINGS_CREATEDIRFOREVERYDICTDURINGUPLOAD, oFTPSettings.bCreateIndividualDirectoriesForUpload.ToString());

        // The header is prepended by hand because DataSet.GetXml emits no XML declaration.
        // XML2Settings reads this same table and column layout back.
        rsSettingsAsXML = "<?xml version=\"1.0\" standalone=\"yes\"?>" + oDataSet.GetXml();
      }
      catch (Exception exc)
      {
        // This error carries an empty message, unlike the other wrappers here.
        ExInternalError exInt = new ExInternalError("", exc);
        Trace.LogError(exInt);
        throw exInt;
      }
    }

    /// <summary>
    /// Deletes one item, i.e. one subdirectory.
    /// </summary>
    /// <param name="iItemIndex">Index of the item to be deleted.</param>
    /// <param name="deliveryFailInfos">List of all delete errors. If a file could not be deleted</param>
    protected void DeleteItem(int iItemIndex, out DeliveryFailInfo[] deliveryFailInfos)
    {
      Trace.LogEnter("FTPPlugIn", "DeleteItem", "{0}", iItemIndex);
      // The out array is set before the early return, so callers always receive a non-null array.
      deliveryFailInfos = new DeliveryFailInfo[0];
      ArrayList items = new ArrayList();

      // If invalid index was specified or no items are there -> return immediately...
      if ((iItemIndex < 0) || (m_slItems == null) || (m_slItems.Length <= iItemIndex))
      {
        return;
      }

      // At first, delete all AUDIO FILES in there recursively.
      // Note: DirectSpeech also doesn't touch other files.
      List<FTPFile> oFTPFiles = null;
      // Lists only the top level of the item folder; media files in nested subfolders are not
      // deleted here.
      oFTPFiles = m_oFTP.ReadDirectory(m_slItems[iItemIndex]);
      if (oFTPFiles != null)
      {
        string sContainingFoldername = m_slItems[iItemIndex];
        if (!sContainingFoldername.EndsWith("/"))
        {
          sContainingFoldername = sContainingFoldername + "/";
        }

        foreach (FTPFile oFtpFile in oFTPFiles)
        {
          if (!oFtpFile.IsDirectory)
          {
            string sAudioFilePath = "";
            sAudioFilePath = sContainingFoldername + oFtpFile.FileName;

            // Only media files and their ".xml" companions are removed file by file; other files
            // are left to DeleteFolder below.
            if (ExtensionConstants.fileHasMediaExtension(sAudioFilePath))
            {
              // *.DS1 or *.SPX file:
              try
              {
                m_oFTP.DeleteFile(sAudioFilePath);
              }
              catch (Exception ex)
              {
                DeliveryFailInfo info = new DeliveryFailInfo(sContainingFoldername, ex.Message, ex, DeliveryFailInfoType.FTP);
                items.Add(info);
              }
              // *.XML file (ignore that it may not exist...):
              try
              {
                // A missing companion file is expected, so its failure is not reported.
                m_oFTP.DeleteFile(sAudioFilePath + ".xml");
              }
              catch (Exception)
              {
                // No cleanup needed if the file does not exist.
              }
            }
          }
        }

        // Even if the dictation was replied over DictBridge, it still occupies space on the file system.
        string[] docPaths = m_documents != null && m_documents.ContainsKey(iItemIndex) ? m_documents[iItemIndex] : null;
        if( docPaths != null )
        {
          foreach( string documentPath in docPaths )
          {
            try
            {
              m_oFTP.DeleteFile(sContainingFoldername + documentPath);
            }
            catch( Exception )
            {
              // We are not interested if the document had already been deleted...
            }
          }
        }
      }

      // Furthermore, delete the containing folder recursively.
      m_oFTP.DeleteFolder(m_slItems[iItemIndex]);

      deliveryFailInfos = (DeliveryFailInfo[])items.ToArray(typeof(DeliveryFailInfo));
    }

    /// <summary>
    /// Performs the possibly necessary login procedure.
    /// </summary>
    protected void Connect()
    {
      Trace.LogEnter("FTPPlugIn", "Connect");
      // Set FTP login settings:
      m_oFTP.FTPServer = m_oFTPSettings.sFTPServer;
      m_oFTP.MainPath = m_oFTPSettings.sMainPath;
      m_oFTP.UserName = m_oFTPSettings.sUserName;
      m_oFTP.Password = m_oFTPSettings.sPassword;
      m_oFTP.PortNumber = m_oFTPSettings.usPortNumber;
      m_oFTP.KeepAlive = true;

      // Hard code FTP timeout:
      m_oFTP.FTPServerTimeOut = 10;

      // Optional settings:
      m_oFTP.PassiveModeEnabled = m_oFTPSettings.passiveModeEnabled;

      m_oFTP.UseSSL = m_oFTPSettings.bUseSSL;

      m_oFTP.UseProxySever = m_oFTPSettings.bUseProxyServer;
      m_oFTP.ProxyServer = m_oFTPSettings.sProxyServer;
      m_oFTP.ProxyUserName = ""; // Not supported!
      m_oFTP.ProxyPassword = ""; // Not supported!
      m_oFTP.ProxyPortNumber = m_oFTPSettings.usProxyPortNumber;
      // The proxy type is always the USER variant; the other enPoxyServerType values are never
      // chosen here.
      m_oFTP.ProxyServerType = (int)enPoxyServerType.ProxyTypeFTPUser;

      // Runs on every connect, after all properties are set, so that changed settings take effect.
      m_oFTP.Initialize();
      m_oFTP.Connect();
    }


    /// <summary>
    /// Logs off from the remote server.
    /// </summary>
    protected void DisConnect()
    {
      Trace.LogEnter("FTPPlugIn", "DisConnect");
      m_oFTP.Disconnect();
    }


    /// <summary>
    /// Returns the items the items to be moved within the input directory, i.e. all relevant (sub)directories.
    /// </summary>
    /// <returns>Items (directories) to be processed.</returns>
    protected string[] GetItems()
    {
      Trace.LogEnter("FTPPlugIn", "GetItems");

      // The user specifies the main path. From within this path, subdirectories will be
      // deleted after its dictation has been completed. The directories contain all the user files.

      // The call to the FTP server.
      List<FTPFile> oFTPFiles = null;
      oFTPFiles = m_oFTP.ReadDirectory(m_oFTPSettings.sMainPath);

      ArrayList deliverableItems = new ArrayList();
      if (oFTPFiles != null)
      {
        foreach (FTPFile oFTPFile in oFTPFiles)
        {
          if (oFTPFile.IsDirectory)
          {
            // Build the complete folder path...
            string sFilePath = "";
            sFilePath = m_oFTPSettings.sMainPath;
            if (!sFilePath.EndsWith("/"))
            {
              sFilePath = sFilePath + "/";
            }
            sFilePath = sFilePath + oFTPFile.FileName;

            // Select only interesting folders...
            if (ContainsRelevantFiles(sFilePath))
            {
              deliverableItems.Add(oFTPFile.FileName);
            }
          }
          else
          {
            // There is at least one supported file in the main folder - we can process the track there...
            if (ExtensionConstants.fileHasMediaExtension(oFTPFile.FileName))
            {
              // Several media files in the main folder still yield a single item, the main path.
              if (!(deliverableItems.Contains(m_oFTPSettings.sMainPath)))
              {
                deliverableItems.Add(m_oFTPSettings.sMainPath);
              } // (Item is not in list already)
            }
          }
        }
      }

      return deliverableItems.ToArray(typeof(string)) as string[];
    }

    /// <summary>
    ///  Returns true if the specified directory contains at least one media file.
    /// </summary>
    /// <param name="sDirectory">Directory to be checked.</param>
    /// <returns>true if the directory contains a relevant file, false otherwise.</returns>
    protected bool ContainsRelevantFiles(string sDirectory)
    {
      Trace.LogEnter("FTPPlugIn", "ContainsRelevantFiles", "{0}", sDirectory);
      bool bRetVal = false;

      try
      {
        List<FTPFile> oFTPFiles = null;
        oFTPFiles = m_oFTP.ReadDirectory(sDirectory);
        if (oFTPFiles != null)
        {
          foreach (FTPFile oFtpFile in oFTPFiles)
          {
            if (!oFtpFile.IsDirectory)
            {
              // Check whether at least one file is relevant for us.
              // We only check for the extension which may seem too restrictive, but we do not want
              // to open all the (probably plenty of) files - this would cause the ReceiveItems() process
              // to last way too long in the case that there are many folders on the FTP server.
              if (ExtensionConstants.fileHasMediaExtension(oFtpFile.FileName))
              {
                bRetVal = true;
              }
            }
          }
        }
      }
      catch
      {
        // A subfolder that cannot be listed is treated as having no media and is silently skipped
        // instead of aborting the receive.
        bRetVal = false;
      }

      return bRetVal;
    }

    /// <summary>
    /// Deletes all items (i.e. directories) which were marked for deletion by DeleteCurrentItem().
    /// </summary>
    protected void DeleteItemsMarkedForDeletion(out DeliveryFailInfo[] deliveryFailInfos)
    {
      Trace.LogEnter("FTPPlugIn", "DeleteItemsMarkedForDeletion");
      deliveryFailInfos = new DeliveryFailInfo[0];

      // This method is only necessary in transcriptionist mode. Has the storage place
      // already been initalized?
      if ((m_alItemsToDelete == null) || (m_alItemsToDelete.Count <= 0))
      {
        return;
      }

      ArrayList deliveryFails = new ArrayList();

      // Delete all the items in reverse order - this guarantees that the indexes
      // are correct also when we remove more than one item from the list. Please select
      // any values for 'iFirst' and 'iLast' (array positions) in a test project and
      // think a bit about - there is an upside-down relationship between array positions
      // and the corresponding indexes of all the stored items.
      int[] arrayIndexes = null;
      // Item indexes in the order DeleteCurrentItem marked them, which is ascending because the
      // receive cursor only moves forward. Deletion works by folder path, not by position in
      // m_slItems, so the reverse walk does not actually shift any index.
      arrayIndexes = m_alItemsToDelete.ToArray(typeof(int)) as int[];

      int iItemIndex = 0;
      iItemIndex = arrayIndexes.Length - 1;
      
      // One failing item never stops the others: exceptions from DeleteItem are swallowed here and
      // only its collected DeliveryFailInfo entries are reported.
      while (iItemIndex >= 0)
      {
        try
        {
          DeliveryFailInfo[] actualDeliveryFailInfos = new DeliveryFailInfo[0];
          DeleteItem(arrayIndexes[iItemIndex], out actualDeliveryFailInfos);
          deliveryFails.AddRange(actualDeliveryFailInfos);
        }
        catch (Exception)
        {
          // This error is eaten because we must ensure that all items marked for deletion are removed.
        }
        iItemIndex--;
      }

      deliveryFailInfos = (DeliveryFailInfo[])deliveryFails.ToArray(typeof(DeliveryFailInfo));
      // Cleared so that a second call in the same session deletes nothing twice.
      m_alItemsToDelete = null;
    }

    #endregion


    #region Internal Types

    /// <summary>
    /// This structure keeps all the FTP settings together (even though they are barely accessed
    /// at once.
    /// </summary>
    public struct SFTPSettings
    {
      /// <summary>
      /// The field names carry a type prefix: s for string, us for ushort, b for bool.
      /// </summary>
      public string sFTPServer;                            // Name of the FTP server (GUID too).
      public string sMainPath;                             // The main path on the server.
      public string sUserName;                             // The user login name.
      public string sPassword;                             // The login password.
      public ushort usPortNumber;                          // The FTP port number.
      public bool passiveModeEnabled;                      // The flag which specifies if the passive mode is in use.
      public bool bUseSSL;                                 // The flag which specifies if SSL is used.
      public bool bUseProxyServer;                         // The flag which specifies if we use a proxy server.
      public string sProxyServer;                          // The name of the proxy server.
      public ushort usProxyPortNumber;                     // The port number of the proxy server.
      public bool bDeleteAudioFilesAfterDownload;          // The flag which defines if audio files will be deleted after download.
      public bool bCreateIndividualDirectoriesForUpload;   // The flag which defines if individual job folders are created.
    }

    #endregion
  }
}
