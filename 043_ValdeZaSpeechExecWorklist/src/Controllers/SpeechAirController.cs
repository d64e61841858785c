using System;
using ValdeZa.SpeechExec.Worklist.DPMAutoDownload;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Core.Attributes;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpExec.Common.Environment;
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Central instance controlling SpeechAir features in Worklist.
    /// </summary>
    public class SpeechAirController
    {
        private static SpeechAirController _I;

        private readonly SpeechAirHandler _speechAirHandler;
        /// <summary>
        /// Guards every read and write of _speechAirDownloadRunning.
        /// </summary>
        private readonly object _lockObj = new object();

        private bool _speechAirDownloadRunning;

        internal SpeechAirController()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(SpeechAirController));
            _speechAirHandler = new SpeechAirHandler();
        }

        internal static void Initialize()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(Initialize));
            _I = new SpeechAirController();
        }

        internal static void Deinitialize()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(Deinitialize));
            _I?.DeinitializeInstance();
            _I = null;
        }

        internal void RegisterEventHandlers()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(RegisterEventHandlers));

            // The handler registers its own hooks first; then this class subscribes to both device
            // events.
            _speechAirHandler.RegisterEventHandlers();
            _speechAirHandler.DeviceConnected += OnDeviceConnected;
            _speechAirHandler.DeviceDisconnected += OnDeviceDisconnected;
        }

        internal void ShowWizard()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(ShowWizard));

            // Check connection
            if (!IsConnected)
            {
                MessageBox.Show(WLStrings.MESSAGE_ERROR_SPEECHAIR_NOT_FOUND, WLStrings.TITLE_SPEECHAIR_NOT_CONNECTED, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!_speechAirHandler.IsConfigurationAccessible)
            {
                MessageBox.Show(WLStrings.MESSAGE_ERROR_SPEECHAIR_CONFIGURATION_NOT_ACCESSIBLE, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Uses the active author profile name, unless the role is transcriptionist and a
            // Dragon user name is set. In that case the Dragon user name is passed instead.
            string activeAuthorProfileName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;

            if (ApplicationInfo.I.Role == Role.Transcriptionist &&
                !string.IsNullOrEmpty(UserSettController.QuickAccess.SR_DragonUserName))
            {
                activeAuthorProfileName = UserSettController.QuickAccess.SR_DragonUserName;
            }

            // The SpeechLive settings are copied from the user settings at the moment the wizard
            // is opened.
            var speechLiveServiceSettings = new DpmSpeechLiveServiceSettings
            {
                IsServiceEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceEnabled,
                IsTSEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceTSEnabled,
                IsMultiSpeakerTSEnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceMultiSpeakerTSEnabled,
                IsSREnabled = UserSettController.QuickAccess.Ent_IsSpeechLiveServiceSREnabled,
                AllowedSRLanguageCodes = UserSettController.QuickAccess.Ent_SpeechLiveServiceAllowedSRLanguageCodes
            };

            // Start wizard
            _speechAirHandler.ShowWizard(DeviceType, activeAuthorProfileName, FormManager.I.TopMostForm, speechLiveServiceSettings);
        }

        internal void ForceDeviceConnectedEvent()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(ForceDeviceConnectedEvent));
            _speechAirHandler?.ForceDeviceConnectedEvent();
        }

        public void UpdateSpeechAirNodeFolder()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(UpdateSpeechAirNodeFolder));

            // Points the DPM node at the device's dictation path, refreshes it, and then
            // re-evaluates whether a DPM download can start.
            DPMNode.I.FolderPath = _speechAirHandler.ZentevikDictationRecorderDictationPath;
            DPMNode.I.refreshInfoWithReselect();
            DPMController.I.updateStartDPMDownloadFunctionality();
        }

        private void DeinitializeInstance()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(DeinitializeInstance));

            _speechAirHandler.Deinitialize();
        }

        private void OnDeviceConnected(SpeechAirDeviceInfo deviceInfo)
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(OnDeviceConnected));

            // When called off the main form's thread, it queues itself there with the same device
            // info and returns, so the body below runs only on that thread.
            if (WorklistMainClass.I.MainForm.InvokeRequired)
            {
                WorklistMainClass.I.MainForm.BeginInvoke(new Action<SpeechAirDeviceInfo>(OnDeviceConnected), deviceInfo);
                return;
            }

            // OnDeviceDisconnected does not reset this flag.
            IsLastConnected = true;
            UpdateSpeechAirNodeFolder();

            WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(
                SpExec.Functionality.Main.MainFunctionality.SpeechAir, true);

            // The automatic download runs synchronously on the UI thread inside this handler.
            if (UserSettController.QuickAccess.SpeechAir_AutoDownloadEnabled)
            {
                StartSpeechAirDownloadIfNotRunning();
            }
        }

        private void OnDeviceDisconnected()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(OnDeviceDisconnected));

            if (WorklistMainClass.I.MainForm.InvokeRequired)
            {
                WorklistMainClass.I.MainForm.BeginInvoke(new Action(OnDeviceDisconnected));
                return;
            }

            WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(
                SpExec.Functionality.Main.MainFunctionality.SpeechAir, false);

            // Update node state
            var isNodeSelected = DPMNode.I.Selected;
            DPMNode.I.Selected = false;

            DPMNode.I.FolderPath = string.Empty;
            DPMNode.I.refreshInfoWithReselect();

            DPMNode.I.Selected = isNodeSelected;
            DPMController.I.updateStartDPMDownloadFunctionality();
        }

        private void StartSpeechAirDownloadIfNotRunning()
        {
            Trace.LogEnter(nameof(SpeechAirController), nameof(StartSpeechAirDownloadIfNotRunning));

            // Does nothing while a SpeechAir download or a general DPM download is already
            // running.
            if (!SpeechAirDownloadRunning && !DPMController.I.DPMDownloadRunning)
            {
                try
                {
                    SpeechAirDownloadRunning = true;

                    DPMAutoDownloadHelper.I.performDPMAutoDownload(enDPMDownloadType.FromSpeechAir);
                }
                finally
                {
                    // The flag is cleared in finally, so a download that throws still lets later
                    // downloads start.
                    SpeechAirDownloadRunning = false;
                }
            }
        }

        internal static SpeechAirController I => _I;

        internal bool SpeechAirDownloadRunning
        {
            get
            {
                lock (_lockObj)
                {
                    return _speechAirDownloadRunning;
                }
            }
            set
            {
                lock (_lockObj)
                {
                    _speechAirDownloadRunning = value;
                }
            }
        }

        public bool IsConnected => _speechAirHandler.IsConnected;
        public SpeechAirDeviceType DeviceType => _speechAirHandler.ConnectedDeviceType;
        public string DevicePath => _speechAirHandler.ZentevikDictationRecorderDictationPath;

        /// <summary>
        /// Shows the localized device type when a device is connected and "-" otherwise.
        /// </summary>
        public string SpeechAirInfoForAboutBox => string.Format(WLStrings.SPEECHAIR_ABOUT_BOX_INFO,
            (IsConnected ? (DeviceType.GetLocalizedDescriptionForField()) : "-"));

        internal bool IsLastConnected { get; set; }
    }
}
