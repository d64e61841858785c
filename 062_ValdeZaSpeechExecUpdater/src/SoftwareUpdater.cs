/*
 * Checks a remote server manifest for a newer software build, patch or device firmware, and hands
 * any update it finds to a downloader that fetches it and later launches it. A client manifest
 * loaded from a local config file supplies the current version and the manifest URL. A check loads
 * the server manifest into the downloader's CurServerManifest, compares versions, verifies disk
 * space and raises OnUpdateDetected. The download methods reuse that loaded manifest and run a
 * check first when none is loaded. The downloader's completion event clears the in-progress flag,
 * stores the result for StartInstallation and is forwarded to OnUpdateComplete, while failures go
 * to ErrorInformation, the log and, only with ShowUI set, message boxes.
 */
using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Updater.Resources;

namespace ValdeZa.SpeechExec.Updater
{
    /// <summary>
    /// Owns one AppDownloader, one ClientManifest and one error record for its whole life. Callers
    /// set LocalConfigFile, or pass a URL to the constructor, before any check, because an empty or
    /// null UpdateUrl makes every check return false.
    /// </summary>
    public class SoftwareUpdater
    {
        /// <summary>
        /// Raised after the downloader finishes, whether or not it succeeded; the same args are
        /// also kept for the parameterless StartInstallation.
        /// </summary>
        public delegate void UpdateCompleteEventHandler(object sender,UpdateCompleteEventArgs e);
        /// <summary>
        /// Raised without waiting, once a check has found an update and passed the disk space test.
        /// </summary>
        public delegate void UpdateDetectedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// The handler receives the confirmation form and reports the user's choice through
        /// QueryFormResult; anything but Yes stops the download.
        /// </summary>
        public delegate void QueryDownloadUpdateEventHandler(QueryDownloadUpdateEventArgs e);
        /// <summary>
        /// Forwarded for every progress report; a handler sets bCancelDownload to true to ask for
        /// the download to stop, and the value flows back through the ref parameter.
        /// </summary>
        public delegate void DownloadProgressEventHandler(
             string strFilename,
             int progressPercent,
             ref bool bCancelDownload );

    /// <summary>
    /// Firmware strings are ranked against these minimums with String.CompareTo, so "02.31" counts
    /// as at least "02.30" and "01.50" as below it.
    /// </summary>
    private const string m_strFirmwareSR1 = "01.50" ;
    private const string m_strFirmwareSR2 = "02.15" ;
    private const string m_strFirmwareV21 = "02.30" ;
    private const string m_strFirmware9450_V0100 = "01.00" ;
    private const string m_strFirmware9360_V0300 = "03.00" ;
    private const long  m_lRequiredDiskSpaceMb = 70;  // In MB
    /// <summary>
    /// Fixed space demanded before a firmware download; IsEnoughSpaceForDownload converts it to
    /// bytes.
    /// </summary>
    private const long  m_lRequiredDiskSpaceFirmwareMb = 7 ;  // In MB

    /// <summary>
    /// Its CurServerManifest is the state shared by the check and download methods: whether it is
    /// loaded decides if a download call must run a fresh check first.
    /// </summary>
    private AppDownloader   m_Downloader;
    /// <summary>
    /// Holds the installed version and manifest URL read from LocalConfigFile; for a device check
    /// its BuildVersion and serial are overwritten with the connected device's values.
    /// </summary>
    private ClientManifest  m_clientManifest;
    private string          m_UpdateUrl;
    private string          m_UpdateConfig;
    /// <summary>
    /// Host part of UpdateUrl, recomputed by the UpdateUrl setter and used in connection error
    /// messages and the log.
    /// </summary>
    private string          m_hostName;

        private bool m_ShowDefaultUI;
        private bool m_bShowDownloadProgress;
        /// <summary>
        /// Passed to Downloader.Start; it starts out true, so downloads run in the background
        /// unless DownloadAsync is cleared.
        /// </summary>
        private bool m_bDownloadAsync = true;
        
        
        /// <summary>
        /// Args of the last completed download, null until the downloader has reported completion
        /// once.
        /// </summary>
        private UpdateCompleteEventArgs m_eventArgs;
        private UpdateLog m_logger;
        /// <summary>
        /// Matches the private two-argument ShowErrorMessage overload, so that overload can be
        /// marshalled with Form.Invoke.
        /// </summary>
        private delegate void DelShowErrorMessage( IWin32Window parentWindow, string sErrorMessage);

    public event UpdateDetectedEventHandler OnUpdateDetected;
        public event UpdateCompleteEventHandler OnUpdateComplete;
        public event DownloadProgressEventHandler OnDownloadProgress;
        public event QueryDownloadUpdateEventHandler OnQueryDownloadUpdate;

    public  const int RestartAppReturnValue = 2;

    /// <summary>
    /// Owner for message boxes, overwritten with the owner argument by each check and
    /// check-and-download call.
    /// </summary>
    IWin32Window m_parentWindow;
        string      m_strTitle ;
        
        /// <summary>
        /// While true, checks and download calls return at once; OnDownloaderComplete sets it back
        /// to false.
        /// </summary>
        bool m_bDownloadInProgress ;

        internal UpdateLog Logger
        {
            get
            {
                return m_logger;
            }
        }

        internal AppDownloader Downloader
        {
            get
            {
                return m_Downloader;
            }
            set
            {
                m_Downloader = value;
            }
        }

        UpdaterErrorInformation m_ErrorInformation ;

        /// <summary>
        /// Leaves UpdateUrl null, so nothing is checked until LocalConfigFile supplies a manifest
        /// URL.
        /// </summary>
        public SoftwareUpdater()
        {
            Downloader = new AppDownloader(this);
            m_clientManifest = new ClientManifest();
            m_ErrorInformation = new UpdaterErrorInformation() ;

            Initialize();

            m_strTitle = UpdaterResource.GetString(UpdaterResource.enStrings.TITLE_SPEECHEXEC);
        }

        /// <summary>
        /// Assigns UpdateUrl before Initialize has created the logger, which is why the UpdateUrl
        /// setter tests Logger for null before it logs a bad URL.
        /// </summary>
        public SoftwareUpdater(
                    string updateUrl,
                    bool showDefaultUI,
                    bool validateAssemblies )
        {
            Downloader = new AppDownloader(this);
            m_clientManifest = new ClientManifest();
            m_ErrorInformation = new UpdaterErrorInformation() ;
            UpdateUrl = updateUrl;

            ShowUI = showDefaultUI;
            // The flag is stored on the downloader and only passed through here.
            Downloader.ValidateAssemblies = validateAssemblies;

            Initialize();

            m_strTitle = UpdaterResource.GetString(UpdaterResource.enStrings.TITLE_SPEECHEXEC);
        }

        /// <summary>
        /// Must run after Downloader exists. The log is created in the download directory as it is
        /// at this moment, so a later switch to the DPM folder does not move it.
        /// </summary>
        private void Initialize()
        {
            m_logger = new UpdateLog(Downloader.DownloadDirectory);
            Downloader.OnUpdateComplete += new AppDownloader.UpdateCompleteEventHandler(OnDownloaderComplete);

            // Application.ApplicationExit is a static event, so every updater instance stays
            // subscribed, and its downloader is stopped on exit, for the life of the process.
            Application.ApplicationExit += new EventHandler(OnApplicationExit);

            // Event handling for download progress
            Downloader.OnDownloadProgress += new WebFileLoader.DownloadProgressEventHandler(OnDownloaderProgress);
        }

        /// <summary>
        /// The resource text is used as a format string with addInfo as its {0} argument, and
        /// nothing is shown when ShowUI is off.
        /// </summary>
        internal void ShowErrorMessage(UpdaterResource.enStrings uRes, string addInfo)
        {
            if (!ShowUI)
            {
                return;
            }

            string sErrorMessage = string.Format(UpdaterResource.GetString(uRes), addInfo);

            ShowErrorMessageInvoked(m_parentWindow, sErrorMessage);
        }

        /// <summary>
        /// Message boxes must be shown on the thread that owns the form. When this is called from a
        /// download thread, InvokeRequired is true and the call is marshalled with Form.Invoke,
        /// which blocks until the box is closed. Owners that are not Forms, including null, skip
        /// the thread test and are shown directly.
        /// </summary>
        private void ShowErrorMessageInvoked(IWin32Window parentWindow, string sErrorMessage)
        {
            Form oForm = parentWindow as Form;

            if (oForm != null)
            {
                if (oForm.InvokeRequired)
                {
                    // The delegate binds to the two-argument overload, so the marshalled call
                    // shows the box itself and does not come back here.
                    oForm.Invoke(new DelShowErrorMessage(ShowErrorMessage),
                        new object[] { oForm, sErrorMessage });
                    return;
                }
                ShowErrorMessage(oForm, sErrorMessage);
            }
            else
            {
                // Both callers pass m_parentWindow, so this is the same owner that was passed in.
                ShowErrorMessage(m_parentWindow, sErrorMessage);

            }
        }


        private void ShowErrorMessage(IWin32Window parentWindow, string sErrorMessage)
            {
                // A null owner gives an unowned box with the SpeechExec title from the resources.
                MessageBox.Show(parentWindow, sErrorMessage, m_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Turns a connection failure into a user message chosen by its status. Name resolution
        /// failures and the default case name m_hostName, a protocol error also appends the
        /// exception text, and an unresolved proxy names the configured proxy instead; nothing is
        /// shown with ShowUI off or a null exception.
        /// </summary>
        internal void ShowErrorMessage(WebException ex)
        {
            if (!ShowUI)
            {
                return;
            }
            if (ex == null)
            {
                return;
            }

            string errMsg = "";

            switch (ex.Status)
            {
                case WebExceptionStatus.NameResolutionFailure:
                    errMsg = UpdaterResource.GetString(
                        UpdaterResource.enStrings.ERRMSG_FAILED_TO_CONNECT);
                    errMsg = string.Format(errMsg, m_hostName);
                    break;
                case WebExceptionStatus.ProtocolError:
                    errMsg = UpdaterResource.GetString(
                        UpdaterResource.enStrings.ERRMSG_FAILED_TO_CONNECT);
                    errMsg = string.Format(errMsg, m_hostName);
                    errMsg = errMsg + "\n" + ex.Message;
                    break;
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    errMsg = UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_PROXY_NOT_FOUND);
                    // Uses the downloader's proxy setting, which CheckForUpdates may have filled
                    // from the Windows settings before the failing retry.
                    errMsg = string.Format(errMsg, m_Downloader.Proxy);
                    break;
                default:
                    errMsg = UpdaterResource.GetString(
                        UpdaterResource.enStrings.ERRMSG_FAILED_TO_CONNECT);
                    errMsg = string.Format(errMsg, m_hostName);
                    break;
            }

                // Every branch fills errMsg from a resource string, so it is empty here only when
                // that resource text formats to an empty string.
                if (errMsg != "")
                {
                    ShowErrorMessageInvoked(m_parentWindow, errMsg);
                }
        }

        /// <summary>
        /// Strict greater-than on the build versions: a server build 2.30.12 against a client build
        /// 2.30.11 is newer, and an equal build is not.
        /// </summary>
        internal bool IsNewBuildAvailable(ServerManifest vm)
        {
            if (vm.BuildVersion > m_clientManifest.BuildVersion)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every comparison is a strict greater-than, so a patch counts only when it is above the
        /// client's build, the client's patch and the server's own build. Example: server build 5.0
        /// and patch 5.1 against client build and patch 5.0 give true; a client patch already at
        /// 5.1 gives false. A found patch is logged here.
        /// </summary>
        internal bool IsNewPatchAvailable(ServerManifest vm)
        {
            // A new patch is only available if
            // - The patch version on the server is diffrent from the patch version on the client and
            // - The patch version on the server is diffrent from the build version on the client and
            // - The patch version on the server is diffrent from the build version on the server        
            if ((vm.PatchVersion > m_clientManifest.BuildVersion) &&
                (vm.PatchVersion > m_clientManifest.PatchVersion) &&
                (vm.PatchVersion > vm.BuildVersion))
            {
                Logger.Log("New Software patch available:   Version " +
                    vm.PatchVersion.ToString());
                return true;
            }

            return false;

           
        }

        /// <summary>
        /// Tests the full build first and then a patch, and either one makes the check report an
        /// update. A patch is logged by IsNewPatchAvailable and again here, so it appears twice in
        /// the log.
        /// </summary>
        private bool IsServerVersionNewer(ServerManifest vm)
        {
            if (IsNewBuildAvailable(vm))
            {
                Logger.Log("New Software version available: Version " +
                    vm.BuildVersion.ToString());

                if (IsNewPatchAvailable(vm))
                {
                    Logger.Log("New Software patch available:   Version " +
                        vm.PatchVersion.ToString());
                }
                return true;
            }

            if (IsNewPatchAvailable(vm))
            {
                Logger.Log("New Software patch available:   Version " +
                    vm.PatchVersion.ToString());
                return true;
            }

            Logger.Log("There is no newer version available");
            return false;
        }


        /// <summary>
        /// The downloader's folder, which LocalConfigFile switches to the DPM subfolder for device
        /// manifests; free space and the disk space message are taken from its drive root.
        /// </summary>
        public string DownloadDirectory
        {
            get { return m_Downloader.DownloadDirectory; }
        }

        /// <summary>
        /// Kept on the downloader; CheckForUpdates fills it from the Windows Internet settings when
        /// a load without a proxy has failed.
        /// </summary>
        public string Proxy
        {
            get { return m_Downloader.Proxy; }
            set { m_Downloader.Proxy = value; }
        }        

        /// <summary>
        /// Reset at the start of each check and set by its last failure, for callers that react to
        /// the kind of error instead of message boxes.
        /// </summary>
        public UpdaterErrorInformation ErrorInformation
        {
            get
            {
                return m_ErrorInformation;
            }
        }

        internal string UpdateUrl       
        {
            get
            {
                return m_UpdateUrl;
            }

            // Each assignment clears m_hostName first, so a null, empty or unparsable URL keeps no
            // host from an earlier URL. A relative or malformed string makes the Uri constructor
            // throw, and that exception is only logged.
            set
            {
                m_UpdateUrl = value;
                m_hostName = "";

                if (value != null && value != "")
                {
                    try
                    {
                        Uri uri = new Uri(m_UpdateUrl);
                        m_hostName = uri.Host;
                    }
                    catch (Exception exc)
                    {
                        // Logger is still null when the second constructor assigns the URL,
                        // because Initialize runs after it.
                        if (Logger != null)
                        {
                            Logger.Log(exc.Message);
                            Logger.Log("Unable to resolve Hostname: " + m_UpdateUrl);
                        }
                    }
                }
            }
        }

        public string LocalConfigFile
        {
            get
            {
                return m_UpdateConfig;
            }

            // An empty string clears the config path and the URL and resets the server manifest.
            // Any other value is loaded into the client manifest, resets the server manifest and
            // takes the URL from the manifest. A load failure clears the path and URL instead,
            // which makes later checks return false.
            set
            {
                if (value == "")
                {
                    m_UpdateConfig = "";
                    UpdateUrl = "";
                    m_Downloader.CurServerManifest.Reset();
                }
                else
                {
                    try
                    {
                        m_clientManifest.Load(value);
                        // Resetting here makes the next download call run a new check against the
                        // newly loaded manifest.
                        m_Downloader.CurServerManifest.Reset();
                        m_UpdateConfig = value;
                        UpdateUrl = m_clientManifest.ManifestUrl;

                        // Set the download folder to the DPM directory
                        // to prevent a mixture of build files and DPM firmware files 
                        // in one directory      
                        if (m_clientManifest.IsDpmManifest)
                        {
                            // DownloadRoot is joined by plain concatenation and so must end with a
                            // separator; the trailing backslash keeps later DownloadDirectory plus
                            // file name joins valid.
                            m_Downloader.DownloadDirectory = m_Downloader.DownloadRoot + "DPM" + @"\";
                        }

                    }
                    catch (Exception e)
                    {
                        Logger.Log(e.ToString());
                        m_UpdateConfig = "";
                        UpdateUrl = "";
                        Logger.Log("Config file invalid or not found: " + value);
                    }
                }
            }
        }

        /// <summary>
        /// Controls every message box and the confirmation form in this class; when it is false,
        /// failures are reported only through return values, the out error flag, ErrorInformation
        /// and the log.
        /// </summary>
        public bool ShowUI
        {
            get
            {
                return m_ShowDefaultUI;
            }

            set
            {
                m_ShowDefaultUI = value;
            }
        }

        public bool ShowDownloadProgress
        {
            get
            {
                return m_bShowDownloadProgress;
            }

            set
            {
                m_bShowDownloadProgress = value;
            }
        }

        public bool DownloadAsync
        {
            get
            {
                return m_bDownloadAsync;
            }

            set
            {
                m_bDownloadAsync = value;
            }
        }

        /// <summary>
        /// Starts the software download. A check runs first when the loaded manifest file differs
        /// from LocalConfigFile or no server manifest is loaded yet; the check's error flag is
        /// ignored, and a failed check simply returns. Downloader.Start receives the client
        /// manifest and the DownloadAsync setting.
        /// </summary>
        public void DownloadUpdate()
        {
            if (m_bDownloadInProgress)
                {
                    return ;        // Background download in progress
                }

                if(UpdateUrl == null)
                {
                    return;
                }

                // If the managed Config File has changed the Server-Xml is not 
                // initialized. So we have to wait until this file is valid.
                if (m_clientManifest.Filename != LocalConfigFile)
                {
                    bool bErrorUnused = false;
                    if (!CheckForUpdates(this.m_parentWindow, out bErrorUnused))
                    {
                        Logger.Log("DownloadUpdate: No updates available");
                        return;
                    }
                }
              
                // Check if the latest version was already determined
                // (This Asynchronous Download follows an update check) 
                bool bLoaded = m_Downloader.CurServerManifest.Loaded;

                // Instant Downlod -> Check for Updates
                if (!bLoaded)
                {
                    bool bErrorUnused = false;

                    bLoaded = CheckForUpdates(this.m_parentWindow, out bErrorUnused);
                }

                // bLoaded is either the state left by an earlier check or the result of the check
                // just run, which is false on any failure or when no update applies.
                if (bLoaded)
                {
                    Downloader.Start(m_clientManifest, m_bDownloadAsync);                    
                } 
        }

        /// <summary>
        /// Decides from the device type and its firmware string whether a firmware update can be
        /// offered. The 9450 and 9360 types are checked against their own minimums and DPM4 types
        /// always pass. Every other type falls to dpm3200 and needs at least m_strFirmwareV21, so
        /// "02.15" gives false and "02.30" true. dpm3200 is also true for DPM4 types, so the DPM4
        /// branch must stay ahead of it.
        /// </summary>
        public static bool IsFirmwareUpdatePossible( 
                   ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType devType, 
                   string strFirmware )
        {
            // 00.00 and 00.00.00.00 means not specified 
            if( strFirmware == null || strFirmware.Length == 0 )
            {
               // A null or empty firmware string offers no update.
               return false ;            
            }
            // DPM2 is the 9450, DPM3 the 9360 (see the minimum firmware constants); the patch V2 types
            // run DPM4 firmware and are DPM4 devices in this device type list.
            bool dpm2 = (devType == ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType.DPM_9450_00
                        || devType == ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType.DPM_9450_52);
            bool dpm3 = (devType == ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType.DPM_9360_00
                        || devType == ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType.DPM_9360_52);
            bool patchv2 = false;
            bool dpm4xxxx = devType.IsDpm4();
            bool dpm3200 = ( ! dpm2 && ! dpm3 && ! patchv2 );

            //  the minimum release are the first mass delivered
            //  dpm3200 software.
            if( dpm2 )
            {  
               // For example "01.20" against "01.00" compares above zero, so a 9450 device at
               // 01.20 can be updated.
               if( strFirmware.CompareTo(m_strFirmware9450_V0100) >= 0 )
               {
                  return true ;
               }
               else
               {
                  return false ;   
               }
            }
            else if( dpm3 )
            {  
               if( strFirmware.CompareTo(m_strFirmware9360_V0300) >= 0 )
               {
                  return true ;
               }
               else
               {
                  return false ;   
               }
            }
            else if( patchv2 )      
            {
               // firmware update always possible for patch v2 devices
               // (that is using dpm4 firmware)
               return true ;            
            }
            else if( dpm4xxxx )      
            {
               return true ;            
            }
            else if( dpm3200 )
            {  
               if( strFirmware.CompareTo(m_strFirmwareV21) >= 0 )
               {
                  return true ;
               }
               else
               {
                  return false ;   
               }
            }
            
            return false ;	
        }

        /// <summary>
        /// The firmware counterpart of DownloadUpdate, with the same guards and order. A check it
        /// runs is CheckForDpmFirmwareUpdates with serial "0", so the client manifest then carries
        /// that serial instead of the device's.
        /// </summary>
        public void DownloadDpmFirmwareUpdate( 
                        ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType devType,
                        string strFirmware,
                        string strBuild )
        {
            if (m_bDownloadInProgress)
            {
                return;        // Background download in progress
            }

            if (UpdateUrl == null)
            {
                return;
            }

            // If the managed Config File has changed the Server-Xml is not 
            // initialized. So we have to wait until this file is valid.
            if (m_clientManifest.Filename != LocalConfigFile)
            {
                bool bErrorUnused = false;
                if (!CheckForDpmFirmwareUpdates(m_parentWindow, devType, strFirmware, strBuild, "0", out bErrorUnused))
                {
                    Logger.Log("DownloadUpdate: No updates available");
                    return;
                }
            }

            // Check if the latest version was already determined
            // (This Asynchronous Download follows an update check) 
            bool bLoaded = m_Downloader.CurServerManifest.Loaded;

            // Instant Downlod -> Check for Updates
            if (!bLoaded)
            {
                bool bErrorUnused = false;

                bLoaded = CheckForDpmFirmwareUpdates(m_parentWindow, devType, strFirmware,
                                                        strBuild, "0", out bErrorUnused);
            }

            if (bLoaded)
            {
                Downloader.Start(m_clientManifest, m_bDownloadAsync);
            }
        }

        /// <summary>
        /// Checks the server for firmware newer than the connected device's. The device's firmware
        /// and build strings become the client manifest version, the model number taken from
        /// devType selects the server image, and only a DPM client manifest is checked. A newer
        /// build or patch then needs 7 MB free before the readme is fetched and OnUpdateDetected is
        /// raised. bError is set only when an exception was caught, so false with bError false
        /// means no update or a failed precondition.
        /// </summary>
        public bool CheckForDpmFirmwareUpdates(IWin32Window owner, 
                      ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType devType,
                      string strFirmware,  string strBuild, string strSerial,
                      out bool bError)
        {
            bError = false;
            // Cleared first so that a check returning early, such as for an empty URL, reports
            // NoError and not the previous check's failure.
            m_ErrorInformation.Reset();

            if (m_bDownloadInProgress)
            {
                return false;        // Background download in progress
            }

            if (UpdateUrl == null || UpdateUrl.Length == 0)
            {
                return false;
            }


            // Necessary checks added because it happened, that developers were calling
            // updater with empty update url and additionally on the wrong path ...
            // This updater was crashing then immediately
            if (m_Downloader == null)
            {
                return false;
            }
            if (m_Downloader.DownloadDirectory == null)
            {
                return false;
            }
            if (m_Downloader.DownloadDirectory.Length == 0)
            {
                return false;
            }

            // Later message boxes in this call use this owner.
            m_parentWindow = owner;
            try
            {
                // Removes server manifest XML files left by an earlier check before a new one is
                // loaded.
                m_Downloader.CleanDownloadDirectory("*.xml");

                // The device version is firmware and build joined by a dot: firmware "02.30" and
                // build "12" become Version 2.30.12, because the parse drops leading zeros. A
                // non-numeric or empty part throws, and the general catch reports that as
                // FailedToConnect.
                bool bGetUpdate = false;

                // Fill the ClientManifest with version info about the connected dpm device.
                m_clientManifest.BuildVersion = new Version(
                    strFirmware + "." + strBuild);
                m_clientManifest.DpmSerialNumber = strSerial;

                ServerManifest sm = m_Downloader.CurServerManifest;

                sm.Reset();
                Logger.Log("CheckForUpdates: ");
                if (sm.Proxy != null && sm.Proxy.Length > 0)
                {
                    Logger.Log("Proxy: " + sm.Proxy);
                }

                // No update check if the ClientManifest has no hardware information.
                if (!m_clientManifest.IsDpmManifest)
                {
                    // A client manifest without hardware information ends the check with false and
                    // no error, after the device version has already been written into it.
                    return false ;
                }

                // The image type is the model number of the device type, e.g. "8000" for DPM4_8000.
                String strDevName = System.Text.RegularExpressions.Regex.Match(devType.ToString(), "[0-9]{3,4}").Value;

                // strDevName is the first run of three or four digits in the enum name, so
                // DPM_9450_00 yields "9450"; a name without such digits yields an empty string.
                sm.LoadDpm(UpdateUrl, m_Downloader.DownloadDirectory, strDevName, strSerial);

                Logger.Log("Current Version: " + m_clientManifest.BuildVersion.ToString());
                Logger.Log("New Version: " + sm.BuildVersion.ToString());

                // Uses the same build-then-patch test as software updates, against the version
                // built above from the device strings.
                bGetUpdate = IsServerVersionNewer(sm);

                // Find out if the DVC "UPDATE" button should be shown or not...
                // Criterion for this decision is the available disk space
                // for the firmware download.
                if (bGetUpdate) // generally the latest version is newer then the version running on DVC...
                {
                    // ...acutally if connected DVC is found, we're checking for available disk space...
                            
                    long lReqSpace = m_lRequiredDiskSpaceFirmwareMb;

                    // The missing megabytes are written straight into ErrorInformation through the
                    // out argument, so the error record holds them even with ShowUI off.
                    if (!IsEnoughSpaceForDownload(lReqSpace, out m_ErrorInformation.lMissingDiskSpaceMB))
                    {
                        m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.NotEnoughDiskSpace);

                        Logger.Log("Not enough disk space for DPM firmware download");
                        if (ShowUI)
                        {
                            string strErrorTemplate =
                                UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_NOT_ENOUGH_DISKSPACE);
                            // Both root lookups give the drive root of the download folder, such
                            // as C:\, which is shown together with the missing megabytes.
                            string strDownloadRoot = Directory.GetDirectoryRoot(DownloadDirectory);
                            string strErrorMessage = string.Format(strErrorTemplate,
                                                                     Directory.GetDirectoryRoot(strDownloadRoot),
                                                                     m_ErrorInformation.MissingDiskSpaceMB.ToString());
                            MessageBox.Show(m_parentWindow, strErrorMessage, m_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        return false;
                    }
                }
                
                // it's Ok, if there is enough disk space for download, so let's go on...
                if (bGetUpdate)
                {
                    // Download Readme File (if is specified)
                    if (m_Downloader.CurServerManifest.Loaded && m_Downloader.CurServerManifest.ReadmeUrl != "")
                    {
                        // When the readme fails to download its URL is cleared, so the later
                        // confirmation form opens without a readme.
                        if (!m_Downloader.DownloadReadme())
                        {
                            m_Downloader.CurServerManifest.ReadmeUrl = "";
                        }
                    }

                    // update is actually found and if we also can find DVC etc...
                    // ...so binary UI should be shown now...
                    if (OnUpdateDetected != null)
                    {
                        // BeginInvoke runs the handler on a thread-pool thread and does not wait
                        // for it, so the handler has to move any UI work to the UI thread itself.
                        OnUpdateDetected.BeginInvoke(this, new EventArgs(), null, null);
                    }
                }

                // Reached both when an update passed every test and when none was found; the disk
                // check has already returned false on its own path.
                return bGetUpdate;
            }
            catch (WebException exc)
            {
                // Import for front end behavior!
                bError = true;
                // Both handlers set bError so callers can tell a failed check from no update; only
                // a WebException shows a message box, and other exceptions are only logged.
                m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.FailedToConnect);

                ShowErrorMessage(exc);
                Logger.Log("Failed to connect to " + m_hostName);
                Logger.Log(exc.Message);
            }
            catch (Exception e)
            {
                // Import for front end behavior!
                bError = true;
                m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.FailedToConnect);

                if (Logger != null)
                {
                    Logger.Log(e.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the IE Proxy by reading from the Windows registry
        /// </summary>
        /// <returns></returns>
        public string GetIEProxy()
        {
            try
            {
                // Reads the per-user Windows Internet settings: when ProxyEnable is nonzero the
                // ProxyServer string is returned unchanged. A missing key, a disabled proxy or any
                // read or cast failure, such as an absent ProxyEnable value failing the int
                // unboxing, gives an empty string.
                RegistryKey ieSub = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
                if (ieSub == null)
                {
                    return "";
                }
                int proxyEnabled = (int)ieSub.GetValue("ProxyEnable");
                if (proxyEnabled == 0)
                {
                    return "";
                }
                // Extract the proxy from the registry key
                return (string)ieSub.GetValue("ProxyServer");
            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// Looks up the server's update entry for the installed version. After the guards it
        /// rejects DPM client manifests, clears old manifest XML files and loads the server
        /// manifest, retrying once through the Windows proxy setting when a load without a proxy
        /// fails. The chosen entry supplies the required disk space and the readme. True means an
        /// entry was found, the space suffices and OnUpdateDetected has been raised; bError reports
        /// caught exceptions only.
        /// </summary>
        public bool CheckForUpdates(IWin32Window owner, out bool bError)
        {
            bError = false;
            m_ErrorInformation.Reset();

            if (m_bDownloadInProgress)
                {
                    return false;        // Background download in progress
                }

            if (UpdateUrl == null || UpdateUrl.Length == 0)
            {
                return false;
            }

            // Necessary checks added because it happened, that developers were calling
            // updater with empty update url and additionally on the wrong path ...
            // This updater was crashing then immediately
            if (m_Downloader == null)
            {
                return false;
            }
            if (m_Downloader.DownloadDirectory == null)
            {
                return false;
            }
            if (m_Downloader.DownloadDirectory.Length == 0)
            {
                return false;
            }

            m_parentWindow = owner;
            try
            {
                // A DPM ClientManifest is not appropriate for this software update check
                if (m_clientManifest.IsDpmManifest)
                {
                    return false;
                }

                // Remove all obsolete ServerManifest xml-files from the work directory
                m_Downloader.CleanDownloadDirectory("*.xml");

                ServerManifest sm = m_Downloader.CurServerManifest;

                sm.Reset();
                // The numbered log markers trace how far the load got when a check fails.
                Logger.Log("CheckForUpdates 1: ");
                if( sm.Proxy != null && sm.Proxy.Length > 0 )
                {
                  Logger.Log("Proxy: " + sm.Proxy) ;
                }
             
                try
                {
                    Logger.Log("CheckForUpdates 1.5: ");
                    sm.Load(UpdateUrl, m_Downloader.DownloadDirectory);                   
                    Logger.Log("CheckForUpdates 2: ");
                }
                catch (WebException e)
                {
                    // A failure that already went through a proxy is rethrown unchanged. Otherwise
                    // the system proxy is tried once, and if none is configured the original
                    // exception is rethrown so the outer handler reports the first failure's
                    // status.
                    Logger.Log("CheckForUpdates 2.5: ");
                    Logger.Log(e.ToString());
                    // if we tried with proxy already, then rethrow error
                    if (sm.Proxy != null && sm.Proxy != "")
                        throw;

                    Logger.Log("CheckForUpdates 3: trying to get IE proxy");
                    // Check IE proxy
                    this.Proxy = GetIEProxy();
                    // Retest again
                    if (sm.Proxy != null && sm.Proxy != "")
                        sm.Load(UpdateUrl, m_Downloader.DownloadDirectory);
                    else
                        throw e; //Rethrow original exception e.g. respond with already described error message to UI
                }
                catch(Exception exp)
                {
                    // Other load failures are logged with their stack trace and passed on. A
                    // WebException thrown from the retry above is not caught by this sibling
                    // clause and goes straight to the outer handler.
                    Logger.Log("CheckForUpdates 3.5: ");
                    Logger.Log(exp.ToString());	  
                    throw ;
                } 


                // Determine the Version and some Version-Info (Url,ExePath etc )
                Logger.Log("CheckForUpdates 4: _serverManifest.getUpdateRowForClientVersion");

                // Picks the server entry for the string form of the installed version; no entry
                // means no update for this version, so false is returned with no error set.
                DSUPDSERVERCFG.UpdaterRow ur =
                    sm.getUpdateRowForClientVersion(m_clientManifest.BuildVersion.ToString());

                if (ur == null)
                {
                    return false;
                }

                // Stored so CheckForUpdatesAndDownload can later find the readme of the chosen
                // entry.
                sm.ActualUpdateRow = ur;

                // Stays 0 MB when the entry gives no size; with 0 the disk check fails only if the
                // free space query itself throws.
                long lReqSpace = 0;
           
                try
                {
                    // A size such as "150" becomes 150 MB. A non-numeric size records
                    // InvalidRequiredDiskSpaceFormat but does not stop the check: it goes on with
                    // 0 MB, so true can still be returned while ErrorInformation reports that
                    // error.
                    if ( ur.ReqSpaceMB != null && ur.ReqSpaceMB != "")
                    {
                          lReqSpace = System.Convert.ToInt64(ur.ReqSpaceMB);
                    }
                }
                catch
                {
                    m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.InvalidRequiredDiskSpaceFormat);

                    Logger.Log("Required disk space format is invalid");
                    if (ShowUI)
                    {
                        string strErrorMessage =
                                UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_INVALID_REQ_DISK_SPACE_FORMAT);
                        MessageBox.Show(m_parentWindow, strErrorMessage, m_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // A shortfall overwrites any format error with NotEnoughDiskSpace and stores the
                // missing megabytes through the out argument.
                if (!IsEnoughSpaceForDownload(lReqSpace, out m_ErrorInformation.lMissingDiskSpaceMB))
                {
                    m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.NotEnoughDiskSpace);

                    Logger.Log("Not enough disk space");
                    if (ShowUI)
                    {
                        string strErrorTemplate =
                                 UpdaterResource.GetString(UpdaterResource.enStrings.ERRMSG_NOT_ENOUGH_DISKSPACE);
                        string strDownloadRoot = Directory.GetDirectoryRoot(DownloadDirectory);                      
                        string strErrorMessage = string.Format( strErrorTemplate,
                                                                Directory.GetDirectoryRoot(strDownloadRoot),
                                                                m_ErrorInformation.MissingDiskSpaceMB.ToString());
                        MessageBox.Show(m_parentWindow, strErrorMessage, m_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return false;
                }

                if (m_Downloader.CurServerManifest.Loaded && ur.ReadmeURL != "")
                {
                    // The result is not checked here; CheckForUpdatesAndDownload still builds the
                    // expected readme path from the entry's URL.
                    m_Downloader.DownloadReadme();
                }

                if (OnUpdateDetected != null)
                {
                    OnUpdateDetected.BeginInvoke(this, new EventArgs(), null, null);
                }
                
                return true;
            }
            catch (WebException exc)
            {
                // Import for front end behavior!
                bError = true;
                m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.FailedToConnect);

                ShowErrorMessage(exc);
                Logger.Log("Failed to connect to " + m_hostName);
                Logger.Log(exc.Message);
            }
            catch (Exception e)
            {
                // Import for front end behavior!
                bError = true;
                m_ErrorInformation.SetError(UpdaterErrorInformation.enDetailedError.FailedToConnect);
                
                if (Logger != null)
                {
                    Logger.Log(e.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Runs a firmware check unless a server manifest is already loaded, asks for confirmation
        /// through OnQueryDownloadUpdate when ShowUI is set, and then starts the firmware download.
        /// The check's error flag is discarded, so with ShowUI a failed check also ends in the
        /// no-update message box.
        /// </summary>
        public void CheckForDpmFirmwareUpdatesAndDownload( IWin32Window owner,
                       ValdeZa.SpeechExec.DPM.Enums.enDpmDeviceType devType,
                       string strFirmware, string strBuild)
        {

            bool        bOk = false;
            m_parentWindow = owner;


            // A manifest already loaded by an earlier check is reused without checking devType or
            // strFirmware again.
            if (!m_Downloader.CurServerManifest.Loaded)
            {
                bool bErrorUnused = false;
                bOk = CheckForDpmFirmwareUpdates(owner, devType, strFirmware, strBuild, "0", out bErrorUnused);
            }
            else
            {
                bOk = true;
            }

            if (bOk)
            {
                if (ShowUI)
                {
                    // Display update info and download progress dialog
                    bool bReadme = m_Downloader.CurServerManifest.Loaded && m_Downloader.CurServerManifest.ReadmeUrl != "";

                    FrmUpdate updateForm = new FrmUpdate(enFrmType.FrmDownloadDpmFirmware);
                    // bReadme is false when the check cleared the readme URL after a failed
                    // download.
                    if (bReadme)
                    {
                        updateForm.Readme = m_Downloader.CurServerManifest.ReadmeLocalFilename;
                    }
                    if (innerOnQueryDownloadUpdate(updateForm) != DialogResult.Yes)
                    {
                        Logger.Log("Finished");
                        return;
                    }

             }

             // Reached with ShowUI off or after a Yes; DownloadDpmFirmwareUpdate applies its own
             // guards and may still return without downloading.
             DownloadDpmFirmwareUpdate(devType, strFirmware, strBuild);
            }
            else
            {
                if (ShowUI)
                {
                    MessageBox.Show(m_parentWindow, 
                    UpdaterResource.GetString(UpdaterResource.enStrings.RESULT_NO_UPDATE_AVAILABLE));
                }
            }
        }


        /// <summary>
        /// Check for updates and downloads the update if available...
        /// </summary>
        /// <param name="owner"></param>
        /// <returns>true, if an update is available ...otherwise false, 
        /// which means that "no new revision is available to download"</returns>
        public bool CheckForUpdatesAndDownload(IWin32Window owner)
        {
            // The result tells only that an update was found and not declined: it stays true when
            // DownloadUpdate returns early without starting a download, and it is false after a
            // No.
            bool         bUpdate = false;
            m_parentWindow = owner;


            if (!m_Downloader.CurServerManifest.Loaded)
            {
                bool bErrorUnused = false;
                bUpdate = CheckForUpdates(owner, out bErrorUnused);
            }
            else
            {
                bUpdate = true;
            }

            if (bUpdate)
            {
                if (ShowUI)
                {
                    // Display update info and download progress dialog
                    DSUPDSERVERCFG.UpdaterRow ur = m_Downloader.CurServerManifest.ActualUpdateRow;

                    // ActualUpdateRow is null when the manifest was loaded by a firmware check, so
                    // that case opens the form without a readme.
                    bool bReadme = m_Downloader.CurServerManifest.Loaded && ur != null && ur.ReadmeURL != "";

                    FrmUpdate updateForm = new FrmUpdate(enFrmType.FrmDownload);
                    if (bReadme)
                    {
                        // The readme path is the download folder plus the last segment of the
                        // readme URL's path: a URL ending in /docs/readme.rtf gives
                        // DownloadDirectory plus readme.rtf, which relies on the folder ending
                        // with a separator.
                        updateForm.Readme = m_Downloader.DownloadDirectory + Path.GetFileName(new Uri(ur.ReadmeURL).LocalPath);
                    }
                    if (innerOnQueryDownloadUpdate(updateForm) != DialogResult.Yes)
                    {
                        Logger.Log("Finished");
                        return false;
                    }
                }
                // DownloadUpdate may run another check first when the loaded config file has
                // changed.
                DownloadUpdate();
            }
            else
            {
                if (ShowUI)
                {
                    MessageBox.Show(m_parentWindow, UpdaterResource.GetString(UpdaterResource.enStrings.RESULT_NO_UPDATE_AVAILABLE));
                }
            }

            return bUpdate;
        }
        /// <summary>
        /// Raise the Query Event and pass a reference to the query form.
        /// </summary>
        /// <param name="frmQueryForm">Query form to be shown.</param>
        /// <returns>DialogResult.Yes or DialogResult.No from the event, which represents if download should be done.</returns>
        private DialogResult innerOnQueryDownloadUpdate(Form frmQueryForm)
        {
            // Defaults to Yes, so with no subscriber the download starts without asking and the
            // form passed in is never shown. A subscriber shows the form itself and copies the
            // choice into QueryFormResult; leaving it unset also means Yes.
            DialogResult Result = DialogResult.Yes;

            if (OnQueryDownloadUpdate != null)
            {
                QueryDownloadUpdateEventArgs ea = new QueryDownloadUpdateEventArgs();
                // Pass the form into the event args
                ea.QueryForm = frmQueryForm;

                OnQueryDownloadUpdate(ea);

                // Get the result of the query from the event
                Result = ea.getQueryFormResult();
            }
            return Result;
        }

        /// <summary>
        /// Launches the installer from the last completed download; before any completion
        /// m_eventArgs is null and false is returned.
        /// </summary>
        public bool StartInstallation()
        {
            return StartInstallation(m_eventArgs);
        }

        /// <summary>
        /// Starts only the first entry of Binaries as a new process. It returns false for missing
        /// args, a failed or empty download and any exception from Process.Start; true means the
        /// process started, not that installation succeeded.
        /// </summary>
        public static bool StartInstallation(UpdateCompleteEventArgs args)
        {
            if (args == null)
            {
                return false;
            }

            if (args.UpdateSucceeded == false)
            {
                return false;
            }

            if (args.Binaries.Count == 0)
            {
                return false;
            }

            bool bResult = false;
            try
            {
                Process.Start(new ProcessStartInfo((string)args.Binaries[0]));
                bResult = true;
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        /// <summary>
        /// Runs on whatever thread the downloader raises completion from. The in-progress flag is
        /// cleared and the args stored before subscribers run, so a handler may call
        /// StartInstallation or start a new check directly.
        /// </summary>
        private void OnDownloaderComplete(object sender, UpdateCompleteEventArgs args)
        {
            if (args.UpdateSucceeded)
            {
                Logger.Log("Download completed successfully");
            }
            else
            {
                Logger.Log(args.ErrorMessage);
            }

            m_bDownloadInProgress = false;      // Download is finished, we can start the other process now

            m_eventArgs = args;

            if (OnUpdateComplete != null)
            {
                // Forwards the downloader's own sender, not this updater.
                OnUpdateComplete(sender, args);
            }
        }

        /// <summary>
        /// True for an assembly loaded from the application's base folder or below, unless its full
        /// name starts with "AppManager". Both paths are lowercased with a fixed en-US culture and
        /// the assembly path has forward slashes turned into backslashes, so C:/App/Lib.dll under
        /// base c:\app\ matches.
        /// </summary>
        private bool IsLocalAssembly(Assembly assembly)
        {           
            string strAssemblyLocation = assembly.Location.Replace("/", "\\").ToLower(new CultureInfo("en-US"));
            string executingAssemblyLocation = AppDomain.CurrentDomain.BaseDirectory.ToLower(new CultureInfo("en-US"));

            if (strAssemblyLocation.StartsWith(executingAssemblyLocation.ToLower(new CultureInfo("en-US"))) && !assembly.FullName.StartsWith("AppManager"))
            {                                                                              
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Registered on the static exit event in Initialize, so Downloader.Stop is called on exit
        /// whether or not a download is running.
        /// </summary>
        private void OnApplicationExit(object sender, System.EventArgs args)
        {
            // If the user closes this application while running a download
            // we have to stop this download.
                Downloader.Stop();
        }

        /// <summary>
        /// Event handler for download progress of the downloader
        /// </summary>
        private void OnDownloaderProgress(string  strFilename,
                                         int progressPercent,
                                         ref bool bCancelDownload )
        {
            // Each report is logged before it is forwarded. The cancel flag passes by reference
            // both ways, so a subscriber's true reaches the downloader, and without subscribers it
            // stays as the downloader set it.
            Logger.Log("Progress: " + progressPercent.ToString());

            if (OnDownloadProgress != null)
            {
              OnDownloadProgress(
                          strFilename,
                          progressPercent,
                          ref bCancelDownload );
            }
        }

        /// <summary>
        /// Measures against the total free bytes of the download folder's drive root, the third out
        /// value of APIHelper.GetDiskFreeSpaceEx. Example: 70 MB required is 73,400,320 bytes, and
        /// with 50 MB free the missing amount is 20 MB. Integer division rounds down, so a
        /// shortfall under 1 MB reports 0 while still returning false. Any exception, such as from
        /// an invalid folder, also returns false with 0 missing.
        /// </summary>
        public bool IsEnoughSpaceForDownload(long requiredSpaceMB, out long missingSpaceMB)
        {
            try
            {
                long freeBytesAvailable;
                long totalBytesAvailable;
                long totalFreeBytes;

                long requiredBytes = requiredSpaceMB * 1024 * 1024;

                ValdeZa.SpeechExec.Common.API.APIHelper.GetDiskFreeSpaceEx(

                    Directory.GetDirectoryRoot(DownloadDirectory),
                    out freeBytesAvailable,
                    out totalBytesAvailable,
                    out totalFreeBytes);

                missingSpaceMB = 0;
                
                // Exactly the available space caused inconvenience, because the actual
                // download was possible with less than the required diskspace.
                // To reduce this effect, a requirement of the total free bytes is
                // used for proceeding with the download 
                if (totalFreeBytes < requiredBytes)
                {
                    missingSpaceMB = (requiredBytes - totalFreeBytes) / (1024 * 1024);
                    return false;
                }
               
                return true;
            }
            catch
            {
                missingSpaceMB = 0;
                return false;
            }
        }    
    }

    /// <summary>
    /// Carries the confirmation form to the OnQueryDownloadUpdate handler and the choice back.
    /// Subscribers can only write the result, and only code in this assembly reads it.
    /// </summary>
    public class QueryDownloadUpdateEventArgs
    {
        /// <summary>
        /// Form which is asking for download conformation.
        /// </summary>
        public Form QueryForm;
         /// <summary>
        /// Internal storage of QueryFormResult. Has to be set in the callback method!
        /// </summary>
        private DialogResult m_QueryFormResult = DialogResult.Yes;
        /// <summary>
        /// Setter for ther dialogresult which has to be set in the callback method.
        /// </summary>
        public DialogResult QueryFormResult
        {
            set
            {
                m_QueryFormResult = value;
            }
        }
        /// <summary>
        /// Internal Getter for Result, which is no used in Upper Layers
        /// </summary>
        /// <returns>dialogresult returned in eventhandled passed dialogresult in event handler</returns>
        internal DialogResult getQueryFormResult()
        {
            return m_QueryFormResult;
        }
    }

    /// <summary>
    /// Records the kind of the last failure in a check and, for disk space failures, how many
    /// megabytes were missing. Each check calls Reset first, and a later SetError overwrites an
    /// earlier one.
    /// </summary>
    public class UpdaterErrorInformation
    {
        /// <summary>
        /// Detailed error, which can be used for alternate front end behavior (e.g. APTxC)
        /// </summary>
        public enum enDetailedError
        {
            /// <summary>
            /// The enum's default value, so a fresh record reads NoError before any check.
            /// </summary>
            NoError,
            /// <summary>
            /// Set for every exception caught during a check, not only for network failures.
            /// </summary>
            FailedToConnect,
            /// <summary>
            /// Can stay set while the check still reports an update, because the check continues
            /// with 0 MB required.
            /// </summary>
            InvalidRequiredDiskSpaceFormat,
            NotEnoughDiskSpace
        }

        internal enDetailedError m_enError;

        // Usual Accessor Methods...
        internal void SetError(enDetailedError error)
        {
            m_enError = error;
        }
        internal void Reset()
        {
            m_enError = enDetailedError.NoError;
            lMissingDiskSpaceMB = 0;
        }

        /// <summary>
        /// Accessor for detailed error, which can be used for alternate front end behavior (e.g. APTxC)
        /// </summary>
        public enDetailedError Error
        {
            get
            {
                return m_enError;
            }
        }

        /// <summary>
        /// Internal field so the checks can pass it directly as the out argument of
        /// IsEnoughSpaceForDownload.
        /// </summary>
        internal long lMissingDiskSpaceMB;

        public long MissingDiskSpaceMB
        {
            get
            {
                return lMissingDiskSpaceMB;
            }
        }

    }
}
