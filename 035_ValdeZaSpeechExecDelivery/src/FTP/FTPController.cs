using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;

using SocketTools;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Delivery.Resources;
using ValdeZa.SpeechExec.Delivery.Properties;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Delivery.FTP
{
    /// \ingroup Delivery
    /// <summary>
    /// This class encapsulates upload, download, deletion and retrieval
    /// of information about WorkFileInfo files on an FTP server.
    /// </summary>
    public class FTPController
    {
        private const int NO_ERROR = 0;

        public enum enPoxyServerType
        {
            ProxyTypeFTPNone = 0, ProxyTypeFTPUser, ProxyTypeFTPLogin, ProxyTypeFTPOpen, ProxyTypeFTPSite, ProxyTypeFTPOther = 0xFF
        }

        private string sFTPServer = "";
        private string sMainPath = "";
        private string sUserName = "";
        private string sPassword = "";
        private ushort usPortNumber;
        private bool passiveModeEnabled;
        private bool bUseSSL;

        private bool bUseProxySever;
        private string sProxyServer = "";
        private ushort usProxyPortNumber;
        private string sProxyUserName = "";
        private string sProxyPassword = "";

        private bool bDeleteAudioFilesAfterDownload;
        private bool bCreateIndividualDirectoriesForUpload = true;


        private short shProxyServerType = -1;

        private bool initialized;
        private bool connected;
        private int iFTPServerTimeOut = -1;
        private bool keepAlive = true;

        private FtpClient fileTransfer = new FtpClient();

        /// <summary>
        /// Resource manager
        /// </summary>
        public ResourceManager resources;


        /// <summary>
        /// returns if Controller is connected to FTP server
        /// </summary>
        public bool Connected
        {
            get
            {
                return connected;
            }
        }

        /// <summary>
        /// KeepAlive flag
        /// Keeps connection alive between different requests
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return keepAlive;
            }
            set
            {
                keepAlive = value;
            }
        }

        /// <summary>
        /// returns if the Controller was initialized
        /// </summary>
        public bool Initialized
        {
            get
            {
                return initialized;
            }
        }

        /// <summary>
        /// Connection Timeout
        /// </summary>
        public int FTPServerTimeOut
        {
            get { return iFTPServerTimeOut; }
            set { iFTPServerTimeOut = value; }
        }

        /// <summary>
        /// Gets or sets the Proxy server type
        /// </summary>
        public short ProxyServerType
        {
            get
            {
                return shProxyServerType;
            }
            set
            {
                shProxyServerType = value;
            }
        }

        /// <summary>
        /// Gets or sets the FTP Server
        /// </summary>
        public string FTPServer
        {
            get
            {
                return sFTPServer;
            }
            set
            {
                sFTPServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the Main Path
        /// </summary>
        public string MainPath
        {
            get
            {
                return sMainPath;
            }
            set
            {
                sMainPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the Username
        /// </summary>
        public string UserName
        {
            get
            {
                return sUserName;
            }
            set
            {
                sUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Password
        /// </summary>
        public string Password
        {
            get
            {
                return sPassword;
            }
            set
            {
                sPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the port number
        /// </summary>
        public ushort PortNumber
        {
            get
            {
                return usPortNumber;
            }
            set
            {
                usPortNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the passive mode value
        /// </summary>
        public bool PassiveModeEnabled
        {
            get
            {
                return passiveModeEnabled;
            }
            set
            {
                passiveModeEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use SSL or not.
        /// </summary>
        public bool UseSSL
        {
            get
            {
                return bUseSSL;
            }
            set
            {
                bUseSSL = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use the proxy sever or not.
        /// </summary>
        public bool UseProxySever
        {
            get
            {
                return bUseProxySever;
            }
            set
            {
                bUseProxySever = value;
            }
        }

        /// <summary>
        /// Gets or sets the Proxy Server.
        /// </summary>
        public string ProxyServer
        {
            get
            {
                return sProxyServer;
            }
            set
            {
                sProxyServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the Proxy Server port number.
        /// </summary>
        public ushort ProxyPortNumber
        {
            get
            {
                return usProxyPortNumber;
            }
            set
            {
                usProxyPortNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the Proxy Server username.
        /// </summary>
        public string ProxyUserName
        {
            get
            {
                return sProxyUserName;
            }
            set
            {
                sProxyUserName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Proxy Server password.
        /// </summary>
        public string ProxyPassword
        {
            get
            {
                return sProxyPassword;
            }
            set
            {
                sProxyPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets whether dictation files should be delete after they were downloaded from the FTP server.
        /// </summary>
        public bool DeleteAudioFilesAfterDownload
        {
            get
            {
                return bDeleteAudioFilesAfterDownload;
            }
            set
            {
                bDeleteAudioFilesAfterDownload = value;
            }
        }

        public bool CreateIndividualDirsForDictationDuringUpload
        {
            get
            {
                return bCreateIndividualDirectoriesForUpload;
            }
            set
            {
                bCreateIndividualDirectoriesForUpload = value;
            }
        }


        //========================================================================================
        // function Initialize
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Initialize the FTPController component by sending all connection information
        /// to the component.
        /// </summary>
        //========================================================================================
        public void Initialize()
        {
            Trace.LogEnter("FTPController", "Initialize");

            // can we initialize?
            if (sFTPServer.Equals("") || usPortNumber == 0)
                initialized = false;

            // check if proxy config is correct
            if (UseProxySever)
            {
                // -1 is the "not set" value of shProxyServerType, and it cannot be cast to a proxy
                // type.
                if (sProxyServer == null || usProxyPortNumber == 0 || shProxyServerType == -1)
                    initialized = false;
            }

            // initialize
            fileTransfer.HostName = sFTPServer;
            fileTransfer.UserName = sUserName;
            fileTransfer.RemotePort = usPortNumber;
            // -1 is the field's default and is passed to the library unchanged.
            fileTransfer.Timeout = this.iFTPServerTimeOut;

            fileTransfer.Password = sPassword;
            fileTransfer.Passive = passiveModeEnabled;
            fileTransfer.Secure = bUseSSL;
            // With SSL, implicit security is selected. Otherwise the passive option is set, in
            // addition to the Passive property above.
            fileTransfer.Options = bUseSSL ? FtpClient.FtpOptions.FTP_OPTION_SECURE_IMPLICIT : FtpClient.FtpOptions.FTP_OPTION_PASSIVE; ;
            fileTransfer.KeepAlive = this.KeepAlive;

            // set proxy values
            if (UseProxySever)
            {
                fileTransfer.ProxyHost = sProxyServer;
                // The short is cast directly onto the library enum. The values of enPoxyServerType
                // line up with that mapping, 0 through 4 plus 0xFF.
                fileTransfer.ProxyType = (FtpClient.FtpProxyType)shProxyServerType;
                fileTransfer.ProxyUser = sProxyUserName;
                fileTransfer.ProxyPort = usProxyPortNumber;
                fileTransfer.ProxyPassword = sProxyPassword;
            }

            // Initialize the component with the runtime license key.
            string key = "YOUR_SOCKETTOOLS_RUNTIME_LICENSE_KEY"; // your SocketTools RuntimeLicense key
            // A failed library initialization is only logged. The controller is still marked
            // initialized.
            if (!fileTransfer.Initialize(key))
                Trace.LogError("fileTransfer.Initialize(...) has failed. Error code: " +
                    fileTransfer.LastError + " Result string: " + fileTransfer.ResultString);

            initialized = true;
        }

        //========================================================================================
        // function Deinitialize
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Deinitialize the FTPController component.
        /// </summary>
        //========================================================================================
        public void Deinitialize()
        {
            Trace.LogEnter("FTPController", "Deinitialize");

            //release object
            if (Connected)
                Disconnect();
            // fileTransfer is not recreated, so after this no member that uses it can be called on
            // this instance.
            fileTransfer = null;

            initialized = false;
        }

        // ------------------------------ C O N N E C T I O N --------------------------------\\

        //========================================================================================
        // function Connect
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Connect with the FTPServer.
        /// </summary>	
        //========================================================================================
        public void Connect()
        {
            Trace.LogEnter("FTPController", "Connect");
            bool ok = true;
            try
            {
                // Connect initializes on demand, so settings changed after Initialize only take
                // effect on a fresh instance or after Initialize is called again.
                if (Initialized == false)
                    Initialize();

                ok = fileTransfer.Connect();
            }
            catch (Exception ex)
            {
                ExCouldntConnectException ex2 =
                    new ExCouldntConnectException(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_CONNECT, ex);

                Trace.LogError(ex2);
                // Exceptions from the library are wrapped. A false return instead goes through the
                // error-code mapping below.
                throw ex2;
            }

            if (ok)
            {
                connected = true;
            }
            else
            {
                ExCouldntConnectException exCCex = null;

                switch (fileTransfer.LastError)
                {
                    // Both login errors map to one user-facing message. Other codes look up a
                    // resource named "FTP_ERROR_" plus the code, which is null when no such
                    // resource exists.
                    case (int)FtpClient.ErrorCode.FTP_ERROR_INVALID_LOGIN:
                    case (int)FtpClient.ErrorCode.FTP_ERROR_INVALID_PASSWORD:
                        exCCex = new ValdeZa.SpeechExec.Delivery.Exceptions.ExCouldntConnectException(UICommonStrings.DELIVERY_EXCEPTION_INVALID_USERNAME_OR_PASSWORD);
                        break;
                    default:
                        exCCex =
                        new ExCouldntConnectException(DeliveryStrings.ResourceManager.GetString("FTP_ERROR_" + fileTransfer.LastError));
                        break;
                }

                ExFTPException exFTPEx =
                new ExFTPException("Connection couldn't be established. Errorcode: " + fileTransfer.LastError
                    + " Result string: " + fileTransfer.ResultString, exCCex);

                Trace.Log(exFTPEx.ToString());
                throw exFTPEx;
            }

            // Every connection starts in MainPath. Relative remote names used afterwards resolve
            // against it.
            fileTransfer.ChangeDirectory(MainPath);
        }

        //================================================================================
        // function Disconnect
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Disconnect from the FTP server.
        /// </summary>
        //================================================================================
        public void Disconnect()
        {
            Trace.LogEnter("FTPController", "Disconnect");

            try
            {
                // Without initialization there is nothing to close, and "connected" is left
                // unchanged.
                if (Initialized)
                {
                    fileTransfer.Disconnect();

                    connected = false;
                }
            }
            catch (Exception ex)
            {
                ExFTPException exFTPEx =
                    new ExFTPException("Disconnecting has failed.", ex);

                Trace.LogError(exFTPEx);
                throw exFTPEx;
            }
        }

        // ------------------------------ F I L E S --------------------------------\\

        //************************************************************************
        /// <summary>
        /// Get a file name that is original file name incremented by an index. eg. for file 'dictation.mp3' 
        /// and index 1 the function will return 'dictation_01.mp3'
        /// </summary>
        /// <param name="remoteFileName">Original remote file name</param>
        /// <param name="index">Index to add to file name</param>
        /// <returns>Incremented file name</returns>
        private string
        GetIncrementedFileName(string remoteFileName, int index)
        {
            Trace.LogEnter("FTPController", "GetIncrementedFileName", "{0}, {1}", new object[] { remoteFileName, index });

            // The split is at the first dot, so for "a.b.mp3" with index 1 the result is
            // "a_01.b.mp3". The zero is a fixed prefix: index 1 gives "_01", and index 10 gives
            // "_010".
            int dotIndex = remoteFileName.IndexOf('.');

            if (dotIndex != -1)
            {
                string firstPart = remoteFileName.Substring(0, dotIndex);
                string secondPart = remoteFileName.Substring(dotIndex);
                return firstPart + "_0" + index.ToString() + secondPart;
            }
            else
            {
                // A name without a dot gets no leading zero. For "dictation" with index 2 the
                // result is "dictation_2".
                return remoteFileName + "_" + index.ToString();
            }
        }

        //************************************************************************
        /// <summary>
        /// Check whether file with given name exists in folder
        /// </summary>
        /// <param name="remoteFileName">File name to check</param>
        /// <param name="remoteFolder">File names returned by ReadDirectory function</param>
        /// <returns>True if exists, false otherwise</returns>
        private bool
        IsFileExistsOnServer(string remoteFileName, List<FTPFile> remoteFolder)
        {
            Trace.LogEnter("FTPController", "IsFileExistsOnServer", "{0}", new object[] { remoteFileName });

            foreach (FTPFile file in remoteFolder)
            {
                // Plain ToLower uses the current culture for this case-insensitive match.
                if (remoteFileName.ToLower() == file.FileName.ToLower())
                {
                    return true;
                }
            }//foreach(array)
            return false;
        }

        //========================================================================================
        // function UploadFile
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Upload a file from local folder to remote folder
        /// </summary>
        /// <param name="localFile">local folder</param>
        /// <param name="remoteFile">remote folder</param>
        //========================================================================================
        public void UploadFile(string localFile, string remoteFile)
        {
            Trace.LogEnter("FTPController", "UploadFile", "{0}, {1}", new object[] { localFile, remoteFile });

            // When not connected, this method does nothing and reports no error. It does not
            // connect on its own.
            if (Connected)
            {
                try
                {
                    string filePath = remoteFile;

                    if (!fileTransfer.PutFile(localFile, filePath, FtpClient.FtpTransferOptions.FTP_TRANSFER_DEFAULT))
                        throw new ExFTPException(DeliveryStrings.ResourceManager.GetString("FTP_ERROR_" + ValdeZa.SpeechExec.Common.Utility.NumberHelper.intToInnerString(fileTransfer.LastError)));


                }
                catch (Exception ex)
                {
                    Trace.LogError("Uploading file has failed: " + ex.Message
                        + " Result string: " + fileTransfer.ResultString);
                    throw;
                }
            }
        }

        //========================================================================================
        // function DownloadFile
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Download a file from remote folder to local folder
        /// </summary>
        /// <param name="localDirectory">local folder</param>
        /// <param name="remoteFile">remote folder</param>
        //========================================================================================
        public bool
        DownloadFile(string localDirectory, string remoteFile)
        {
            Trace.LogEnter("FTPController", "DownloadFile", "{0}, {1}", new object[] { localDirectory, remoteFile });

            if (Connected)
            {
                // The local path reuses the remote name as given, so a remote name with subfolders
                // needs those folders to exist locally.
                string localPath = localDirectory + "/" + remoteFile;

                try
                {
                    if (!fileTransfer.GetFile(localPath, remoteFile, FtpClient.FtpTransferOptions.FTP_TRANSFER_DEFAULT))
                        throw new ExFTPException(DeliveryStrings.ResourceManager.GetString("FTP_ERROR_" + NumberHelper.intToInnerString(fileTransfer.LastError)));
                }
                catch (Exception ex)
                {
                    Trace.LogError("DownloadFile() has failed. " + ex.Message
                        + " Result string: " + fileTransfer.ResultString);
                    // All download failures turn into false. Details appear only in the log.
                    return false;
                }
                return true;
            }
            // False is also returned when not connected, with nothing logged.
            return false;
        }

        //========================================================================================
        // function DeleteFile
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Delete a file from remote folder
        /// </summary>
        /// <param name="remoteFile">remote folder</param>
        //=========================================================================================
        public void DeleteFile(string remoteFile)
        {
            Trace.LogEnter("FTPController", "DeleteFile", "{0}", new object[] { remoteFile });

            // Unlike UploadFile, this reconnects on demand and leaves the connection open
            // afterwards.
            if (!Connected)
            {
                Connect();
            }

            try
            {
                if (!fileTransfer.DeleteFile(remoteFile))
                    throw new ExFTPException(string.Format(UICommonStrings.DELIVERY_EXCEPTION_FTP_COULDNT_DELETE_FILE_WITH_REASON, remoteFile, DeliveryStrings.ResourceManager.GetString("FTP_ERROR_" + NumberHelper.intToInnerString(fileTransfer.LastError))));

            }
            catch (Exception ex)
            {
                Trace.Log("DeleteFile() has failed. " + ex.Message
                         + " Result string: " + fileTransfer.ResultString);
                throw;
            }
        }

        //================================================================================
        // function ReadDirectory
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Reads the current FTP directory
        /// </summary>
        /// <returns>An FTPFile[] with the results</returns>
        //================================================================================
        public List<FTPFile> ReadDirectory(string remoteDirectory)
        {
            Trace.LogEnter("FTPController", "ReadDirectory", "{0}", new object[] { remoteDirectory });
            if (!Connected)
            {
                Connect();
            }

            FtpClient.FileInformation fileInfo = new FtpClient.FileInformation();
            List<FTPFile> dirData = new List<FTPFile>();
            FTPFile f = null;

            fileTransfer.OpenDirectory(remoteDirectory);
            // The library fills fileInfo in place. Listing stops when GetFirstFile or GetNextFile
            // returns false.
            bool ok = fileTransfer.GetFirstFile(ref fileInfo);
            while (ok)
            {
                string fn = fileInfo.FileName.Trim();
                // Blank entries and the "." and ".." pseudo-entries are left out, so callers only
                // see real names.
                if ((fn != "") && (fn != ".") && (fn != ".."))
                {
                    f = new FTPFile();
                    f.FileName = fileInfo.FileName;
                    // Narrowing casts: sizes above uint.MaxValue and permissions above
                    // ushort.MaxValue do not keep their value.
                    f.FileSize = (uint)fileInfo.FileSize;
                    f.FileDate = fileInfo.FileDate.ToString();
                    f.FileOwner = fileInfo.FileOwner;
                    f.FileGroup = fileInfo.FileGroup;
                    f.FilePerms = (ushort)fileInfo.FilePerms;
                    f.IsDirectory = fileInfo.IsDirectory;
                    dirData.Add(f);
                }

                ok = fileTransfer.GetNextFile(ref fileInfo);
            }

            // Fehler nur melden, wenn wir nicht im Verzeichnis waren.
            if ((fileTransfer.LastError != 0) && (fileTransfer.LastError != (int)FtpClient.ErrorCode.FTP_ERROR_FILE_READ))
            {
                ExFTPException exFTPEx = new ExFTPException("ReadDirectory() has failed. "
                    + " Error code: " + fileTransfer.LastError
                    + " Result string: " + fileTransfer.ResultString);

                Trace.LogError(exFTPEx);
                throw exFTPEx;
            }

            try
            {
                fileTransfer.CloseDirectory();
            }
            catch (Exception)
            {
                // ignore Exception
            }
            // Every successful listing ends by disconnecting. Callers that continue working must
            // connect again.
            Disconnect();

            return dirData;
        }

        //========================================================================================
        // function GetFileProperties
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Returns file properties of a file
        /// </summary>
        /// <param name="remoteFileName">name of the file with path</param>
        /// <returns>file properties</returns>
        //========================================================================================
        public FTPFile GetFileProperties(object remoteFileName)
        {
            Trace.LogEnter("FTPController", "GetFileProperties");
            if (!Connected)
                Connect();

            FTPFile fileData = null;
            fileData = new FTPFile();
            FtpClient.FileInformation fileInfo = new FtpClient.FileInformation();

            bool ok = true;

            try
            {
                // remoteFileName is an object and is used through ToString(), so a null argument
                // throws before the request is sent.
                ok = fileTransfer.GetFileStatus(remoteFileName.ToString(), ref fileInfo);
            }
            catch (Exception ex)
            {
                ExFTPException exFTPEx = new ExFTPException("fileTransfer.FileStatus() has failed.", ex);
                Trace.LogError(exFTPEx);
                throw exFTPEx;
            }

            // A false status means the file could not be queried. Null is returned here and the
            // connection stays open, unlike the success path.
            if (!ok)
            {
                // file not found on server !
                Trace.LogWarning("Could not get file status for file <" + remoteFileName.ToString()
                    + "> Error code: " + fileTransfer.LastError
                    + " Result string: " + fileTransfer.ResultString);
                return (null);
            }

            fileData.FileSize = (uint)fileInfo.FileSize;

            fileData.FileName = remoteFileName.ToString();
            fileData.FileDate = fileInfo.FileDate.ToString();
            fileData.FileOwner = fileInfo.FileOwner;
            fileData.FileGroup = fileInfo.FileGroup;
            fileData.FilePerms = (ushort)fileInfo.FilePerms;
            fileData.IsDirectory = fileInfo.IsDirectory;

            // The success path disconnects. The caller must reconnect for further calls.
            Disconnect();
            return (fileData);
        }

        //========================================================================================
        // function UploadFolder
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Upload a folder from local folder to remote folder
        /// </summary>
        /// <param name="localFolder">local folder, where the files are</param>
        /// <param name="remoteFolder">remote folder, where the files should be uploaded to</param>
        /// <returns>true if upload was successful, false if something went wrong</returns>
        //========================================================================================
        public bool UploadFolder(string localFolder, string remoteFolder)
        {
            Trace.LogEnter("FTPController", "UploadFolder", "{0}, {1}", new object[] { localFolder, remoteFolder });
            return UploadFolder(localFolder, remoteFolder, "*.*");
        }

        //========================================================================================
        // function UploadFolder
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Upload a folder from local folder to remote folder
        /// </summary>
        /// <param name="localFolder">local folder, where the files are</param>
        /// <param name="remoteFolder">remote folder, where the files should be uploaded to</param>
        /// <param name="mask">mask to select files to upload</param>
        /// <returns>true if upload was successful, false if something went wrong</returns>
        //========================================================================================
        public bool UploadFolder(string localFolder, string remoteFolder, string mask)
        {
            Trace.LogEnter("FTPController", "UploadFolder", "{0}, {1}, {2}", new object[] { localFolder, remoteFolder, mask });

            // get the files in this local dictation folder
            DirectoryInfo di = new DirectoryInfo(localFolder);

            FileInfo[] fis = di.GetFiles(mask);

            // The listing is taken once, before any upload, and ReadDirectory ends by
            // disconnecting. The connection is therefore reopened below.
            List<FTPFile> remoteFolderContents = ReadDirectory(remoteFolder);

            // A separator is appended so the target can be built by plain concatenation: "in" plus
            // "a.mp3" gives "in/a.mp3".
            if (remoteFolder.EndsWith("\\") == false && remoteFolder.EndsWith("/") == false)
            {
                remoteFolder += "/";
            }

            if (!Connected)
            {
                Connect();
            }

            bool hadErrors = false;

            // foreach dictation file we will upload
            foreach (FileInfo fi in fis)
            {
                // file exists on server ?
                string incrementedFileName;
                incrementedFileName = fi.Name;// original name of the file
                int index = 1;

                //if it is already in remote folder - change the FileName to incremented
                while (IsFileExistsOnServer(incrementedFileName, remoteFolderContents))
                {
                    incrementedFileName = GetIncrementedFileName(fi.Name, index);
                    index++;
                }

                // put file to the folder
                FTPFile ftpFile = new FTPFile();
                ftpFile.FileName = incrementedFileName;
                // The chosen name is reserved before the upload is attempted. A later local file
                // with the same name then gets the next index, even if this upload fails.
                remoteFolderContents.Add(ftpFile);
                try
                {
                    UploadFile(fi.FullName, remoteFolder + incrementedFileName);
                }
                catch (Exception)
                {
                    // otherwise we could not upload this file, so report error status on return
                    hadErrors = true;
                }
            }

            // upload checks failed ?
            if (hadErrors)
            {
                Trace.LogError("UploadFolder() has failed.");
                Disconnect();
                return (false);
            }

            Disconnect();
            return true;
        }

        //========================================================================================
        // function UploadFolder
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Upload a folder from local folder to remote folder
        /// </summary>
        /// <param name="localFolder">local folder, where the files are</param>
        /// <param name="remoteFolder">remote folder, where the files should be uploaded to</param>
        /// <returns>true if upload was successful, false if something went wrong</returns>
        //========================================================================================
        public bool UploadFolder(string localFolder, string remoteFolder, string[] masks)
        {
            Trace.LogEnter("FTPController", "UploadFolder", "{0}, {1}", new object[] { localFolder, remoteFolder });
            // we upload all possibilities
            foreach (string mask in masks)
            {
                // could not upload folder ?
                if (!UploadFolder(localFolder, remoteFolder, mask))
                    return false;
            }

            // Masks run in order, and the first failing mask stops the rest. Each call lists the
            // remote folder again, so files uploaded for an earlier mask are already counted as
            // taken.
            return true;
        }
        
        /// <summary>
        /// Tells whether a path, once resolved, lies under the given folder. An empty or null
        /// folder counts as the current directory. A separator is added to the root before
        /// comparing, so a sibling such as "C:\InOld" does not match the root "C:\In". Example:
        /// folder "C:\In" with path "C:\In\..\x.mp3" resolves to "C:\x.mp3" and returns false. The
        /// comparison ignores case, to match Windows paths.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            // Path.GetFullPath throws on an illegal path. Inside DownloadFolder that exception is
            // caught per item, and the item is skipped.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;

            // "..", rooted names and mixed separators in a server-supplied name are resolved here
            // before the prefix test.
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private bool MatchesExtension(string[] arExtensions, string fileName)
        {
            Trace.LogEnter("FTPController", "MatchesExtension", "{0}", new object[] { fileName });

            foreach (string extension in arExtensions)
            {
                if (fileName.ToLower(System.Globalization.CultureInfo.InvariantCulture).EndsWith(extension.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
                {
                    return true;
                }
            }
            return false;
        }

        //========================================================================================
        // function DownloadFolder
        //----------------------------------------------------------------------------------------
        /// <summary>
        /// Downloads a folder from remote folder to local folder
        /// </summary>
        /// <param name="localFolder">folder containing the downloaded Dictations</param>
        /// <param name="remoteFolder">folder on the FTP-Server, where the dictations should be downloaded from</param>
        /// <param name="oDictPropControl">Returned dictation property control</param>
        /// <returns>true if download was successful, false if something went wrong</returns>
        //========================================================================================
        public bool
        DownloadFolder(string localFolder, string remoteFolder, DictationPropertyControl oDictPropControl, out string[] documents)
        {
            Trace.LogEnter("FTPController", "DownloadFolder", "{0}, {1}", new object[] { localFolder, remoteFolder });

            List<string> lAttachedDocuments = new List<string>();
            documents = null;

            // ReadDirectory disconnects when it finishes, which is why Connect is called again
            // below.
            List<FTPFile> items = ReadDirectory(remoteFolder);

            bool ok = true;

            if (!Connected)
            {
                Connect();
            }

            // read the whole directory
            try
            {
                ok = fileTransfer.ChangeDirectory(remoteFolder);
                string additionalErrorInformation = "";

                foreach (FTPFile item in items)
                {
                    try
                    {
                        // do not check for read-only attribute since documents are uploaded as read-only as well
                        if (item.IsDirectory == false && ExtensionConstants.fileHasMediaExtension(item.FileName))
                        {
                            string localpath = Path.Combine(localFolder, item.FileName);

                            // Remote file names come from the server listing. A name that resolves
                            // outside localFolder is skipped rather than written.
                            if (!IsPathInsideFolder(localFolder, localpath))
                            {
                                Trace.LogWarning("DownloadFolder(): Skipping file outside of local folder: " + item.FileName);
                                continue;
                            }

                            // The media file is fetched relative to the current remote directory.
                            // This relies on the ChangeDirectory(remoteFolder) call above.
                            ok = fileTransfer.GetFile(localpath, item.FileName, FtpClient.FtpTransferOptions.FTP_TRANSFER_DEFAULT);

                            if (!ok)
                            {
                                Trace.LogError("DownloadFolder(): Downloading File has failed. Error code: " + fileTransfer.LastError + "Result string: " + fileTransfer.ResultString);

                                additionalErrorInformation += string.Format(Properties.Resources.MESSAGE_ERROR_FILE_CANNOT_BE_DOWNLOADED, item.FileName);
                            }
                            else
                            {
                                // check if there is an xml containing an attached document in the online list
                                bool xmlOk = fileTransfer.GetFile(localpath + ".xml", item.FileName + ".xml", FtpClient.FtpTransferOptions.FTP_TRANSFER_DEFAULT);

                                if (xmlOk)
                                {
                                    if (oDictPropControl != null)
                                    {
                                        IDictationProperty objIDictationProperty = null;

                                        // Reads the properties from the downloaded media file at
                                        // localpath, so this must come after both GetFile calls.
                                        oDictPropControl.GetDictationProperty(localpath, ref objIDictationProperty, false);

                                        // add document to list of attached documents
                                        if (objIDictationProperty.AttachedDocuments != null && objIDictationProperty.AttachedDocuments.Length > 0)
                                        {
                                            // download attached document
                                            foreach (string doc in objIDictationProperty.AttachedDocuments)
                                            {
                                                string docPath = Path.Combine(localFolder, doc);
                                                // Attached document names are read from the
                                                // downloaded property file. They get the same
                                                // containment check before they are fetched.
                                                if (!IsPathInsideFolder(localFolder, docPath))
                                                {
                                                    Trace.LogWarning("DownloadFolder(): Skipping attached document outside of local folder: " + doc);
                                                    continue;
                                                }

                                                // The name is recorded even if the following GetFile
                                                // fails, because its result is not checked.
                                                lAttachedDocuments.Add(doc);
                                                fileTransfer.GetFile(docPath, doc, FtpClient.FtpTransferOptions.FTP_TRANSFER_DEFAULT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp_Int)
                    {
                        Trace.LogError("DownloadFolder(): Downloading File has raised an exception: " + exp_Int.Message + " File: " + localFolder + "\\" + item.FileName);
                    }
                }

                // "documents" stays null if an exception is caught before this line.
                documents = lAttachedDocuments.ToArray();

                // Per-file download failures are gathered into one message and raised together
                // after all items have been tried.
                if (additionalErrorInformation != "")
                    throw new ExInvalidPermissionException(additionalErrorInformation);
            }
            catch (ExBaseDeliveryException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Trace.LogError("fileTransfer.GetMultipleFiles() has failed." + ex.Message);
                return false;
            }

            // download successful ?
            if (!ok)
            {
                Trace.LogError("DownloadFolder() has failed. Error code: " + fileTransfer.LastError + "Result string: " + fileTransfer.ResultString);
                Disconnect();
                return false;
            }

            Disconnect();
            return true;
        }

        //================================================================================
        // function DeleteFolder
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Delete a folder from remote folder
        /// </summary>
        /// <param name="remoteFolder">folder to be deleted</param>
        /// <returns>true if deleting was successful, false if something went wrong</returns>
        //================================================================================
        public bool DeleteFolder(string remoteFolder)
        {
            Trace.LogEnter("FTPController", "DeleteFolder", "{0}", new object[] { remoteFolder });
            // MainPath itself is never removed. A request for it reports success without
            // contacting the server.
            if (remoteFolder != MainPath)
            {

                if (!connected)
                {
                    Connect();
                }

                bool ok = true;

                try
                {
                    // The connection stays open after this call.
                    ok = fileTransfer.RemoveDirectory(remoteFolder);
                }
                catch (Exception ex)
                {
                    Trace.LogError("fileTransfer.RemoveDirectory() has failed." + ex.Message);
                    return false;
                }
                // removal successful ?
                if (!ok)
                {
                    Trace.LogError("fileTransfer.RemoveDirectory() has failed. Error code: " + fileTransfer.LastError + " Result string: " + fileTransfer.ResultString);
                    return false;
                }
            }


            return true;
        }

        //================================================================================
        // function CreateFolder
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Create a folder in remote folder
        /// </summary>
        /// <param name="remoteFolder">folder to be created</param>
        /// <returns>true if creating was successful, false if something went wrong</returns>
        //================================================================================
        public bool CreateFolder(string remoteFolder)
        {
            Trace.LogEnter("FTPController", "CreateFolder", "{0}", new object[] { remoteFolder });

            if (!connected)
            {
                Connect();
            }

            bool ok = true;

            try
            {
                // if the directory already exists - ignore it
                ok = fileTransfer.ChangeDirectory(remoteFolder);

                if (!ok)
                {
                    // MakeDirectory is only tried when ChangeDirectory failed, so an existing
                    // folder counts as success.
                    ok = fileTransfer.MakeDirectory(remoteFolder);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("fileTransfer.MakeDirectory() has failed." + ex.Message);
                return false;
            }
            // creation successful ?
            if (!ok)
            {
                Trace.LogError("fileTransfer.MakeDirectory(...) has failed. Error code: " + fileTransfer.LastError + " Result string: " + fileTransfer.ResultString);
                return false;
            }

            return true;
        }
    }
}
