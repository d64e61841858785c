/*
 * Keeps one DpmHandler behind a singleton that the worklist uses to react to a dictation device
 * being attached or removed, and to move that device's settings. initialize builds the handler,
 * seeds and loads a per-user default settings file, and subscribes to handler and player events;
 * deinitialize removes those subscriptions and shuts the handler down. The device-ready and
 * disconnect handlers switch menu and toolbar functionality, refresh the DPM tree node, can pull
 * settings and sync the clock, and may start an automatic download guarded by a locked running
 * flag. Settings travel between the device, the handler's in-memory copy and .ini files named per
 * device type, through import/export helpers and a settings dialog or wizard that hooks PIN, PUK,
 * encryption and keyword callbacks only while it is open. Two Windows Forms timers order the
 * success, transfer, failure and connected symbols shown on the device.
 */
using System;
using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Specialized;
using System.IO;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Workflow;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Exceptions;
using ValdeZa.SpeechExec.DPM.Helpers;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Properties;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExec.Core.UI.WinForms.Forms;
using SpExec.Functionality.Main;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.DPM.Interfaces;
using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.Common.Data;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core.Exceptions;
using SpeechService.Common;
using Timer = System.Windows.Forms.Timer;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Handles all communication with the DPM (DigitalPocketMemo) device device.
    /// </summary>
    internal sealed class DPMController : IDpmAccessor
    {
        #region class constants

        /// <summary>
        /// Passed as the class tag to every Trace.LogEnter call in this class.
        /// </summary>
        private const string CLASS_NAME = "DPMController"; 
        /// <summary>
        /// Upper bound on the profile name handed to the device. Rules_ActiveAuthorProfileName
        /// keeps names of up to 15 characters as they are and cuts longer ones: a 20-character name
        /// becomes its first 15 characters.
        /// </summary>
        private const int DPM_MAX_KEYWORD_STRINGLEN = 15;

        #endregion class constants 

        #region private constants

        /// <summary>
        /// Error code compared with ExDpmComException.ErrorString in the import and export helpers,
        /// and with the errorType given to errorDuringTransferSettings. A match selects the
        /// invalid-character text; any other code is shown through the generic error-code text.
        /// </summary>
        private readonly string DPMCTRL_EXCEPTION_ERRORCODE_INVALID_CHARACTER = "dpmCtrlInvalidCharacter";

        #endregion private constants
        #region Member

        /// <summary>
        /// Guards only m_bDPMDownloadRunning, through the DPMDownloadRunning property, so that
        /// reads and writes from different threads see one consistent value.
        /// </summary>
        private object m_lockObj = new object();

        /// <summary>
        /// Object holds reference to the DPM communication
        /// </summary>
        private DpmHandler m_dpm;

        /// <summary>
        /// Static reference to the config directory since we only have one configuration and
        /// it will change according it's load or |save
        /// </summary>
        private static string m_sConfigDirectory = "";

        /// <summary>
        /// Default DPM settings file.
        /// </summary>
        private string m_DpmDefaultSettFile = null;

        /// <summary>
        /// A default timer interval for a showing a system notification that the dictation was successfully transfered to the DPM
        /// </summary>
        private Timer m_timSuccessIconDPMDelayer = null;

        /// <summary>
        /// Restarted by showSuccessSymbol. After 5 s its tick stops it and puts the Connected
        /// symbol back on the device. Unlike the success timer, it is created on every OS.
        /// </summary>
        private Timer m_timConnectedIconDPMDelayer = null;

        /// <summary>
        /// True while a download started by startDPMDownloadIfNotRunning or
        /// startManualPathDPMDownloadIfNotRunning is running. Only read and written through the
        /// locked DPMDownloadRunning property.
        /// </summary>
        private bool m_bDPMDownloadRunning = false;

        /// <summary>
        /// One-shot request set from outside through DPMDownloadSupressedCreateNewDict.
        /// onDeviceReady acts on it only in AfterConnection download mode, and clears it at the end
        /// of every call whether or not it acted.
        /// </summary>
        private bool m_bDPMDownloadSupressedCreateNewDict = false;

        /// <summary>
        /// One-shot request set through DPMDownloadSupressedRecoveryDict. onDeviceReady acts on it
        /// only when the create-new-dictation request is not also set, and clears it just like that
        /// flag.
        /// </summary>
        private bool m_bDPMDownloadSupressedRecoveryDict = false;

        /// <summary>
        /// Used in order to ignore received, but obsolete "released" events. In future releases, obsolete event "released" will not be received.
        /// </summary>
        private bool m_bIgnoreNextJogDialReleasedEvent = false;

        #endregion Member
        #region Construction and Singleton behaviour

        /// <summary>
        /// Null before initialize has finished and after deinitialize. The static *Safe helpers
        /// test it, so they do nothing outside that window.
        /// </summary>
        private static DPMController m_I = null;

        /// <summary>
        /// Constructor, initialize member variable
        /// </summary>
        private DPMController()
        {
            // The constructor only traces. The handler is created in initializeInstance, so an
            // instance is not usable until that method has run.
            Trace.LogEnter(CLASS_NAME, CLASS_NAME);
        }

        /// <summary>
        /// Gets the single instance of DPMController
        /// </summary>
        internal static DPMController I
        {
            get
            {
                return m_I;
            }
        }

        /// <summary>
        /// Creates the instance of DPMController and call should be called during main form load event
        /// </summary>
        internal static void initialize()
        {
            Trace.LogEnter(CLASS_NAME, "initialize");
            DPMController controller = new DPMController();
            controller.initializeInstance();
            m_I = controller;
        }

        /// <summary>
        /// Deinitialize the instance of DPMController and gets called when closing main form
        /// </summary>
        internal static void deinitialize()
        {
            Trace.LogEnter(CLASS_NAME, "deinitialize");
            // This null check makes a second deinitialize, or one without a prior initialize, a
            // harmless no-op.
            if (m_I == null)
            {
                return;
            }
            m_I.deinitializeInstance();
            // Cleared after the handler is deinitialized, so later static *Safe calls fall through
            // without touching a shut-down handler.
            m_I = null;
        }

        /// <summary>
        /// gets called in order to show the transfer symbol on the device (if possible), catches all exceptions
        /// </summary>
        internal static void showTransferSymbolSafe()
        {
            Trace.LogEnter(CLASS_NAME, "showTransferSymbolSafe");
            if (m_I != null)
            {
                try
                {
                    // Any exception from the device call is swallowed, so whatever transfer
                    // triggered the symbol goes on even when the device cannot show it.
                    m_I.showTransferSymbol();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows success LED indication to the user, after the DictationDelayerTimerInterval etc. 
        /// </summary>
        internal static void showSuccessSymbolDelayedSafe()
        {
            Trace.LogEnter(CLASS_NAME, "showSuccessSymbolDelayedSafe");
            if (m_I != null)
            {

                //Windows 7 does not need the delayer due to the fact
                //that it already has it's own delay, but Windows 2000 does.
                if (!WorklistMainClass.IsOSWin2000)
                {
                    try
                    {
                        // When WorklistMainClass.IsOSWin2000 is false, the success symbol is sent
                        // at once, and any failure is swallowed here.
                        m_I.showSuccessSymbol();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // When WorklistMainClass.IsOSWin2000 is true, the 30 s success timer is
                    // (re)started instead. It is not wrapped in try because it only starts a
                    // timer.
                    m_I.startSuccessIconDelayerTimerSafe();
                }
            }
        }

        internal static void showConnectedSymbolSafe()
        {
            Trace.LogEnter(CLASS_NAME, "showConnectedSymbolSafe");
            try
            {
                // The null check sits inside the try. showConnectedSymbol also catches its own
                // display errors, so this wrapper never throws.
                if (m_I != null)
                {
                    m_I.showConnectedSymbol();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// gets called in order to show the failure symbol on the device (if possible), catches all exceptions
        /// </summary>
        internal static void showFailureSymbolSafe()
        {

            Trace.LogEnter(CLASS_NAME, "showFailureSymbolSafe");
            if (m_I != null)
            {
                try
                {
                    // showFailureSymbol also stops the success timer, so a pending delayed success
                    // symbol cannot replace the failure symbol afterwards.
                    m_I.showFailureSymbol();
                }
                catch
                {
                }
            }
        }


        #endregion Construction and Singleton behaviour
        #region public properties
        /// <summary>
        /// Gets the DPM handler
        /// </summary>
        internal DpmHandler DPM
        {
            get
            {
                return m_dpm;
            }
        }
       
        /// <summary>
        /// Returns true if a DPM is recognized and connected by the system.
        /// </summary>
        internal bool IsConnected
        {
            get
            {
                // Reports the handler's IsReady, the same value the explicit
                // IDpmAccessor.IsConnected returns. DPMInfoForAboutBox reads m_dpm.IsConnected
                // instead.
                return m_dpm.IsReady;
            }
        }

        /// <summary>
        /// Gets the DPM drive letter for file operations
        /// </summary>
        internal string DriveLetter
        {
            get 
            {
                // A null drive letter is returned as null. Otherwise surrounding whitespace is
                // trimmed, so callers such as IsDPMDriveWritable can compare it with "" directly.
                string sDriveLetter = m_dpm.DriveLetter;
                if (sDriveLetter != null)
                {
                    sDriveLetter = sDriveLetter.Trim();
                }
                return sDriveLetter;
            }
        }

        /// <summary>
        /// Gets the Active Author Profile name for DPM prefilling
        /// </summary>
        internal string Rules_ActiveAuthorProfileName
        {
            get
            {
                // Reads the stored name up to three times and cuts it to
                // DPM_MAX_KEYWORD_STRINGLEN. Used both when the handler is initialized and when
                // default settings are applied.
                if (UserSettController.QuickAccess.Rules_ActiveAuthorProfileName.Length <= DPM_MAX_KEYWORD_STRINGLEN)
                {
                    return UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                }
                else
                {
                    return UserSettController.QuickAccess.Rules_ActiveAuthorProfileName.Substring(0, DPM_MAX_KEYWORD_STRINGLEN);
                }

            }
        }

        internal bool IsThirdPartyDeviceConnected
        {
            get
            {
                // When this is true, transferSettingsToDPM, transferSettingsFromDPM, import,
                // export, the settings dialog and ResetDevice refuse with a message. onDeviceReady
                // also skips pulling settings and syncing the clock, and DownloadFilter falls back
                // to All.
                return m_dpm.IsThirdPartyDeviceConnected;
            }
        }

        internal bool IsAuthorPinListUsed
        {
            get
            {
                // Requires a DPM4-class device as well as the handler's own flag. When a different
                // device is connected, the result is false whatever the handler's flag says.
                return m_dpm.IsDpm4Connected && m_dpm.IsAuthorPinListUsed;
            }
        }

        #endregion public properties
        #region private methods

        /// <summary>
        /// Deinitializes DPM device instance
        /// </summary>
        private void deinitializeInstance()
        {
            Trace.LogEnter(CLASS_NAME, "deinitializeInstance");
            // Event handlers are removed before the handler is deinitialized, so no device
            // callback reaches this object while the handler shuts down.
            disableDeviceEventHandlers();
            m_dpm.Deinitialize();
        }

        /// <summary>
        /// Initializes DPM device instance and add eventHandlers, reads settings file
        /// </summary>
        private void initializeInstance()
        {
            Trace.LogEnter(CLASS_NAME, "initializeInstance");
            //Create the DPM class once
            m_dpm = new DpmHandler();

            //Initialize the DPM class
            m_dpm.Initialize(WLStrings.DPM_DEFAULT_AUTHOR_USAGE_TEXT, Rules_ActiveAuthorProfileName);

            // Runs before the load below so that, on a first start, the per-user default file
            // already exists as a copy of the installed one.
            createUserDefSettFileFromInstalledDefSettFile();

            // Loads the per-user default file into the handler. A failure is logged and returns
            // false, which is ignored here, so startup goes on with the handler's own defaults.
            loadSettingsFromDefSettFileSafe();

            // Subscribes to handler events and to PlayRecController.I.DPMDLClicked, so
            // PlayRecController.I must already exist at this point.
            enableDeviceEventHandlers();

            initializeDelayerTimers();

            // These two subscriptions are made here, outside enableDeviceEventHandlers, but
            // disableDeviceEventHandlers still removes them.
            m_dpm.DPMEventDeviceReady += new Common.EventHandling.TemplatedVoidDelegate<int>(m_dpm_DPMEventDeviceReady);
            // Lets the handler ask how many DPMs are attached. The answer comes from
            // SpeechMike2ConfigHelper, the same count that isOnlyOneDPMConnected checks.
            m_dpm.RequestNumberOfDpms += new Func<int>(m_dpm_RequestNumberOfDpms);
        }

        private void m_dpm_DPMEventDeviceReady(int deviceId)
        {
            // BeginInvoke queues m_dpm.OnDeviceReady on the main form's UI thread and returns
            // without waiting. If queuing itself throws, the error is only logged and the ready
            // notification is lost.
            try
            {
                //avoid cross thread calls, because we are within thread of DPM. To avoid strange exceptions, we 
                //invoke this on main thread.
                WorklistMainClass.I.NormalMainForm.BeginInvoke(new Common.EventHandling.TemplatedVoidDelegate<int>(m_dpm.OnDeviceReady), deviceId);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private int m_dpm_RequestNumberOfDpms()
        {
            // Used only as the RequestNumberOfDpms callback wired in initializeInstance.
            return SpeechMike2ConfigHelper.I.NumberOfDPMs;
        }

        /// <summary>
        /// Initializes necessary timers.
        /// </summary>
        private void initializeDelayerTimers()
        {
            Trace.LogEnter(CLASS_NAME, "initializeDelayerTimers");

            //Windows 7 does not need the delayer due to the fact
            //that it already has it's own delay, but Windows 2000 does.
            if (WorklistMainClass.IsOSWin2000)
            {
                // Only for WorklistMainClass.IsOSWin2000. 30000 ms is 30 s between the start
                // request and the success symbol. Windows Forms timers tick on the UI thread, so
                // the tick handler can call into the handler like any other UI code.
                m_timSuccessIconDPMDelayer = new Timer();
                m_timSuccessIconDPMDelayer.Interval = 30000;
                m_timSuccessIconDPMDelayer.Stop();
                m_timSuccessIconDPMDelayer.Tick += new EventHandler(onDPMSuccessIconDelayerTimer_Elapsed);
            }

            // 5000 ms: the success symbol stays up about 5 s before the tick restores the
            // Connected symbol.
            m_timConnectedIconDPMDelayer = new Timer();
            m_timConnectedIconDPMDelayer.Interval = 5000;
            m_timConnectedIconDPMDelayer.Stop();
            m_timConnectedIconDPMDelayer.Tick += new EventHandler(onDPMConnectedIconDelayerTimer_Elapsed);
        }

        /// <summary>
        /// Enables all DPM recognized events that this WordLlist has to deal with.
        /// </summary>
        private void enableDeviceEventHandlers()
        {
            Trace.LogEnter(CLASS_NAME, "enableDeviceEventHandlers");

            // Every subscription here has a matching removal in disableDeviceEventHandlers. If you
            // add an event, remove it there too.
            m_dpm.BarcodeStringScanned += new BarcodeStringScannedEvent(onBarcodeStringScanned);
            m_dpm.DeviceReady += new DeviceReadyEvent(onDeviceReady);
            m_dpm.DeviceReadyWithAnalyticsInfo += onDeviceReadyWithAnalyticsInfo;
            m_dpm.DeviceConfigurationWithAnalyticsInfo += onDeviceConfigurationWithAnalyticsInfo;
            m_dpm.DeviceDisconnected += new DeviceDisconnectedEvent(onDeviceDisconnected);
            // Clicks on the player's download button arrive here, but onDPMDLClicked acts on them
            // only in DLButton download mode.
            PlayRecController.I.DPMDLClicked += new EventHandler(onDPMDLClicked);
        }

        /// <summary>
        /// Disables all DPM recognized events that this WordLlist has to deal with.
        /// </summary>
        private void disableDeviceEventHandlers()
        {
            Trace.LogEnter(CLASS_NAME, "disableDeviceEventHandlers");
            // Each removal has its own try, so one failure cannot leave later handlers attached.
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            try
            {
                m_dpm.BarcodeStringScanned -= new BarcodeStringScannedEvent(onBarcodeStringScanned);
            }
            catch
            {
            }
            try
            {
                m_dpm.DeviceReady -= new DeviceReadyEvent(onDeviceReady);
            }
            catch
            {
            }
            try
            {
                m_dpm.DeviceReadyWithAnalyticsInfo -= onDeviceReadyWithAnalyticsInfo;
            }
            catch
            {}
            try
            {
                m_dpm.DeviceConfigurationWithAnalyticsInfo -= onDeviceConfigurationWithAnalyticsInfo;
            }
            catch
            {}
            try
            {
                m_dpm.DeviceDisconnected -= new DeviceDisconnectedEvent(onDeviceDisconnected);
            }
            catch
            {
            }
           
            try
            {
                PlayRecController.I.DPMDLClicked -= new EventHandler(onDPMDLClicked);
            }
            catch
            {
            }

            // Removed without try, unlike the handlers above. They were added in
            // initializeInstance.
            m_dpm.DPMEventDeviceReady -= new Common.EventHandling.TemplatedVoidDelegate<int>(m_dpm_DPMEventDeviceReady);
            m_dpm.RequestNumberOfDpms -= new Func<int>(m_dpm_RequestNumberOfDpms);
        }

        private void createUserDefSettFileFromInstalledDefSettFile()
        {
            Trace.LogEnter(CLASS_NAME, "createUserDefSettFileFromInstalledDefSettFile");

            // The shipped default file in the installation folder. It is never written, only
            // copied to the user's preference folder.
            string sInstalledDefFile = Common.SystemSettings.CommonRegistrySettings.CommonInstance.InstallationPath + "dpm_default.ini";
            try
            {
                // Copies only when the user's file is missing and the installed one exists, so an
                // existing per-user default file is never overwritten.
                if (!DirectoryHelper.CommonFastFileExists(DpmDefaultSettFile, Common.Enums.FileExistsCheckMethod.FileExists) && DirectoryHelper.CommonFastFileExists(sInstalledDefFile, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    DirectoryHelper.copyFileWithReadOnlyClear(sInstalledDefFile, DpmDefaultSettFile);
                }
            }
            catch (Exception ex)
            {
                // A failed copy is only logged. loadSettingsFromDefSettFileSafe then finds no file
                // and loads nothing.
                Trace.LogError("Couldn't copy installed DPM def. file. Error:" + ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets value determinig if obsolete "released" event should be ignored in the next occurence.
        /// </summary>
        internal bool IgnoreNextJogDialReleasedEvent
        {
            // The getter is private, so only onDPMButtonDeviceEvent reads the flag. Other code can
            // only arm or disarm it.
            private get { return m_bIgnoreNextJogDialReleasedEvent; }
            set { m_bIgnoreNextJogDialReleasedEvent = value; }
        }

        /// <summary>
        /// Because looks like the device SMP has problem to publish the double click and single click
        /// correctly, we have to reorder the event handling here. Not sure, that the event publishing
        /// order will be as expected. This is because there is the idea to handle the double click
        /// as start/ stop sequence start/end within the state of the recording.
        /// </summary>
        /// <param name="deviceEvent"></param>
        private void onDPMButtonDeviceEvent(enAudioControlDeviceEvent deviceEvent)
        {
            Trace.LogEnter(CLASS_NAME, "onDPMButtonDeviceEvent");
            // Maps device buttons to player actions. Enum values without a case here do nothing.
            switch (deviceEvent)
            {
                case enAudioControlDeviceEvent.JogDialUpPressed:
                    PlayRecController.I.prVolumeUp();
                    break;
                case enAudioControlDeviceEvent.JogDialDownPressed:
                    PlayRecController.I.prVolumeDown();
                    break;
                case enAudioControlDeviceEvent.JogDialReleased:
                    // One-shot suppression: the first JogDialReleased after the flag was set only
                    // clears the flag; later releases open the dictation property dialog again.
                    if (IgnoreNextJogDialReleasedEvent)
                    {
                        IgnoreNextJogDialReleasedEvent = false;
                    }
                    else
                    {
                    PlayRecController.I.ShowDictationPropertyDialog();
                    }
                    break;

                case enAudioControlDeviceEvent.DirectStopPressed:
                    // During a sequenced recording, DirectStop starts a new sequence; otherwise it
                    // sets an index marker at the current position.
                    if (PlayRecController.I.Dictation.SequencedRecording)
                    {
                        PlayRecController.I.prStartNewSequence();
                    }
                    else
                    {
                        PlayRecController.I.prCreateNewIndexMarker();
                    }
                    break;
                case enAudioControlDeviceEvent.DirectRecordPressed:
                    // DirectRecord toggles recording of spoken instructions through the player.
                    PlayRecController.I.prRecStopSpokenInstrToggle();
                    break;
                case enAudioControlDeviceEvent.InsertPressed:
                    // Passes true to the insert/overwrite toggle. InsertReleased is ignored below,
                    // so only the press changes the mode.
                    PlayRecController.I.prInsOverwriteToggle(true);
                    break;
                case enAudioControlDeviceEvent.InsertReleased:
                // Listed so these events are visibly ignored; they fall through to break without
                // any action.
                case enAudioControlDeviceEvent.StopPressed:
                case enAudioControlDeviceEvent.FastRewindPressed:
                    break;
            }
        }

        private void registerDPMButtonDeviceEvent()
        {
            Trace.LogEnter(CLASS_NAME, "registerDPMButtonDeviceEvent");
            // Unregistering first means that calling this again, for example after a reconnect,
            // leaves one subscription instead of two that would act twice per button press.
            unregisterDPMButtonDeviceEvent();

            // Only DPM4/5 supports button support...
            if (PhysicalDeviceType == enDpmDeviceType.DPM4_8000 ||
                PhysicalDeviceType == enDpmDeviceType.DPM5000 ||
                PhysicalDeviceType == enDpmDeviceType.DPM4_8200 ||
                PhysicalDeviceType == enDpmDeviceType.DPM4_6000 ||
                PhysicalDeviceType == enDpmDeviceType.DPM4_8500 ||
                PhysicalDeviceType == enDpmDeviceType.DPM4_7000 ||
                PhysicalDeviceType == enDpmDeviceType.DPM4_7200 ||
                PhysicalDeviceType == enDpmDeviceType.DPM9000)
            {
                // Reached only for the eight device types listed in the condition above. Every
                // other type gets no button handling, and any earlier subscription has already
                // been removed.
                PlayRecController.I.DPMButtonDeviceEvent += new CommonDeviceButtonEventHandler(onDPMButtonDeviceEvent);
            }
        }

        /// <summary>
        /// Unregisters all events regarding to DPM button handling
        /// </summary>
        private void unregisterDPMButtonDeviceEvent()
        {
            Trace.LogEnter(CLASS_NAME, "unregisterDPMButtonDeviceEvent");
            try
            {
                // Removing a handler that was never added changes nothing, so this is also called
                // from onDeviceDisconnected without further checks.
                PlayRecController.I.DPMButtonDeviceEvent -= new CommonDeviceButtonEventHandler(onDPMButtonDeviceEvent);
            }
            catch
            {
            }
        }
        private void onDeviceReadyWithAnalyticsInfo(IDPMAnalyticsInfo analyticsInfo)
        {
            //
            //do nothing, this has no effect yet.
            //
        }

        private void onDeviceConfigurationWithAnalyticsInfo(IDPMAnalyticsInfo analyticsInfo)
        {
            //
            //do nothing, this has no effect yet.
            //
        }

        /// <summary>
        /// Eventhandler is called if a new DPM device connected by DPMController
        /// </summary>
        private void onDeviceReady(long dpmDeviceId)
        {
            // Runs in this order: optional settings pull and clock sync (not for third-party
            // devices), bringing the app forward, publishing the drive path, refreshing the node
            // and menus, an optional auto download, button registration, and finally the
            // connection-status event.
            Trace.LogEnterC(string.Format("{0}",dpmDeviceId), CLASS_NAME, "onDeviceReady");
            Trace.Log("DPMController onDeviceReady - begin");
            try
            {
                //Only sync if we do not have a third party device.
                if (!IsThirdPartyDeviceConnected)
                {
                // Settings are pulled only when the user enabled automatic loading, and only for
                // devices other than third-party ones.
                if (UserSettController.QuickAccess.DPM_LoadDPMSettingsAutomatically)
                {
                        // The 250 ms pause is kept above the 220 ms noted in the comment, before
                        // the first settings request reaches the device.
                        Thread.Sleep(250); // SMP needs 220 ms to enable prompt DPM
                        // Silent pull: false, false means no confirmation question and no
                        // completion message.
                        this.transferSettingsFromDPM(false, false);
                }
                
                if (UserSettController.QuickAccess.DPM_SynchronizeTimeEnabled == true)
                {
                    // Starts the clock synchronisation on a background task, so this handler does
                    // not wait for it.
                    synchTimeWithPC();
                }
                }

                // Brings the application forward only when the user option is set and the player
                // window is not visible.
                if (UserSettController.QuickAccess.WL_ShowAppWhenDPMConnected && PlayRecController.I != null && !PlayRecController.I.IsPlayerVisible)
                {
                    FunctionalityHandlers.activateApplication();
                }

                // The path is published before updateDPMNodeFolder, so dictation file handling
                // already points at the device drive when the node refreshes.
                DictContWrapper.DPM2Path = m_dpm.DriveLetter;
                Trace.LogC("DPM path: " + m_dpm?.DriveLetter, "onDeviceReady");

                // Marks the DPM, not SpeechAir, as the device that connected most recently.
                SpeechAirController.I.IsLastConnected = false;

                updateDPMNodeFolder();

                // Enabled here and disabled again in onDeviceDisconnected, so these menu entries
                // follow the connection state.
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE);
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_DPM_UPLOAD_SETT_TO_DEVICE);

                if (UserSettController.QuickAccess.Ent_EnablePrefillDPMDictationsWithMasterData)
                {
                    // The master-data template entry is enabled only when prefilling with master
                    // data is switched on, but it is disabled on every disconnect.
                    FunctionalityController.enableFunctionality(FunctionalityID.MNU_SETT_ADD_MASTERDATA_TEMPLATE_FILE);
                }
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.FUNC_DPM_CONNECTED, true);

                // Automatic download and the suppressed requests are handled only in
                // AfterConnection mode. In DLButton mode the download waits for onDPMDLClicked.
                if (m_dpm.DownloadMode == enDownloadMode.AfterConnection)
                {
                    if (UserSettController.QuickAccess.DPM_AutoDownloadEnabled && !UserSettController.QuickAccess.DPM_AssignPathManuallyEnabled)
                    {
                        // Skipped when a manual path is assigned, because that download runs
                        // through startManualPathDPMDownloadIfNotRunning instead.
                        startDPMDownloadIfNotRunning();
                    }

                    //check if on the dpm exists "new.*.*.ds2", if yes, call "FunctionalityID.MNU_FILE_CREATE_DICTATION" (add new dictation)
                    if (m_bDPMDownloadSupressedCreateNewDict)
                    {
                        // A pending create-new-dictation request takes precedence, and the
                        // recovery request is then dropped by the finally block.
                        FunctionalityController.executeFunctionality(FunctionalityID.MNU_FILE_CREATE_DICTATION);
                    }
                    else if (m_bDPMDownloadSupressedRecoveryDict)
                    {
                        ErrorRecoveryHelper.recoverLostFile(false);
                    }
                }

                if (RoleInfo.IsAuthor)
                {
                    // Button events are wired only for the author role. Other roles get no device
                    // button handling.
                    registerDPMButtonDeviceEvent();
                }
            }
            finally
            {
                // Both one-shot requests are cleared even when an exception leaves this method, so
                // a request never carries over to the next connection.
                m_bDPMDownloadSupressedCreateNewDict = false;
                m_bDPMDownloadSupressedRecoveryDict = false;
            }

            // A local copy is invoked, so a handler removed between the null check and the call
            // cannot cause a null invocation.
            var connectionStatusChanged = DpmConnectionStatusChanged;
            if (connectionStatusChanged != null)
            {
                // Arguments: connected = true, the UI device type string, and whether the device
                // can use the QP format.
                connectionStatusChanged(new DpmConnectionStatusArgs(true, UIDeviceTypeString, IsQPCapable));
            }
            Trace.Log("DPMController onDeviceReady - end");
        }

        /// <summary>
        /// Eventhandler is called if a new bar code string recognized by DPMController
        /// </summary>
        private void onBarcodeStringScanned(long Id, string barcode)
        {
            Trace.LogEnter(CLASS_NAME, "onBarcodeStringScanned", "{0}", barcode);
            // The barcode text goes straight to the workflow; the device id is only part of the
            // event signature.
            WorkflowManager.OnBarcodeScannedByDevice(barcode);
        }

        private void synchTimeWithPC()
        {
            Trace.LogEnterC("", "", "synchTimeWithPC");
            // Thin wrapper; onDeviceReady calls this when DPM_SynchronizeTimeEnabled is true.
            synchTimeWithPCSafe();
        }

        /// <summary>
        /// Start a thread to call the method safe in the DPM environment.
        /// </summary>
        private void synchTimeWithPCSafe()
        {
            Trace.LogEnterC("", "", "synchTimeWithPCSafe");
            try
            {
                //initialize some objects: files, ...
                if (this.IsConnected)
                {
                    // Task.Run keeps the device clock sync off the UI thread. The catch below
                    // covers only the connection check and starting the task; an exception thrown
                    // inside the lambda stays in the returned Task.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        Trace.LogCBegin("synchTimeWithPCSafe");
                        m_dpm?.SynchronizeDateTime();
                        Trace.LogCEnd("synchTimeWithPCSafe");
                    });

                }
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex.Message, null, "synchTimeWithPCSafe");
                Trace.LogC(ex.Message, "synchTimeWithPCSafe");
            }
        }

        /// <summary>
        /// Eventhandler is called if an existing DPM device is disconnected by DPMController
        /// </summary>
        private void onDeviceDisconnected(long Id)
        {
            Trace.LogEnter(CLASS_NAME, "onDeviceDisconnected");
            Trace.Log("DPMController onDeviceDisconnected - begin");
            // Both timers are stopped first, so no delayed success or connected symbol is sent to
            // a device that is gone.
            stopSuccessIconDelayerTimerSafe();
            stopConnectedIconDelayerTimerSafe();

            unregisterDPMButtonDeviceEvent();

            // Clears the path on DictContWrapper.DictFileMan, while onDeviceReady sets
            // DictContWrapper.DPM2Path.
            DictContWrapper.DictFileMan.DPM2Path = "";

            FunctionalityController.disableFunctionality(FunctionalityID.MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE);
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_DPM_UPLOAD_SETT_TO_DEVICE);
            // Disabled unconditionally, even if onDeviceReady never enabled it because master-data
            // prefilling was off.
            FunctionalityController.disableFunctionality(FunctionalityID.MNU_SETT_ADD_MASTERDATA_TEMPLATE_FILE);

            WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.FUNC_DPM_CONNECTED, false);

            // The node's selection is saved and cleared, the folder is updated while the node is
            // unselected, and then the saved selection is restored.
            bool bTempDPMNodeSelected = DPMNode.I.Selected;
            DPMNode.I.Selected = false;

            updateDPMNodeFolder();

            DPMNode.I.Selected = bTempDPMNodeSelected;

            // Signals a disconnect with an empty type string and no QP capability.
            if (DpmConnectionStatusChanged != null)
            {
                DpmConnectionStatusChanged(new DpmConnectionStatusArgs(false, "", false));
            }
            Trace.Log("DPMController onDeviceDisconnected - end");
        }

        private void onDPMDLClicked(object sender, EventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, "onDPMDLClicked");
            // Only in DLButton mode does the player's download button start a download. In
            // AfterConnection mode clicks are ignored here.
            if (m_dpm.DownloadMode == enDownloadMode.DLButton)
            {
                startDPMDownloadIfNotRunning();
            }
        }

        private void startDPMDownloadIfNotRunning()
        {
            Trace.LogEnter(CLASS_NAME, "startDPMDownloadIfNotRunning");
            // Starts only if a device is ready, no DPM download is running, and
            // SpeechAirController exists and is not downloading. This keeps the two device
            // downloads from overlapping.
            if (IsConnected && !DPMDownloadRunning && SpeechAirController.I != null && !SpeechAirController.I.SpeechAirDownloadRunning)
            {
                try
                {
                    // The flag is set before the functionality runs and reset in finally, so a
                    // throwing download cannot leave it stuck at true.
                    DPMDownloadRunning = true;
                    FunctionalityController.executeFunctionality(FunctionalityID.FUNC_DPM_AUTO_DOWNLOAD);
                }
                finally
                {
                    DPMDownloadRunning = false;
                }
            }
        }

        //this method is called from the DPM settings dialog after the user assigned a path manually
        internal void startManualPathDPMDownloadIfNotRunning()
        {
            Trace.LogEnter(CLASS_NAME, "startManualPathDPMDownloadIfNotRunning");
            // Unlike the automatic variant, this does not require a connected device, because
            // files come from the manually assigned path.
            if (!DPMDownloadRunning && SpeechAirController.I != null && !SpeechAirController.I.SpeechAirDownloadRunning)
            {
                try
                {
                    DPMDownloadRunning = true;
                    DPMAutoDownloadHelper.I.performDPMAutoDownload(enDPMDownloadType.FromManualPath);
                }
                finally
                {
                    DPMDownloadRunning = false;
                }
            }
        }

        internal bool DPMDownloadRunning
        {
            get
            {
                // Lock-protected because the flag is read and written from more than one place.
                // The check-and-set in the start methods uses two separate lock acquisitions.
                lock (m_lockObj)
                {
                    return m_bDPMDownloadRunning;
                }
            }
            set
            {
                lock (m_lockObj)
                {
                    m_bDPMDownloadRunning = value;
                }
            }
        }

        /// <summary>
        /// Write-only. onDeviceReady reads the backing field once and then clears it.
        /// </summary>
        internal bool DPMDownloadSupressedRecoveryDict
        {
            set { m_bDPMDownloadSupressedRecoveryDict = value; }
        }

        internal bool DPMDownloadSupressedCreateNewDict
        {
            set { m_bDPMDownloadSupressedCreateNewDict = value;  }
        }

        internal bool IsDPMDownloadPossible
        {
            get
            {
                // True if any one holds: a manual path is assigned, a DPM is ready, or SpeechAir
                // is connected. With a manual path it is true even with no device attached.
                return (UserSettController.QuickAccess.DPM_AssignPathManuallyEnabled
                    || IsConnected || SpeechAirController.I.IsConnected);
            }
        }

        internal void updateStartDPMDownloadFunctionality()
        {
            Trace.LogEnter(CLASS_NAME, "updateStartDPMDownloadFunctionality");
            // The menu entry and the toolbar button both follow IsDPMDownloadPossible, so call
            // this whenever the path setting or a connection changes.
            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_FILE_START_DPM_DOWNLOAD,
                IsDPMDownloadPossible, true);
            WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(
                MainFunctionality.FUNC_DL_FROM_DPM_OR_SA, IsDPMDownloadPossible);
        }

        internal void updateDPMNodeFolder()
        {
            Trace.LogEnter(CLASS_NAME, "updateDPMNodeFolder");
            string folderPath = "";
            bool? useDriveForRefresh = null;
            // A manual path is used as it is and leaves useDriveForRefresh null. Otherwise the
            // device drive letter is used and useDriveForRefresh is true.
            if (UserSettController.QuickAccess.DPM_AssignPathManuallyEnabled)
            {
                folderPath = UserSettController.QuickAccess.DPM_ManuallyAssignedPath;
            }
            else
            {
                folderPath = m_dpm.DriveLetter;
                useDriveForRefresh = true;
            }

            // The folder is set before the refresh so that the refresh reads the new path. The
            // download functionality is updated last.
            DPMNode.I.SetFolderPath(folderPath, useDriveForRefresh);
            DPMNode.I.refreshInfoWithReselect(useDriveForRefresh);

            updateStartDPMDownloadFunctionality();
        }

        internal bool IsDPMDriveWritable
        {
            get
            {
                string sDriveLetter = this.DriveLetter;
                // An empty drive letter counts as not writable. An exception from the writability
                // check is logged and also yields false.
                if (sDriveLetter == "")
                {
                    return false;
                }
                else
                {
                    bool bWritable = false;
                    try
                    {
                        bWritable = DirectoryHelper.directoryWritable(sDriveLetter);
                    }
                    catch (Exception e)
                    {
                        Trace.LogError("IsDPMDriveWritable: " + e.Message);
                    }

                    return bWritable;
                }
            }
        }
        /// <summary>
        /// Returns the DPM firmware version as string.
        /// </summary>
        internal string FirmwareVersion
        {
            get
            {
                return m_dpm.FirmwareVersion;
            }
        }
        /// <summary>
        /// Returns the DPM firmware build number as string.
        /// </summary>
        internal string FirmwareBuildNumber
        {
            get
            {
                return m_dpm.FirmwareBuildNumber;
            }
        }

        /// <summary>
        /// Gets the MAC address of currently connected DPM device
        /// </summary>
        internal string MACAddress
        {
            get
            {
                return m_dpm.MACAddress;
            }
        }

        internal bool IsDPMFirmwareUpdatePossibleWithConnectedDPM
        {
            get
            {
                // Without a connected device there is nothing to update, so the update helper is
                // not asked.
                if (!IsConnected)
                {
                    return false;
                }
                return SWUpdateHelper.I.IsDPMFirmwareUpdatePossible(PhysicalDeviceType, FirmwareVersion);
            }
        }

        internal bool DeleteFilesAfterDownload
        {
            get
            {
                return m_dpm.DeleteFilesAfterDownload;
            }
        }

        internal bool IsDTSDevice
        {
            get
            {
                // True only for the three DTS device types; every other type returns false.
                return m_dpm.DpmDeviceType == enDpmDeviceType.DTS_9750
                       || m_dpm.DpmDeviceType == enDpmDeviceType.DTS_9850_00
                       || m_dpm.DpmDeviceType == enDpmDeviceType.DTS_9850_52;
            }
        }

        internal enDpmDeviceType PhysicalDeviceType
        {
            get
            {
                return m_dpm.DpmDeviceType;
            }
        }

        internal enDownloadFilter DownloadFilter
        {
            get
            {
                // Third-party devices always download every file, whatever filter the handler
                // holds.
                if (IsThirdPartyDeviceConnected)
                {
                    return enDownloadFilter.All;
                }
                else
                {
                    return m_dpm.DownloadFilter;
                }
            }
        }

        internal string Keyword1String
        {
            get
            {
                return m_dpm.Keyword1String;
            }
        }

        internal string DPMInfoForAboutBox
        {
            get
            {
                string infoText = ""; 

                try
                {
                    // Each field shows "-" while no device is connected. Firmware is shown as
                    // version + ".b" + build, for example "1.2" and "345" give "1.2.b345".
                    bool connected = m_dpm != null && m_dpm.IsConnected;
                    string connectedInfoText = connected ? UIDeviceTypeString: "-";
                    string firmwareInfoText = connected ? m_dpm.FirmwareVersion + ".b" + m_dpm.FirmwareBuildNumber : "-";
                    string macAddressInfoText = connected ? m_dpm.MACAddress : "-";

                    infoText = WLStrings.DPM_ABOUT_BOX_INFO;
                    // Fills the three format arguments of the about-box text with type, firmware
                    // and MAC. On any exception the error is logged and an empty string is
                    // returned.
                    infoText = string.Format(infoText, connectedInfoText, firmwareInfoText, macAddressInfoText);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                } 
                return infoText;
            }
        }

        internal bool IsDpm4Connected
        {
            get
            {
                return m_dpm.IsDpm4Connected;
            }
        }

        internal enDpmDeviceType UIDeviceType
        {
            get
            {
                return m_dpm.DpmDeviceTypeUI;
            }
        }

        internal string UIDeviceTypeString
        {
            get
            {
                // Converts the handler's UI device type into display text. Used for the about box,
                // the reset warning and connection events.
                return DPMDeviceTypeEnum.getItemText(UIDeviceType);
            }
        }

        /// <summary>
        /// gets the file spec of the default settings ini file
        /// </summary>
        private string DpmDefaultSettFile
        {
            get
            {
                // Built once from the user preference folder and cached for the lifetime of the
                // instance.
                if (m_DpmDefaultSettFile == null)
                {
                    m_DpmDefaultSettFile = DirectoryHelper.LOCAL_USER_PREF_FOLDER + "dpm_default.ini";
                }
                return m_DpmDefaultSettFile;
            }
        }
        #endregion private methods

        #region public methods

        #region DPM Settings and Configuration

        /// <summary>
        /// Transfer settings to DPM for a determined device type 
        /// </summary>
        internal bool transferSettingsToDPM()
        {
            Trace.LogEnter(CLASS_NAME, "transferSettingsToDPM");
            // Third-party devices are refused with a message before any file work.
            if (IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Picks the per-device-type file, such as dpm_default_8000.ini, as the source of
            // settings to push.
            string sDeviceSettFile = this.getDeviceDependentSettFile(m_dpm.DpmDeviceType);
            return transferSettingsToDPM(sDeviceSettFile);
        }

        /// <summary>
        /// Transfer settings to DPM from file
        /// </summary>
        private bool transferSettingsToDPM(string deviceSettFile)
        {
            Trace.LogEnter(CLASS_NAME, "transferSettingsToDPM", "{0}", deviceSettFile);

            // Without a ready device only a warning is shown, and the method falls through to
            // return false.
            if (this.IsConnected)
            {
                try
                {
                    //import the actual def file to DPM, if it exists
                    if (DirectoryHelper.CommonFastFileExists(deviceSettFile, Common.Enums.FileExistsCheckMethod.FileExists))
                    {
                        // If a file for this device type exists, it is first loaded into the
                        // handler's device-side settings (import to DPM, errors shown). A missing
                        // file leaves the current settings untouched.
                        this.importDPMSettingsFromFile(deviceSettFile, true, true);
                    }

                    // A false result means the handler refused the transfer; the message shown is
                    // the one for mismatching device types.
                    if (!m_dpm.TransferSettingsToDevice())
                    {
                        FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DIFFERENT_DEVICE_TYPES_WHEN_TRANSFERRING, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    FormManager.MsgBox(WLStrings.MESSAGE_UPLOAD_SETT_TO_DPM_IS_DONE, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    // After a failed upload the device's current settings are written back into
                    // the per-type file, so that file matches the device again. The method then
                    // returns false.
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_UPLOADING_SETT_TO_DPM, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    //but export from DPM
                    this.exportDPMSettingsToFile(getDeviceDependentSettFile(m_dpm.DpmDeviceType), true, true);
                }
            }
            else
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_NO_DPM_CONNECTED_WHEN_UPLOADING_SETT_TO_DPM, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }

        /// <summary>
        /// Transfer settings from DPM
        /// </summary>
        internal bool transferSettingsFromDPM()
        {
            Trace.LogEnter(CLASS_NAME, "transferSettingsFromDPM");

            if (IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Pulls settings with a confirmation question and a completion message, then stores
            // them in the per-type file and the default file. The result reflects only the pull,
            // not the two writes.
            bool bImported = this.transferSettingsFromDPM(true, true);
            this.exportDPMSettingsToFile(getDeviceDependentSettFile(m_dpm.DpmDeviceType), true, true);
            saveSettingsToDefSettFileSafe();

            return bImported;
        }
        
        /// <summary>
        /// Transfer settings from DPM
        /// </summary>
        private bool transferSettingsFromDPM(bool bWithConfirmMsg, bool bConfirmAfterDownload)
        {
            Trace.LogEnter(CLASS_NAME, "transferSettingsFromDPM", "{0}, {1}", bWithConfirmMsg, bConfirmAfterDownload);

            if (this.IsConnected)
            {
                // With bWithConfirmMsg false no question is asked. With true, anything except Yes
                // skips the pull but still returns true.
                if (!bWithConfirmMsg || (bWithConfirmMsg && DialogResult.Yes == FormManager.MsgBox(WLStrings.MESSAGE_CONFIRM_DOWNLOAD_SETT_FROM_DPM, WLStrings.MESSAGE_TITLE_DOWNLOAD_SETT_FROM_DPM, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                {
                    try
                    {
                        m_dpm.TransferSettingsFromDevice();
                        if (bConfirmAfterDownload)
                        {
                            FormManager.MsgBox(WLStrings.MESSAGE_DOWNLOAD_SETT_FROM_DPM_IS_DONE, WLStrings.MESSAGE_TITLE_DOWNLOAD_SETT_FROM_DPM, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_DOWNLOADING_SETT_FROM_DPM, WLStrings.MESSAGE_TITLE_DOWNLOAD_SETT_FROM_DPM, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            // True also when no device is ready or the user declined. Only an exception during the
            // pull returns false.
            return true;
        }

        /// <summary>
        /// similar to saveSettingsToDefSettFileEx, but this method catches all exceptions
        /// </summary>
        private bool saveSettingsToDefSettFileSafe()
        {
            Trace.LogEnter(CLASS_NAME, "saveSettingsToDefSettFileSafe");
            try
            {
                // Any exception from the export is logged and turned into false; callers in this
                // class ignore that result.
                this.saveSettingsToDefSettFileEx();
                return true;
            }
            catch (Exception e)
            {
                Trace.LogError("DPMController.saveSettingsToDefSettFileSafe: " + e.Message);
            }
            return false;
        }

        private void saveSettingsToDefSettFileEx()
        {
            Trace.LogEnter(CLASS_NAME, "saveSettingsToDefSettFileEx");
            if (m_dpm != null)
            {
                //export the settings automatically each time when the setting changed.
                StringCollection fileList = new StringCollection();
                // The default file is always written. The per-type file is added only while a
                // device is connected, because its name comes from the device type.
                fileList.Add(DpmDefaultSettFile);

                if (m_dpm.IsConnected)
                {
                    fileList.Add(getDeviceDependentSettFile(m_dpm.DpmDeviceType));
                }

                foreach (string exportFileName in fileList)
                {
                    FileInfo fileInfo = new FileInfo(exportFileName);

                    // For each target, the folder is created, the old file is deleted and the
                    // handler's settings are exported with false. That is the same flag
                    // exportDPMSettingsToFile documents as not exporting from the DPM.
                    DirectoryHelper.createDirectory(fileInfo.DirectoryName);

                    DirectoryHelper.deleteFileSafe(exportFileName);
                    this.m_dpm.ExportSettings(exportFileName, false);
                }
            }
        }

        private void loadSettingsFromDefSettFileEx()
        {
            Trace.LogEnter(CLASS_NAME, "loadSettingsFromDefSettFileEx");
            if (m_dpm != null)
            {
                // A missing default file is not an error: nothing is loaded and the handler keeps
                // its settings.
                if (DirectoryHelper.CommonFastFileExists(DpmDefaultSettFile, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    this.m_dpm.ImportSettings(DpmDefaultSettFile, false);
                }
            }
        }

        private bool loadSettingsFromDefSettFileSafe()
        {
            Trace.LogEnter(CLASS_NAME, "loadSettingsFromDefSettFileSafe");
            try
            {
                // Used at startup. Exceptions are logged and reported as false instead of being
                // thrown.
                this.loadSettingsFromDefSettFileEx();
                return true;
            }
            catch (Exception e)
            {
                Trace.LogError("DPMController.loadSettingsFromDefSettFileSafe: " + e.Message);
            }
            return false;
        }

        private string getDeviceDependentSettFile(enDpmDeviceType dpmDeviceType)
        {
            Trace.LogEnter(CLASS_NAME, "getDeviceDependentSettFile");

            // Derives a short type suffix from the enum name. DPM4_8000 gives "_8000", so the file
            // is dpm_default_8000.ini. DTS_9850_52 gives "_9850", and DTS_9850_00 shares that
            // file. DPM5000 has no underscore and gives dpm_defaultDPM5000.ini.
            string deviceTypeString = dpmDeviceType.ToString();
            // The search starts at index 1. This step drops everything before the first underscore
            // after the first character, keeping that underscore.
            deviceTypeString = (deviceTypeString.IndexOf("_", 1) == -1) ? deviceTypeString : deviceTypeString.Substring(deviceTypeString.IndexOf("_", 1));
            // On the remaining text, a second underscore after index 0 ends the suffix. "_9850_52"
            // becomes "_9850", while "_8000" has none and stays as it is.
            deviceTypeString = (deviceTypeString.IndexOf("_", 1) == -1) ? deviceTypeString : deviceTypeString.Substring(0, deviceTypeString.IndexOf("_", 1));

            return DirectoryHelper.LOCAL_USER_PREF_FOLDER + Path.GetFileNameWithoutExtension("dpm_default.ini") + deviceTypeString + Path.GetExtension("dpm_default.ini");
        }

        /// <summary>
        /// Eventhandler is called from the SuccessIconDelayerTimer after the interval has expired
        /// </summary>
        private void onDPMSuccessIconDelayerTimer_Elapsed(Object sender, EventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, "onDPMSuccessIconDelayerTimer_Elapsed");
            // Win2000 path only: when the 30 s interval ends, the success symbol is shown, which
            // in turn starts the 5 s connected timer.
            showSuccessSymbol();
        }

        /// <summary>
        /// Stops the timer responsible for showing the successful transfer icon
        /// </summary>
        private void stopSuccessIconDelayerTimerSafe()
        {
            Trace.LogEnter(CLASS_NAME, "stopSuccessIconDelayerTimerSafe");
            if (m_timSuccessIconDPMDelayer != null)
            {
                // A null timer means the success delayer was never created on this OS, so there is
                // nothing to stop.
                m_timSuccessIconDPMDelayer.Stop();
            }
        }

        /// <summary>
        /// This timer should be used in order to avoid different symbols on the display
        /// </summary>
        private void startSuccessIconDelayerTimerSafe()
        {
            Trace.LogEnter(CLASS_NAME, "startSuccessIconDelayerTimerSafe");
            if (m_timSuccessIconDPMDelayer != null)
            {
                // Stop followed by Start restarts the full interval, so repeated requests delay
                // the symbol instead of firing early.
                m_timSuccessIconDPMDelayer.Stop();
                m_timSuccessIconDPMDelayer.Start();
            }
        }

        /// <summary>
        /// Event handler for a event that occurs after the interval som the timer m_timConnectedIconDPMDelayer has expired.
        /// The purpose of this method is to ensure that the success icon (or others) are shown 
        /// on the device for a measurable time. 
        /// </summary>
        private void onDPMConnectedIconDelayerTimer_Elapsed(Object sender, EventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, "onDPMConnectedIconDelayerTimer_Elapsed");
            // The timer is stopped first so that the Connected symbol is shown only once per
            // success.
            stopConnectedIconDelayerTimerSafe();
            showConnectedSymbol();
        }

        /// <summary>
        /// Stops the timer responsible for showing the connected icon
        /// </summary>
        private void stopConnectedIconDelayerTimerSafe()
        {
            Trace.LogEnter(CLASS_NAME, "stopConnectedIconDelayerTimerSafe");
            if (m_timConnectedIconDPMDelayer != null)
            {
                m_timConnectedIconDPMDelayer.Stop();
            }
        }

        /// <summary>
        /// This timer should be used in order to avoid different symbols on the display
        /// The purpose of this method is to ensure that the success icon (or others) are shown 
        /// on the device for a measurable time. 
        /// </summary>
        private void startConnectedIconDelayerTimerSafe()
        {
            Trace.LogEnter(CLASS_NAME, "startConnectedIconDelayerTimerSafe");
            if (m_timConnectedIconDPMDelayer != null)
            {
                // Restarting on each call means a second success within 5 s extends the time
                // before the Connected symbol comes back.
                m_timConnectedIconDPMDelayer.Stop();
                m_timConnectedIconDPMDelayer.Start();
            }
        }
        #endregion DPM Settings and Configuration

        internal void showSuccessSymbol()
        {
            Trace.LogEnter(CLASS_NAME, "showSuccessSymbol");
            // The Successful symbol is followed by the connected timer, so the display reverts to
            // Connected about 5 s later.
            m_dpm.DisplaySymbol(enSymbol.Successful);
            startConnectedIconDelayerTimerSafe();
        }

        internal void showConnectedSymbol()
        {
            Trace.LogEnter(CLASS_NAME, "showConnectedSymbol");
            try
            {
                // Display errors are swallowed here, so timer ticks and the static helper never
                // throw from this call.
                m_dpm.DisplaySymbol(enSymbol.Connected);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Display the transfer symbol on the DPM (used during transfers).
        /// </summary>
        internal void showTransferSymbol()
        {
            Trace.LogEnter(CLASS_NAME, "showTransferSymbol");
            // The pending delayed success symbol is cancelled first, so it cannot overwrite the
            // transfer symbol shown now.
            stopSuccessIconDelayerTimerSafe();
            m_dpm.DisplaySymbol(enSymbol.Transfer);
        }

        /// <summary>
        /// Display the failure symbol on the DPM (used if somthing failed during transfers, for example a problem with the RSA ID)
        /// </summary>
        internal void showFailureSymbol()
        {
            Trace.LogEnter(CLASS_NAME, "showFailureSymbol");
            stopSuccessIconDelayerTimerSafe();
            m_dpm.DisplaySymbol(enSymbol.Unsuccessful);
        } 

        /// <summary>
        /// Import a dpm setting file.
        /// </summary>
        internal void importDPMSettingsFromFile()
        {
            Trace.LogEnter(CLASS_NAME, "importDPMSettingsFromFile");
            if (IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string sFileSpec = "";

            // The dialog opens in the folder last used by import or export. That folder is kept in
            // a static field and starts empty.
            using (OpenFileDialog openFileDlg = FileDialogHelper.getOpenFileDialog(m_sConfigDirectory, WLStrings.FILE_FILTER_DPM_INI_FILES))
            {
                if (DialogResult.Cancel == openFileDlg.ShowDialog(FormManager.I.TopMostForm))
                {
                    return;
                }

                sFileSpec = openFileDlg.FileName;
                // Remembers the chosen folder for the next import or export dialog.
                m_sConfigDirectory = Path.GetDirectoryName(openFileDlg.FileName);
            }

            // Imports straight into the device-side settings and shows errors. The completion
            // message appears only on success.
            if (this.importDPMSettingsFromFile(sFileSpec, true, true))
            {
                FormManager.MsgBox(WLStrings.MESSAGE_UPLOAD_SETT_TO_DPM_IS_DONE, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Import DPM settings from a file.
        /// </summary>
        /// <param name="sFileSpec">full path of the file to import</param>
        /// <param name="bImportToDPM">import to DPM (true) or import to DP (false)</param>
        /// <param name="bShowError">show an internal error messages at the differnces steps of execution</param>
        private bool importDPMSettingsFromFile(string sFileSpec, bool bImportToDPM, bool bShowError)
        {
            Trace.LogEnter(CLASS_NAME, "importDPMSettingsFromFile", "{0}, {1}, {2}", sFileSpec, bImportToDPM, bShowError);
            // Null, empty or whitespace-only paths return false without a message. The path is
            // trimmed before use.
            if (sFileSpec == null)
            {
                return false;
            }

            sFileSpec = sFileSpec.Trim();

            if (sFileSpec == "")
            {
                return false;
            }

            if (bImportToDPM)
            {
                // Importing to the device needs exactly one connected DPM. isOnlyOneDPMConnected
                // shows the reason when that fails.
                if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_NO_CONNECTED_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
                {
                    return false;
                }
            }

            try
            {
                // bImportToDPM chooses the target: true for the device-side settings, false for
                // the handler's stored settings.
                m_dpm.ImportSettings(sFileSpec, bImportToDPM);
            }
            catch (ExDpmComException exDpmComException)
            {
                Trace.LogError(exDpmComException);
                if (bShowError)
                {
                    string errorMessageToshow = string.Format(DPMStrings.MESSAGE_ERROR_IMPORT_DPM_SETTINGS_FAILED, Path.GetFileName(sFileSpec));
                    // The invalid-character code gets its own text. Any other code is shown
                    // through the error-code format together with the file name.
                    if (exDpmComException.ErrorString == DPMCTRL_EXCEPTION_ERRORCODE_INVALID_CHARACTER)
                    {
                        FormManager.MsgBoxError(errorMessageToshow + "\n" + WLStrings.TEXT_DPM_ERROR_CODE_INVALID_CHARACTER);
                    }
                    else
                    {
                        FormManager.MsgBoxError(errorMessageToshow + "\n" + string.Format(WLStrings.TEXT_DPM_ERROR_CODE, exDpmComException.ErrorString));
                    }

                }
                return false;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                if (bShowError)
                {
                    FormManager.MsgBoxError(e.Message);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Export a dpm setting file.
        /// </summary>
        internal void exportDPMSettingsToFile()
        {
            Trace.LogEnter(CLASS_NAME, "exportDPMSettingsToFile");
            if (IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string sFileSpec = "";

            // Mirrors the import path: third-party check, save dialog in the remembered folder,
            // then export from the device with errors shown.
            using (SaveFileDialog openFileDlg = FileDialogHelper.getSaveFileDialog(m_sConfigDirectory, WLStrings.FILE_FILTER_DPM_INI_FILES))
            {
                if (DialogResult.Cancel == openFileDlg.ShowDialog(FormManager.I.TopMostForm))
                {

                    return;
                }

                sFileSpec = openFileDlg.FileName;
                m_sConfigDirectory = Path.GetDirectoryName(openFileDlg.FileName);
            }

            if (this.exportDPMSettingsToFile(sFileSpec, true, true))
            {
                FormManager.MsgBox(WLStrings.MESSAGE_DOWNLOAD_SETT_FROM_DPM_IS_DONE, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Export DPM settings to a file.
        /// </summary>
        /// <param name="sFileSpec">full path to the file</param>
        /// <param name="bExportFromDPM">export from DPM (true)or export frome DP</param>
        /// <param name="bShowError">show an internal error message on errors</param>
        private bool exportDPMSettingsToFile(string sFileSpec, bool bExportFromDPM, bool bShowError)
        {
            Trace.LogEnter(CLASS_NAME, "exportDPMSettingsToFile", "{0}, {1}, {2}", sFileSpec, bExportFromDPM, bShowError);
            if (sFileSpec == null)
            {
                return false;
            }

            sFileSpec = sFileSpec.Trim();

            if (sFileSpec == "")
            {
                return false;
            }

            if (bExportFromDPM)
            {
                if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_NO_CONNECTED_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
                {
                    return false;
                }
            }

            try
            {
                // The target is deleted first, so the export writes a fresh file instead of
                // merging into an old one.
                DirectoryHelper.deleteFileSafe(sFileSpec);
                m_dpm.ExportSettings(sFileSpec, bExportFromDPM);
            }
            catch (ExDpmComException exDpmComException)
            {
                Trace.LogError(exDpmComException);
                if (bShowError)
                {
                    string errorMessageToshow = string.Format(WLStrings.MESSAGE_ERROR_EXPORT_DPM_SETTINGS_FAILED, Path.GetFileName(sFileSpec));
                    if (exDpmComException.ErrorString == DPMCTRL_EXCEPTION_ERRORCODE_INVALID_CHARACTER)
                    {
                        FormManager.MsgBoxError(errorMessageToshow + "\n" + WLStrings.TEXT_DPM_ERROR_CODE_INVALID_CHARACTER);
                    }
                    else
                    {
                        FormManager.MsgBoxError(errorMessageToshow + "\n" + string.Format(WLStrings.TEXT_DPM_ERROR_CODE, exDpmComException.ErrorString));
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                if (bShowError)
                {
                    FormManager.MsgBoxError(e.Message);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// display the settings dialog according to the state of bShowWizard.
        /// if set to true the wizard is shown otherwise the dialog
        /// </summary>
        /// <param name="bShowWizard"></param>
        internal DialogResult showSettingsDialog(bool bShowWizard)
        {
            Trace.LogEnter(CLASS_NAME,"showSettingsDialog","{0}",bShowWizard);
            return showSettingsDialog(bShowWizard, DPMAdvancedSettingsPage.General);
        }

        /// <summary>
        /// display the settings dialog according to the state of bShowWizard.
        /// if set to true the wizard is shown otherwise the dialog
        /// </summary>
        /// <param name="bShowWizard"></param>
        internal DialogResult showSettingsDialog(bool bShowWizard, DPMAdvancedSettingsPage advsettPage)
        {
            Trace.LogEnter(CLASS_NAME, "showSettingsDialog", "{0}", bShowWizard);

            // In DPM-protected mode, as given on the command line, the dialog's settings are
            // read-only.
            m_dpm.SettingsReadOnly = WorklistMainClass.CommandLineInfo.DPMProtected;

            // Starts from the device type stored in the user settings. It is replaced by the
            // connected type, or by the user's choice when offline.
            enDpmDeviceType dpmDeviceType = UserSettController.QuickAccess.DPM_DeviceType;
            string sSettFile = "";

            if (m_dpm.IsReady)
            {
                // More than one DPM, or no SpeechMike2ConfigHelper at all, cancels the dialog
                // before any settings are read.
                if (SpeechMike2ConfigHelper.I == null || SpeechMike2ConfigHelper.I.NumberOfDPMs > 1)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES, WLStrings.FORM_TITLE_ERROR_TOO_MUCH_DEVICES, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return DialogResult.Cancel;
                }

                dpmDeviceType = m_dpm.DpmDeviceType;

                if (IsThirdPartyDeviceConnected)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return DialogResult.Cancel;
                }

                {
                    // Connected path: any old temp file is deleted, settings are pulled silently
                    // from the device, and they are written to the temp file that later serves as
                    // sSettFile.
                    sSettFile = m_dpm.getTempSettFile();
                    //delete old temp file if exists
                    if (DirectoryHelper.CommonFastFileExists(sSettFile, Common.Enums.FileExistsCheckMethod.FileExists))
                    {
                        DirectoryHelper.deleteFileSafe(sSettFile);
                    }
                    this.transferSettingsFromDPM(false, false);
                    this.exportDPMSettingsToFile(sSettFile, false, true);
                }
            }
            else
            {
                // Offline, the wizard needs a device and is cancelled. The plain dialog lets the
                // user pick a device type to edit instead.
                if (bShowWizard)
                {
                    FormManager.MsgBox(WLStrings.ERROR_DPM_IS_NOT_CONNECTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return DialogResult.Cancel;
                }
                else
                {
                    using (FrmList f = new FrmList())
                    {
                        // The list shows a copy of all supported types, with the stored type
                        // preselected when it is in the list.
                        f.DataSource = DPMDeviceTypeEnumItems.AllSupportedAsEnumValues.Clone();
                        f.Text = WLStrings.FORM_TITLE_CHOOSE_DEVICE_TYPE;
                        f.Description = WLStrings.MESSAGE_CHOOSE_DEVICE_TYPE;
                        
                        foreach (EnumValue itemValue in f.Items)
                        {
                            if (itemValue.Value.Id == (int)dpmDeviceType)
                            {
                                f.SelectedItem = itemValue;
                                break;
                            }
                        }

                        if (DialogResult.OK == f.ShowDialog(FormManager.I.TopMostForm))
                        {
                            // The chosen type is saved as the new default and its per-type file
                            // becomes the settings source. Cancelling the list cancels the dialog.
                            dpmDeviceType = (enDpmDeviceType)((EnumValue)f.SelectedValue).Value.Id;
                            UserSettController.QuickAccess.DPM_DeviceType = dpmDeviceType;
                            sSettFile = getDeviceDependentSettFile(dpmDeviceType);
                        }
                        else
                        {
                            return DialogResult.Cancel;
                        }
                    }
                }
            }
            // Only when the type to edit differs from the handler's current type are settings
            // loaded: from the per-type file if it exists, otherwise from built-in defaults. When
            // connected the types match, so this block is skipped.
            if (dpmDeviceType != m_dpm.DpmDeviceType)
            {
                if (DirectoryHelper.CommonFastFileExists(sSettFile, Common.Enums.FileExistsCheckMethod.FileExists))
                {
                    importDPMSettingsFromFile(sSettFile, false, true);
                }
                else
                {
                    // The default keyword list starts with the Author and Worktype display names.
                    // The worktype enum identifiers are passed separately as value choices.
                    StringCollection additionalKeywords = new StringCollection();
                    IDictationPropertyInformation propAuthors = DictContWrapper.getDictationPropertyInfoObject("Author");
                    additionalKeywords.Add(propAuthors.DisplayName);

                    IDictationPropertyInformation propWorktype = DictContWrapper.getDictationPropertyInfoObject("Worktype");
                    additionalKeywords.Add(propWorktype.DisplayName);

                    StringCollection worktypeValues = new StringCollection();
                    if (propWorktype != null && propWorktype.EnumValues != null)
                    {
                        foreach (IEnumDescription desc in propWorktype.EnumValues)
                        {
                            worktypeValues.Add(desc.Identifier);
                        }
                    }
                    
                    // only for DPM4 at the moment
                    if (enDpmDeviceTypeExtensions.IsDpm4(dpmDeviceType))
                    {
                        // Author PIN code list is empty for first initialization
                        string authorPinListFileName = DirectoryHelper.getTemporaryFileNameWithPath();
                        // An empty temporary file is imported into the handler's stored settings,
                        // giving the DPM4 author PIN list an empty start. The file is deleted in
                        // finally even if the import fails.
                        try
                        {
                            // create an empty file
                            using (var emptyFile = File.CreateText(authorPinListFileName))
                            {
                                // nothing
                            }
                            this.importDPMSettingsFromFile(authorPinListFileName, false, true);
                        }
                        finally
                        {
                            DirectoryHelper.deleteFileSafe(authorPinListFileName);
                        }
                    
                        // DPM4 gets Comments as the third keyword plus two empty ones, so five
                        // keywords in all: Author, Worktype, Comments, "", "".
                        additionalKeywords.Add(DictContWrapper.getDictationPropertyInfoObject("Comments").DisplayName);
                        additionalKeywords.Add("");
                        additionalKeywords.Add("");
                        m_dpm.ApplyDefaultSettingsForDpm4(dpmDeviceType, additionalKeywords, Rules_ActiveAuthorProfileName, worktypeValues);
                    }
                    else
                    {
                        // additional keyword 3, 4 and 5
                        additionalKeywords.Add("");
                        // Other devices get three empty keywords after Author and Worktype, again
                        // five in all.
                        additionalKeywords.Add("");
                        additionalKeywords.Add("");

                        m_dpm.ApplyDefaultSettings(dpmDeviceType, additionalKeywords, Rules_ActiveAuthorProfileName, worktypeValues);
                    }
                }
            }

            // Author profiles are read before the dialog; only the non-wizard settings dialog
            // receives them.
            ProfileCollection authorProfileCollection = UserSettController.I.getAllAuthorProfiles();

            // These callbacks are attached only while the dialog or wizard is open and removed
            // right after it closes. Adding another one means adding a matching removal below.
            m_dpm.ConfigurePINCodeButtonClicked += changePINCode;
            m_dpm.ConfigurePUKCodeButtonClicked += changePUKCode;
            m_dpm.AcceptEncryptionSettingButtonClicked += changeEncryption;
            m_dpm.TransferKeywordsButtonClicked += transferKeywords;
            m_dpm.DiscardEncryptionChanges += discardEncryptionChanges;
            m_dpm.DiscardTransferSettingsToDifferentDeviceType += discardTransferSettingsToDifferentDeviceType;
            m_dpm.ErrorDuringTransferSettings += errorDuringTransferSettings;

            DialogResult result = DialogResult.None;
            if (bShowWizard)
            {

                DpmSpeechLiveServiceSettings speechLiveServiceSettings = new DpmSpeechLiveServiceSettings
                {
                    IsServiceEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled,
                    IsTSEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceTSEnabled,
                    IsMultiSpeakerTSEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceMultiSpeakerTSEnabled,
                    IsSREnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceSREnabled,
                    AllowedSRLanguageCodes = UserSettController.QuickAccess.Ent_SpeechLiveServiceAllowedSRLanguageCodes,
                };
                // The wizard also gets the SpeechLive service switches and language codes from the
                // user settings, plus the full active profile name.
                result = m_dpm.ShowWizardDialog(new DpmSettingsDialogArgs(FormManager.I.TopMostForm, dpmDeviceType,
                    UserSettController.QuickAccess.Dict_ModeDSSPro, getKeywordMappings(), 
                    UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, 
                    speechLiveServiceSettings));
            }
            else
            {
                // The plain dialog opens on the requested advanced page and gets the author
                // profile collection instead of the SpeechLive settings.
                result = m_dpm.ShowSettingsDialog(new DpmSettingsDialogArgs(FormManager.I.TopMostForm, dpmDeviceType,
                    UserSettController.QuickAccess.Dict_ModeDSSPro, authorProfileCollection, advsettPage, getKeywordMappings())
                    {                        
                    });
            }

            try
            {
                // Each removal has its own try, so one failing removal cannot keep later callbacks
                // attached to the handler.
                m_dpm.ConfigurePINCodeButtonClicked -= changePINCode;
            }
            catch
            {
            }
            try
            {
                m_dpm.ConfigurePUKCodeButtonClicked -= changePUKCode;
            }
            catch
            {
            }
            try
            {
                m_dpm.AcceptEncryptionSettingButtonClicked -= changeEncryption;
            }
            catch
            {
            }
            try
            {
                m_dpm.TransferKeywordsButtonClicked -= transferKeywords;
            }
            catch
            {
            }
            try
            {
                m_dpm.DiscardEncryptionChanges -= discardEncryptionChanges;
            }
            catch
            {
            }
            try
            {
                m_dpm.DiscardTransferSettingsToDifferentDeviceType -= discardTransferSettingsToDifferentDeviceType;
            }
            catch
            {
            }
            try
            {
                m_dpm.ErrorDuringTransferSettings -= errorDuringTransferSettings;
            }
            catch
            {
            }


            // Cancel leaves all files untouched. Any other result saves the edited settings.
            if (result != DialogResult.Cancel)
            {
                // DPM4 settings are only saved to sSettFile and the default file; no upload to the
                // device is attempted from here.
                if (enDpmDeviceTypeExtensions.IsDpm4(dpmDeviceType))
                {
                    this.exportDPMSettingsToFile(sSettFile, false, false);
                    saveSettingsToDefSettFileSafe();
                }
                else
                {
                    // Always export settings if settings had been loaded from temporary file
                    if (sSettFile == m_dpm.getTempSettFile() && !IsConnected)
                    {
                        // When the temp file was the source but the device is gone now, the edits
                        // are also kept in the per-type file so they are not lost with the temp
                        // file.
                        this.exportDPMSettingsToFile(getDeviceDependentSettFile(dpmDeviceType), false, false);
                    }

                    this.exportDPMSettingsToFile(sSettFile, false, false);
                    saveSettingsToDefSettFileSafe();

                    // Uploading to the device needs a connection and shows its own messages. A
                    // failed upload turns the result into Cancel for the caller.
                    if (!transferSettingsToDPM(sSettFile))
                    {
                        result = DialogResult.Cancel;
                    }
                }
            }

            //cleanup all temp files
            string tempFileName = m_dpm.getTempSettFile();
            // Whichever branch ran, the temp settings file is deleted before returning.
            if (DirectoryHelper.CommonFastFileExists(tempFileName, Common.Enums.FileExistsCheckMethod.FileExists))
            {
                DirectoryHelper.deleteFileSafe(tempFileName);
            }
            return result;
        }

        /// <summary>
        /// checks that exactly one DPM is connected, shows the given error messages otherwise
        /// </summary>
        internal bool isOnlyOneDPMConnected(string errorNoConnected, string errorTooManyConnected)
        {
            Trace.LogEnter(CLASS_NAME, "isOnlyOneDPMConnected", "{0}, {1}", errorNoConnected, errorTooManyConnected);
            //check DPM is connected
            if (!IsConnected || SpeechMike2ConfigHelper.I == null)
            {
                // Passing null for a message suppresses that message box; the result is still
                // false.
                if (errorNoConnected != null)
                {
                    FormManager.MsgBox(errorNoConnected, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            //if more than one DPM are connected, show a warning
            if (SpeechMike2ConfigHelper.I.NumberOfDPMs > 1)
            {
                // Two or more DPMs count as a failure, because settings and PIN operations need a
                // single target device.
                if (errorTooManyConnected != null)
                {
                    FormManager.MsgBox(errorTooManyConnected, WLStrings.FORM_TITLE_ERROR_TOO_MUCH_DEVICES, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// the execute handler for changing the DPM pin code
        /// </summary>
        internal void changePINCode(object sender, EventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, "changePINCode");
            // A PIN can be changed only with exactly one DPM attached and the device's security
            // feature available.
            if (isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_CONFIGURE_PIN_PUK, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                //a note: do not use the pinchange attibut of the frmcodedlg, because if the put code was scanned 
                //from the dpm, the the dpm cannot serve the put code to the frmcodedlg -. check this condition.
                //Therefore we have not to test for old code from file.
                if (!m_dpm.Security)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_PIN_PUK_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // When no attempts are left, only an error is shown; the format argument 10 is
                // inserted into that text.
                if (m_dpm.PINChangeAttemptNumber <= 0)
                {
                    FormManager.MsgBox(String.Format(UICommon.Resources.UICommonStrings.ERROR_PIN_CODE_CANNOT_BE_CHANGED_WRONG_PUK_NO_MORE_ATTEMPT, 10), WLStrings.FORM_TITLE_ERROR_TOO_MUCH_DEVICES, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    using (FrmCodeDlg f = new FrmCodeDlg())
                    {
                        f.Text = DPMStrings.ChangePinTitle;
                        f.SetPINCode = true;
                        f.HasPUKCode = m_dpm.HasPUK;
                        f.PINChangeAttemptNumber = m_dpm.PINChangeAttemptNumber;
                        f.OKButtonClick += new System.ComponentModel.CancelEventHandler(ValdeZa.SpeechExec.UICommon.UIHelper.PINPUKCodeHelper.commonOnEncryCodeOKButtonClick);
                        // The dialog sets the PIN through the handler's setPIN, so the device is
                        // updated while the dialog is open rather than after it closes.
                        f.SetPINEvent += new SetPINEventHandler(m_dpm.setPIN);
                        if (DialogResult.Cancel != f.ShowDialog(FormManager.I.TopMostForm))
                        {
                            m_dpm.PINChangeAttemptNumber = 10;
                        }
                        // After the dialog, the handler's attempt count is taken from the dialog,
                        // whether or not it was cancelled.
                        m_dpm.PINChangeAttemptNumber = f.PINChangeAttemptNumber;
                    }
                }
            }
        }

        /// <summary>
        /// the execute handler for changing the DPM Puk code
        /// </summary>
        internal void changePUKCode(object sender, EventArgs e)
        {
            Trace.LogEnter(CLASS_NAME, "changePUKCode");
            if (isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_CONFIGURE_PIN_PUK, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                if (!m_dpm.Security)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_PIN_PUK_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A PUK can be set only while none exists. Once one is defined this path always
                // refuses.
                if (m_dpm.HasPUK)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_PUK_CANNOT_BE_CHANGED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                using (FrmCodeDlg f = new FrmCodeDlg())
                {
                    f.Text = DPMStrings.ChangePukTitle;
                    f.SetPINCode = false;
                    f.OKButtonClick += new System.ComponentModel.CancelEventHandler(ValdeZa.SpeechExec.UICommon.UIHelper.PINPUKCodeHelper.commonOnEncryCodeOKButtonClick);
                    if (DialogResult.Cancel != f.ShowDialog(FormManager.I.TopMostForm))
                    {
                        try
                        {
                            // Any failure from setPUK is reported with the same cannot-be-changed
                            // message.
                            m_dpm.setPUK(f.NewCode1Plain);
                        }
                        catch
                        {
                            FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_PUK_CANNOT_BE_CHANGED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// the execute handler for changing the encryption settings in DPM
        /// </summary>
        internal bool changeEncryption(ValdeZa.SpeechExec.DPM.enEncryptionType encType, string authorProfileName)
        {
            Trace.LogEnter(CLASS_NAME, "changeEncryption", "{0}", authorProfileName);
            // Returning false tells the dialog the encryption change was not accepted.
            if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_SET_ENCRYPTION_KEY, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                return false;
            }

            //show password dialog first
            string pw = "";
            // Asks for the old encryption key. The confirm field is not editable, so only one
            // entry is taken.
            using (FrmPwdDlg f = new FrmPwdDlg())
            {
                f.ConfirmPasswordEditable = false;
                f.Text = WLStrings.FORM_TITLE_CHANGE_ENCRYPTION_KEY;
                f.NewPassword1Label = WLStrings.LABEL_ENTER_OLD_ENCRYPTION_KEY;
                f.DescriptionText = WLStrings.TEXT_AUTHOR_PROFILE_PASSWORD_EXPLANATION;
                f.AuthorProfileExplanationLabel = WLStrings.LABEL_WARNING_EMPTY_OLD_ENCRYPTION_KEY;
                if (DialogResult.Cancel == f.ShowDialog(FormManager.I.TopMostForm))
                {
                    return false;
                }
                pw = f.NewPassword1Plain;
            }

            // Checked again after the modal dialog, since devices may have been attached or
            // removed while it was open.
            if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_SET_ENCRYPTION_KEY, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                return false;
            }

            try
            {
                switch (encType)
                {
                    // NoEncryption passes an empty new key together with the old key the user
                    // entered.
                    case enEncryptionType.NoEncryption: m_dpm.setEncryptionKey(pw, ""); break;
                    case enEncryptionType.MasterPasswordForEncryption:
                        {
                            // The master password must be non-empty. It is decrypted before use as
                            // the new key; an empty one fails with a message and false.
                            string masterPassword = UserSettController.I.GetCurrentMasterPassword();
                            if (String.IsNullOrEmpty(masterPassword))
                            {
                                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_ENCRYPTION_KEY_CANNOT_BE_SET_EMPTY_MASTER_PASSWORD, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            m_dpm.setEncryptionKey(pw, FrmPwdDlg.EncryptionObject.DecryptString(masterPassword));
                            break;
                        }
                    // Uses the selected author profile's password, decrypted, as the new key.
                    case enEncryptionType.AuthorProfileForEncryption: m_dpm.setEncryptionKey(pw, FrmPwdDlg.EncryptionObject.DecryptString(UserSettController.I.GetAuthorProfilePassword(authorProfileName))); break;
                }
            }
            catch (ArgumentException)
            {
                // ArgumentException is shown as differing keys and returns false.
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_ENCRYPTION_KEYS_ARE_DIFFERENT, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception shows its message, yet the method still returns true.
                FormManager.MsgBoxError(ex.Message);
            }

            return true;
        }


        /// <summary>
        /// a handler for a event that occurs after keywords has been transfered on the device
        /// </summary>
        internal void transferKeywords(bool success)
        {
            Trace.LogEnter(CLASS_NAME, "transferKeywords", "{0}", success);
            // Only reports the outcome of a keyword transfer that the dialog ran itself.
            if (success)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_UPLOAD_SETT_TO_DPM_IS_DONE, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_UPLOADING_SETT_TO_DPM, WLStrings.MESSAGE_TITLE_UPLOAD_SETT_TO_DPM, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// a handler for a event for asking the user before the dialog is closed, if the encryption settings change should be discarded
        /// </summary>
        internal bool discardEncryptionChanges()
        {
            Trace.LogEnter(CLASS_NAME, "discardEncryptionChanges");
            // Returns true when the user answers No to the warning that encryption changes will be
            // lost.
            if (DialogResult.No == FormManager.MsgBox(UICommon.Resources.UICommonStrings.MESSAGE_ENCR_CHANGES_WILL_BE_LOST, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// a handler for a event for informing the user, that the settings can not be transfered because 
        /// the device type changed
        /// </summary>
        internal bool discardTransferSettingsToDifferentDeviceType(enDpmDeviceType devType)
        {
            Trace.LogEnter(CLASS_NAME, "discardTransferSettingsToDifferentDeviceType");
            // Always shows the mismatch message and returns true.
            FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DIFFERENT_DEVICE_TYPES_WHEN_TRANSFERRING, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        /// <summary>
        /// a handler for a event that is raised when a error occurred during transfer settings
        /// </summary>
        internal void errorDuringTransferSettings(string errorType)
        {
            Trace.LogEnter(CLASS_NAME, "errorDuringTransferSettings", "{0}", errorType);
            string errorMessageToShow = WLStrings.MESSAGE_ERROR_WHEN_UPLOADING_SETT_TO_DPM;
            // Same split as the import and export helpers: the invalid-character code gets its own
            // text, while other codes are shown through the generic error-code format.
            if (errorType == DPMCTRL_EXCEPTION_ERRORCODE_INVALID_CHARACTER)
            {
                FormManager.MsgBoxError(errorMessageToShow +"\n" + WLStrings.TEXT_DPM_ERROR_CODE_INVALID_CHARACTER);
            }
            else
            {
                FormManager.MsgBoxError(errorMessageToShow + "\n" + string.Format(WLStrings.TEXT_DPM_ERROR_CODE, errorType));
            }
        }

        /// <summary>
        /// Gets the extra keyword mapping for display
        /// </summary>
        internal string[] getKeywordMappings()
        {
            Trace.LogEnter(CLASS_NAME, "getKeywordMappings");
            try
            {
                List<string> keywords = new List<string>();
                IDictationPropertyConfiguration config = null;
                // Reads the property configuration and all DPM2 mappings, then keeps those mapped
                // to the five DPM keyword content slots, in the order the mappings arrive.
                DictContWrapper.DictPropController.GetDictationPropertyConfiguration(ref config);
                IDPM2MappingInfo[] infos = null;
                config.GetCompleteDPM2MappingInfo(ref infos);
                foreach (IDPM2MappingInfo info in infos)
                {
                    // Only mappings to DPMKeywordContent1 to DPMKeywordContent5 count; every other
                    // mapped property is skipped.
                    if (info.sMappedDPM2Property == "DPMKeywordContent1" ||
                        info.sMappedDPM2Property == "DPMKeywordContent2" ||
                        info.sMappedDPM2Property == "DPMKeywordContent3" ||
                        info.sMappedDPM2Property == "DPMKeywordContent4" ||
                        info.sMappedDPM2Property == "DPMKeywordContent5")
                    {
                        IDictationPropertyInformation propInfo = null;
                        config.GetDictationPropertyInformation(info.sNonDPM2Property, ref propInfo);
                        if (propInfo != null)
                        {
                            keywords.Add(propInfo.DisplayName);
                        }
                        else
                        {
                            // Without property information, the raw non-DPM2 property name is
                            // used, so each matching mapping still adds one entry.
                            keywords.Add(info.sNonDPM2Property);
                        }
                    }
                }
                return keywords.ToArray();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // On any error the array is null, not empty, and the dialog receives null as its
                // keyword mappings.
                return null;
            }
        }


        /// <summary>
        /// Reset all Settings of DPM, but deletes no first time information, they can be unset with the hardware button also... 
        /// </summary>
        internal void ResetDevice()
        {
            Trace.LogEnter(CLASS_NAME, "ResetDevice");
            // Exactly one DPM must be connected, and third-party devices are refused before the
            // user is asked.
            if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_RESET_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                return;
            }
            if (IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (FrmConfirmationMessageBox f = new FrmConfirmationMessageBox())
            {
                f.Text = UICommon.Resources.UICommonStrings.FORM_TITLE_RESET_DEVICE;
                f.WarningMessage = string.Format(UICommon.Resources.UICommonStrings.MESSAGE_RESET_DEVICE_WARNING, UIDeviceTypeString);
                f.ConfirmationMessage = UICommon.Resources.UICommonStrings.MESSAGE_RESET_DEVICE_CONFIRMATION;
                f.Icon = AppSpecificResources.AppIcon;
                // Anything other than OK in the confirmation box leaves the device untouched.
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Checked again because the device may have been removed while the confirmation was
            // open.
            if (!isOnlyOneDPMConnected(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_RESET_DEVICE, WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                return;
            }

            try
            {

                // A false result is shown as the reset-not-possible message that says a PUK is
                // already defined.
                if (m_dpm.ResetDevice())
                {
                    FormManager.MsgBox(UICommon.Resources.UICommonStrings.MESSAGE_RESET_DEVICE_SUCCESSFUL, UICommon.Resources.UICommonStrings.FORM_TITLE_RESET_DEVICE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_INFO_RESET_NOT_POSSIBLE_PUK_ALREADY_DEFINED, UICommon.Resources.UICommonStrings.FORM_TITLE_RESET_DEVICE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (DeviceNotFoundException)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_RESET_DEVICE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ExDpmComException ex)
            {
                Trace.LogError(ex);
                FormManager.MsgBoxError(ex.Message);
            }
            catch (SpeechExecLocalizedException ex)
            {
                Trace.LogError(ex);
                FormManager.MsgBoxError(ex.LocalizedMessage);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                FormManager.MsgBoxError(ex.Message);
            }
        }
        #endregion public methods

        #region IDpmAccessor

        /// <summary>
        /// Event will be rised if DPM was connected or disconnected
        /// </summary>
        public event Common.EventHandling.DpmConnectionStatusChangedEventHandler DpmConnectionStatusChanged;

        /// <summary>
        /// Returns true if a DPM is recognized and connected by the system.
        /// </summary>
        bool IDpmAccessor.IsConnected
        {
            get
            {
                // Same value as the internal IsConnected: the handler's IsReady.
                return m_dpm.IsReady;
            }
        }

        /// <summary>
        /// Gets the DPM device type as UI ready enum value string
        /// </summary>
        public string DeviceTypeString
        {
            get
            {
                return UIDeviceTypeString;
            }
        }

        /// <summary>
        /// Returns true if a DPM is recognized and connected by the system has capability Quality Preservation
        /// </summary>
        public bool IsQPCapable
        {
            get
            {
                // QP capability is derived from the device type: true for DPM3 and DPM4 types
                // only.
                return Dpm3Helper.IsDpm3Device(m_dpm.DpmDeviceType) || Dpm3Helper.IsDpm4Device(m_dpm.DpmDeviceType);
            }
        }

        /// <summary>
        /// Change recording format from ATTPC to QP on connected device
        /// </summary>
        public void SetRecordingFormatToQP()
        {
            Trace.LogEnter(CLASS_NAME, "SetRecordingFormatToQP");
            // Delegates straight to the handler, with no connection check here.
            m_dpm.SetRecordingFormatToQP();
        }

        public DictationFileInfo.DPMFILESDataTable GetSuitableDictationsForDragonTraining()
        {
            Trace.LogEnter(CLASS_NAME, "GetSuitableDictationsForDragonTraining");
            DictationFileInfo.DPMFILESDataTable data = new DictationFileInfo.DPMFILESDataTable();
            // Returns an empty table, not null, when no device is ready or its drive folder does
            // not exist.
            if (!IsConnected || !ObjectFactory.GetInstance<IOOperation>().DirectoryExists(m_dpm.DriveLetter))
            {
                return data;
            }
            IDictationProperty[] dictationProperties = new IDictationProperty[] { };
            DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(m_dpm.DriveLetter, ref dictationProperties);
            foreach (IDictationProperty dictionationProperty in dictationProperties)
            {
                TimeSpan dictationLength = GetDictationLength(dictionationProperty);
                // Only .ds2 and .dss files qualify; the extension is compared case-insensitively,
                // so ".DS2" matches.
                if (String.Compare(Path.GetExtension(dictionationProperty.DictationFileName), ".ds2", true) == 0 || String.Compare(Path.GetExtension(dictionationProperty.DictationFileName), ".dss", true) == 0)
                {
                    // At least 4 minutes: 240,000 ms gives exactly 4.0 and is included, while
                    // 180,000 ms gives 3.0 and is skipped.
                    if (dictationLength.TotalMinutes >= 4.0)
                    {
                        DictationFileInfo.DPMFILESRow dpmFileRow = data.NewDPMFILESRow();
                        dpmFileRow.DPMDL_CREATIONDATETIME = dictionationProperty.CreationDateTime;
                        dpmFileRow.DPMDL_DICTLENGTH = dictationLength;
                        dpmFileRow.DPMDL_FILENAME = Path.GetFileName(dictionationProperty.DictationFileName);
                        dpmFileRow.DPMDL_FILESPEC = dictionationProperty.DictationFileName;
                        dpmFileRow.DPMDL_ISENCRYPTED = dictionationProperty.Encrypted;
                        data.AddDPMFILESRow(dpmFileRow);
                    }
                }
            }
            return data;
        }

        private TimeSpan GetDictationLength(IDictationProperty dictationProperty)
        {
            Trace.LogEnter(CLASS_NAME, "GetDictationLength");
            try
            {
                // The millisecond length is turned into a TimeSpan rounded to seconds. A failure
                // returns zero, which the 4-minute filter then excludes.
                return DateHelper.intMillisecToTimeSpanSecondRounded(dictationProperty.DictationLength);
            }
            catch
            {
                return new TimeSpan(0);
            }
        }

        /// <summary>
        /// Returns true if a DPM is Format QP
        /// </summary>
        public bool IsRecordingFormatQP
        {
            get
            {
                return m_dpm.IsRecordingFormatQP;
            }
        }

        public void DownloadDictationFromDPM(string sourcePath, string destinationPath)
        {
            Trace.LogEnter(CLASS_NAME, "DownloadDictationFromDPM", "{0}, {1}", sourcePath, destinationPath);
            // Copies through the IOOperation instance from ObjectFactory; the source file on the
            // device is left in place.
            IOOperation operation = ObjectFactory.GetInstance<IOOperation>();
            operation.CopyFile(sourcePath, destinationPath);
        }
        #endregion

    }
}
