using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Common.Interfaces;
using SpeechExec.Core.UI.WinForms.Styling;
using SpExec.Core.UI.Resources;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Class for Settings Edit dialog.
    /// </summary>
    public class FrmPreferences : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {

        #region Events

        /// <summary>
        /// Event which is raised after the Dragon wrapper was reset.
        /// </summary>		
        public event System.EventHandler AfterDragonWrapperReset;

        /// <summary>
        /// Event raised when we edit dictation list grid columns and their order
        /// </summary>
        public event EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationListColumnsVisibilityAndOrder;

        /// <summary>
        /// Event raised when we edit dictation panel columns and their order
        /// </summary>
        public event EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationPropertiesVisibilityAndOrder;

        /// <summary>
        /// Event raised when we edit user default dictation properties
        /// </summary>
        public event EditUserDefaultDictationPropertiesEventHandler EditUserDefaultDictationProperties;

        /// <summary>
        /// Event raised when we edit the dictation properties used for renaming by dictation property contents
        /// </summary>
        public event EditRenameByDictationPropertiesEventHandler EditRenameByDictationProperties;

        /// <summary>
        /// Event raised when we edit the dictation properties for the playback-recording timestamp window
        /// </summary>
        public event RequestDictationPropertiesEventHandler EditPlayRecUserLabels;

        /// <summary>
        /// Event raised when we edit the dictation properties which should create subfolders in properties \ workflow tab for "folder for finished archive" feature
        /// </summary>
        public event RequestDictationPropertiesEventHandler EditCreateFinishedSubfolderPropertiesIDs;

        /// <summary>
        /// Event raised when we edit the dictation properties for barcode target property
        /// </summary>
        public event RequestDictationPropertiesEventHandler EditBarcodeTargetPropertiesIDs;

        /// <summary>
        /// Event raised when we edit the dictation properties for property instance ID reuse from previous dictation.
        /// </summary>
        public event RequestDictationPropertiesEventHandler EditAutoReusedDictationPropertiesIDs;

        /// <summary>
        /// Event raised when we edit contents of emails
        /// </summary>
        public event EditEmailContentsEventHandler EditEmailContents;

        /// <summary>
        /// Event raised when we edit a delivery profile
        /// </summary>
        public event EditProfileEventHandler EditDeliveryProfile;

        /// <summary>
        /// Event raised when "Purge Now" button is clicked.
        /// </summary>
        public event PurgeEventHandler PurgeNowButtonClicked;

        /// <summary>
        /// Event raised when "Apply" button in this dialog is clicked.
        /// </summary>
        public event System.EventHandler ApplyClicked;

        /// <summary>
        /// Event raised when "Check for DPM Updates now" button in this dialog is clicked.
        /// </summary>
        public event SWUpdaterConfigurationEventHandler CheckDPMUpdateNowButtonClicked;

        /// <summary>
        /// Event raised when "Check for SpeechExec Updates now" button in this dialog is clicked.
        /// </summary>
        public event SWUpdaterConfigurationEventHandler CheckSpeechExecUpdateNowButtonClicked;

        /// <summary>
        /// Event raised when "Configure pin code" button is clicked.
        /// </summary>
        public event System.EventHandler ConfigureDPMPinCodeButtonClicked;

        /// <summary>
        /// Event raised when "Configure puk code" button is clicked.
        /// </summary>
        public event System.EventHandler ConfigureDPMPukCodeButtonClicked;

        /// <summary>
        /// Event raised when   DPM related configuration(licensing, proxy, ...) changes.
        /// </summary>
        public event DPMRelatedConfigurationEventHandler DPMRelatedConfiguration;

        /// <summary>
        /// Event raised when SpeechAir related configuration(backend connectivity, ...) changes.
        /// </summary>
        public event SpeechAirRelatedConfigurationEventHandler SpeechAirRelatedConfiguration;

        /// <summary>
        /// Event raised when SpeechOne related configuration(tenant ID & secret) changes.
        /// </summary>
        public event SpeechOneRelatedConfigurationEventHandler SpeechOneRelatedConfiguration;

        /// <summary>
        /// Event raised when SpeechKit test of server connection event happens
        /// </summary>
        public event SpeechKitTestServerConnectionEventHandler SpeechKitTestServerConnection;

        /// <summary>
        /// Event raised to request the language ID used for the PSAM.
        /// </summary>
        public event Func<int> GetLanguageSettingsForPSAM;

        /// <summary>
        /// Event raised when SpeechMike settings changes, e.g. key and global command mappings
        /// </summary>
        public event SpeechMikeRelatedConfigurationEventHandler SpeechMikeRelatedConfiguration;

        /// <summary>
        /// Event raised when the user clicked the button for changing the master password of the currently active author profile
        /// </summary>
        public event MasterPassword2AuthorProfileEventHandler MasterPasswordChanged;

        /// <summary>
        /// Event raised after "Sound and Audio Devices" link label clicked. Default behavior is to open the "Sound and Audio..." dialog.
        /// </summary>
        public event System.Windows.Forms.LinkLabelLinkClickedEventHandler SoundsAndAudioDevicesPropertiesLinkLabelClicked;

        /// <summary>
        /// Event raised when user clicks the button for testing WS LS connection.
        /// </summary>
        public event Action<string, int> TestBackEndConnectionClick;

        /// <summary>
        /// Event raised when dpm device(or device group) reset is requested by user.
        /// </summary>
        public event VoidDelegate DPMDeviceReset;

        /// <summary>
        /// Event raised when DPM synchronization is requested for a folder.
        /// </summary>
        public event SettingsPanel.StringEventHandler SynchronizeDpm;

        /// <summary>
        /// Event raised when source is created for dpm.
        /// </summary>
        public event System.EventHandler CreateSourceForDpm;

        /// <summary>
        /// Event raised after "Microsoft..
        /// 
        ///  Settings" link label is clicked.
        ///  Default behavior is to open the "Microsoft Speech..." dialog.
        /// </summary>
        public event System.Windows.Forms.LinkLabelLinkClickedEventHandler MSSapiEngineSettingsLinkLabelClicked;

        /// <summary>
        /// Event raised when speech recognizer changes to Microsoft
        /// </summary>
        public event VoidDelegate SrSapiClick;

        /// <summary>
        /// Event raised when speech recognizer changes to Dragon
        /// </summary>
        public event VoidDelegate SrDragonClick;

        /// <summary>
        /// Event raised when speech recognizer changes to None
        /// </summary>
        public event TemplatedVoidTwoParamsDelegate<bool, bool> SrNoneClick;

        /// <summary>
        /// Event raised when Dragon recognizer is reset due to one or more issues detected when application started or after it was closed, e.g. when DMPAPI.mac in Dictaphone folder does not exist.
        /// </summary>
        public event TemplatedVoidDelegate<bool> SrResetDragonClick;

        /// <summary>
        /// Event raised when settings tree selectable tab page changes.
        /// </summary>
        public event TemplatedVoidDelegate<SettingsPanel.TreeNodeKeysEnum> SettingsPageChange;

        /// <summary>
        /// Event raised when used changed in Dragon recognizer configuration page.
        /// </summary>
        public event TemplatedVoidDelegate<string> SrDragonUserChange;

        /// <summary>
        /// Event raised when the user has clicked on the "train" link in the settings dialog's recognizer control
        /// </summary>
        public event TemplatedVoidDelegate<DragonProfile> DragonTrainProfileClick;

        /// <summary>
        /// Func-typed events return the value of the last subscriber only. When none is attached,
        /// OnGetTreeNodeImage returns null.
        /// </summary>
        public event Func<string, System.Drawing.Image> GetTreeNodeImage;

        /// <summary>
        /// This event is forwarded straight to the panel with no local handler. Subscribing before
        /// InitializeComponent has created sett would throw a NullReferenceException.
        /// </summary>
        public event Action<SpeechMagicArgs> RequestSpeechMagicFuntionality
        {
            add { sett.RequestSpeechMagicFuntionality += value; }
            remove { sett.RequestSpeechMagicFuntionality -= value; }
        }

        /// <summary>
        /// This is forwarded to the panel. Because the event is Func-typed, the panel sees only the
        /// last subscriber's return value.
        /// </summary>
        public event Func<CheckExtensionsEventArgs, int> CheckExtensionsRequested
        {
            add { sett.CheckExtensionsRequested += value; }
            remove { sett.CheckExtensionsRequested -= value; }
        }

        public event Func<string, string> ExtensionEnabled
        {
            add { sett.ExtensionEnabled += value; }
            remove { sett.ExtensionEnabled -= value; }
        }

        public event Func<bool> CheckMasterDataAssignmentsLoaded
        {
            add { sett.CheckMasterDataAssignmentsLoaded += value; }
            remove { sett.CheckMasterDataAssignmentsLoaded -= value; }
        }

        /// <summary>
        /// This is write-only and passed through, so the form keeps no reference to the control.
        /// </summary>
        public System.Windows.Controls.UserControl ToolbarCustomizingControl
        {
            set { sett.ToolbarCustomizingControl = value; }
        }
        #endregion 


        #region vars

        private Infragistics.Win.Misc.UltraButton btnHelp;
        private Infragistics.Win.Misc.UltraButton btnApply;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        /// <summary>
        /// These fields are static, so the remembered page is shared by every instance in the
        /// process and outlives each dialog.
        /// </summary>
        private static string m_sLastSelectedTreeNodeKey = "";
        private static SettingsPanel.SelectableTabPage m_sLastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        /// <summary>
        /// One lock guards both static fields. Each property access is atomic on its own, but a
        /// node key and tab pair set by two separate calls is not updated as a unit.
        /// </summary>
        private static object m_lockObj = new object();
        /// <summary>
        /// Settings panel hosted by this dialog.
        /// </summary>		
        private SettingsPanel sett;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region ctors

        /// <summary>
        /// Default constructor
        /// </summary>
        public FrmPreferences()
            : this(false)
        {
            Trace.LogEnter("FrmPreferences", "FrmPreferences");
        }

        /// <summary>
        /// Constructor specifying whether it should be just dummy initialized(it requires closing after it was just instantiated
        /// however these instances are better for being memory-reused, e.g. more quickly shown as opposed to a new instance).
        /// </summary>
        /// <param name="bDummyInit">If true, we create an instance which has most of its members uninitialized and needs
        /// to be closed after it was constructed/instantiated. It is used for smaller memory footprint.</param>
        public FrmPreferences(bool bDummyInit)
        {
            Trace.LogEnter("FrmPreferences", "FrmPreferences", "{0}", new object[] { bDummyInit });
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // A dummy instance stops here, after the designer setup. It skips the USER working
            // style assignment, the three event hookups below and the background colour, so it is
            // meant to be closed, not shown.
            if (bDummyInit == true)
            {
                return;
            }
            // InitializeComponent already sets USER. This repeats it only for full initialization.
            sett.WorkingStyle = SettingsWorkingStyleEnum.USER;

            //
            // Wire-up events
            //
            sett.SynchronizeDpm += new SettingsPanel.StringEventHandler(sett_SynchronizeDpm);
            // These three panel events are wired here rather than in the designer, so a dummy
            // instance never forwards them.
            sett.AfterDragonWrapperReset += OnAfterDragonWrapperReset;
            sett.CreateSourceForDpm += OnCreateSourceForDpm;
            this.BackColor = StyleConstants.DefaultWindowBackgroundColor;
        }

        /// <summary>
        /// Raises the after dragon wrapper reset event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnAfterDragonWrapperReset(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "OnAfterDragonWrapperReset");
            // The argument is null rather than EventArgs.Empty, so subscribers must not
            // dereference e.
            if (AfterDragonWrapperReset != null)
                AfterDragonWrapperReset(this, null);
        }

        /// <summary>
        /// Handles the SynchronizeDpm event of the sett control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">StringEventArgs - it is used for a folder name to run synchronization on.</param>
        void sett_SynchronizeDpm(object sender, StringEventArg e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SynchronizeDpm");
            // The sender is passed through unchanged, so subscribers receive the panel, not this
            // form.
            if (SynchronizeDpm != null)
                SynchronizeDpm(sender, e);
        }

        /// <summary>
        /// Handles the <see cref="E:CreateSourceForDpm" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnCreateSourceForDpm(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "OnCreateSourceForDpm");
            // This also forwards the panel as sender, unlike the pin and puk handlers, which pass
            // this form.
            if (CreateSourceForDpm != null)
                CreateSourceForDpm(sender, e);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property for currently selected treenode key (string codes are used). This static property
        /// keeps its last-set value after the dialog closes.
        /// </summary>
        private static string LastSelectedTreeNodeKey
        {
            get
            {
                // A lock on a single reference read or write only gives a memory barrier, because
                // reads and writes of references are already atomic.
                lock (m_lockObj)
                {
                    return m_sLastSelectedTreeNodeKey;
                }
            }
            set
            {
                lock (m_lockObj)
                {
                    m_sLastSelectedTreeNodeKey = value;
                }
            }
        }

        /// <summary>
        /// Property for currently selected tab in selected treenode. This static property
        /// keeps its last-set value after the dialog closes.
        /// </summary>
        private static SettingsPanel.SelectableTabPage LastSelectedTabInTreeNode
        {
            get
            {
                lock (m_lockObj)
                {
                    return m_sLastSelectedTabInTreeNode;
                }
            }
            set
            {
                lock (m_lockObj)
                {
                    m_sLastSelectedTabInTreeNode = value;
                }
            }
        }

        /// <summary>
        /// Set if Microsoft recognizer is available on users's machine (as opposed to Microsoft Windows Professional XP version).
        /// </summary>
        [Browsable(false)]
        public bool MicrosoftRecognizerAvailable
        {
            set
            {
                sett.MicrosoftRecognizerAvailable = value;
            }
        }
        /// <summary>
        /// Sets the detailed error for dragon recognizer.
        /// Currently, it is used for debugging purpose.
        /// </summary>
        /// <value>The detailed error for dragon recognizer.</value>
        [Browsable(false)]
        public string DragonRecognizerDetailedError
        {
            set
            {
                sett.DragonRecognizerDetailedError = value;
            }
        }
        /// <summary>
        /// Property for worklist user role that got logged in worklist. Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public enWorklistUserRoleEnum UserRole
        {
            get
            {
                return sett.UserRole;
            }
            set
            {
                sett.UserRole = value;
            }
        }

        /// <summary>
        /// Property for app-type of calling worklist application. Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public WorklistAppType AppType
        {
            get
            {
                return sett.AppType;
            }
            set
            {
                sett.AppType = value;
            }
        }
        /// <summary>
        /// Property representing object in settings structure currently being dealt with in user's dialog.
        /// Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public UserSettingsBase SettingsObject
        {
            get
            {
                return sett.SettingsObject as UserSettingsBase;
            }
            set
            {
                // Assign the panel's settings object first, because the transfer into the controls
                // below reads from it.
                sett.SettingsObject = value;

                // SettingsChanged is detached before the transfer, so filling the controls from
                // the settings object does not count as a user edit. Removing a handler that was
                // never added does nothing, so on the first assignment this is a no-op.
                try
                {
                    sett.SettingsChanged -= new EventHandler(sett_SettingsChanged);  //avoid detection of change when transferring settings
                }
                catch
                {
                }
                // This runs while no SettingsChanged handler from this form is attached. If it ran
                // after the handler was re-attached, Apply would become enabled as soon as the
                // dialog opened.
                sett.transferSettingsToControls();
                // Apply is disabled here because an earlier SettingsChanged, from this or a
                // previous assignment, may have enabled it. After this line, only changes made
                // after the re-attach below can enable it.
                btnApply.Enabled = false;  //reset change flag's state set by previous handler
                // The handler is attached again exactly once per assignment. Because the line
                // above removed any earlier registration, repeated assignments of SettingsObject
                // do not stack handlers.
                sett.SettingsChanged += new EventHandler(sett_SettingsChanged);  //enable detection of real changes from now on

                // An empty key means no page has been remembered yet, either because this is the
                // first show in the process or because no node key was stored. In that case the
                // first tree node is selected.
                if (LastSelectedTreeNodeKey == "")
                {
                    sett.selectFirstTreeNode();
                }
                else
                {
                    // The node must be selected before the tab is restored, because the tab
                    // applies to the node that is currently selected.
                    sett.SelectedTreeNodeKey = LastSelectedTreeNodeKey;
                    // Only the SelectNodeAtNextShow and select...AtNextShow methods write the
                    // remembered tab. The closing handler stores only the node key, so the tab
                    // shown here is whatever one of those methods last set.
                    sett.SelectedTabPageInNode = LastSelectedTabInTreeNode;
                }
            }
        }
        /// <summary>
        /// Property representing whether purge now button is to be enabled, or not. Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public bool PurgeNowEnabled
        {
            set
            {
                sett.PurgeNowEnabled = value;
            }
        }
        /// <summary>
        /// Property representing whether folder config might be changed or not.
        /// </summary>
        [Browsable(false)]
        public bool FolderConfigLocked
        {
            set
            {
                sett.FolderConfigLocked = value;
            }
        }
        /// <summary>
        /// Property representing folder icons per folder type, stored in a hash table (key=folder type, value=Image)
        /// </summary>
        [Browsable(false)]
        public Dictionary<FolderType, System.Drawing.Image> FolderIcons
        {
            set
            {
                sett.FolderIcons = value;
            }
        }
        /// <summary>
        /// Property representing whether dpm config might be changed or not.
        /// </summary>
        [Browsable(false)]
        public bool DPMConfigLocked
        {
            set
            {
                sett.DPMConfigLocked = value;
            }
        }
        /// <summary>
        /// Property representing whether apply button should be enabled or not. Needed when dialog is shown. 
        /// </summary>
        [Browsable(false)]
        public bool ApplyButtonEnabled
        {
            set
            {
                btnApply.Enabled = value;
            }
        }
        /// <summary>
        /// Property representing the dialup profiles. Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public virtual string[] DialupProfiles
        {
            set
            {
                sett.DialupProfiles = value;
            }
        }
        /// <summary>
        /// Property representing the text for the control which displays info about the currently active author profile.
        /// Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public string ActiveAuthorProfileText
        {
            set
            {
                sett.ActiveAuthorProfileText = value;
            }
        }

        /// <summary>
        /// Property representing the master password typed in the dialog based on the last visible password string(last used in setter)
        /// </summary>
        public string MasterPassword
        {
            get
            {
                return sett.MasterPassword;
            }
        }

        /// <summary>
        /// Property representing visibility and order of dictation properties for the current user role. Needed when dialog should be shown.
        /// </summary>
        [Browsable(false)]
        public VisPropCheckItem[] VisDictationProperties
        {
            set
            {
                sett.VisDictationProperties = value;
            }
        }

        /// <summary>
        /// Property representing available grid columns so user can select which should be visible in the dictation list.
        /// </summary>
        [Browsable(false)]
        public GridColumnCollection SelectableColumns
        {
            set
            {
                sett.SelectableColumns = value;
            }
        }

        /// <summary>
        /// Property representing names of dictation properties available for the command line. Needed when dialog should be shown. 
        /// </summary>
        [Browsable(false)]
        public string[] SelectableDictPropsForCommandLine
        {
            set
            {
                sett.SelectableDictPropsForCommandLine = value;
            }
        }

        /// <summary>
        /// Property representing whether actually used DPM device is connected to DPM or not.
        /// </summary>
        public IDpmAccessor DpmConnectionStatus
        {
            set
            {
                sett.DpmConnectionStatus = value;
            }
        }

        /// <summary>
        /// Sets the worklist functionality.
        /// </summary>
        /// <value>The worklist functionality.</value>
        public IWorklistFunctionality WorklistFunctionality
        {
            set
            {
                sett.WorklistFunctionality = value;
            }
        }

        /// <summary>
        /// Property representing whether actually used user's DPM device is connected to DPM or not.
        /// </summary>
        public bool IsDpmConnected
        {
            get
            {
                return sett.IsDpmConnected;
            }
            set
            {
                sett.IsDpmConnected = value;
            }
        }

        /// <summary>
        /// Property representing the presence of Speech recognition license.
        /// </summary>
        public bool IsSRLicenseAvailable
        {
            set
            {
                sett.IsSRLicenseAvailable = value;
            }
        }

        /// <summary>
        /// Sets whether the DS2 recording format is shown.
        /// </summary>
        public bool ShowDs2RecordingFormat
        {
            set
            {
                sett.ShowDs2RecordingFormat = value;
            }
        }

        /// <summary>
        /// Property used to determine whether SpeechExec should display audio device settings
        /// </summary>
        public bool DisplayAudioSettingsInSpeechExec
        {
            set
            {
                sett.DisplayAudioSettingsInSpeechExec = value;
            }
        }

        /// <summary>
        /// Sets the default enterprise license server port.
        /// It is default value.
        /// </summary>
        public int DefaultEnterpriseLicenseServerPort
        {
            set
            {
                sett.DefaultEnterpriseLicenseServerPort = value;
            }
        }

        /// <summary>
        /// Sets the default enterprise backend server port.
        /// It is default value.
        /// </summary>
        public int DefaultEnterpriseBackendServerPort
        {
            set
            {
                sett.DefaultEnterpriseBackendServerPort = value;
            }
        }
        /// <summary>
        /// Sets the enabled criteria prop ids for dpm sr.
        /// </summary>
        /// <value>The enabled criteria prop ids for dpm sr.</value>
        public List<string> EnabledCriteriaPropIdsForDpmSr
        {
            set
            {
                sett.EnabledCriteriaPropIdsForDpmSr = value;
            }
        }

        /// <summary>
        /// if folder name or path have been modified
        /// </summary>
        public bool FolderSettingsChanged
        {
            get { return sett.FolderSettingsChanged; }
        }

        /// <summary>
        /// if path for manual copy/move has been modified via Preferences
        /// </summary>
        public bool DpmManualPathSettingsChanged
        {
            get { return sett.DpmManualPathSettingsChanged; }
        }

        /// <summary>
        /// Sets the active recognizer type.
        /// </summary>
        /// <value>The type of the active recognizer.</value>
        public RecognizerType ActiveRecognizerType
        {
            set
            {
                sett.ActiveRecognizerType = value;
            }
        }

        #endregion

        #region action methods

        /// <summary>
        /// Handles the <see cref="E:DragonTrainProfileClick" /> event.
        /// </summary>
        /// <param name="profile">The profile.</param>
        void OnDragonTrainProfileClick(DragonProfile profile)
        {
            Trace.LogEnter("FrmPreferences", "OnDragonTrainProfileClick");
            if (DragonTrainProfileClick != null)
            {
                DragonTrainProfileClick(profile);
            }
        }

        /// <summary>
        /// Handles the Load event of the FrmPreferences control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FrmPreferences_Load(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "FrmPreferences_Load");
            // Apply starts disabled when the form loads. From then on, only SettingsChanged
            // enables it after a real user edit, unless ApplyButtonEnabled sets it directly.
            btnApply.Enabled = false; // must be thrown only by user's change
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// Closes the form and sets the dialog result.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "btnOK_Click");

            // Validation is skipped only when the panel is editing AudioSettings. For every other
            // settings object, folder and speech-recognition checks must pass before anything is
            // saved.
            if (sett.SettingsObject as ValdeZa.SpeechExec.Common.UserSettings.AudioSettings == null)
            {
                // If validation fails, the method returns without transferring settings and
                // without setting DialogResult, so the dialog stays open and the edits are kept.
                if (!ValidateSettings()) // Continue with validation only if the sender is not audio settings dialog
                {
                    return;
                }
            }

            // Settings are transferred before DialogResult is set. Setting DialogResult on a modal
            // form starts closing it, and the values must already be stored by then.
            transferSettings();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// Closes the form and sets the dialog result.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "btnCancel_Click");
            // btnCancel already has DialogResult.Cancel set in the designer, so this assignment
            // repeats what the button itself does.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the btnApply control.
        /// Stores the values from the form controls to the corresponding settings classes  (Transfer changes made in the current tabpage)
        /// and raises one event which should inform worklist in order to execute all necessary steps.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "btnApply_Click");
            // Unlike OK, Apply validates even when the panel is editing AudioSettings.
            if (ValidateSettings() == false)
            {
                return;
            }
            // The controls are copied into the settings objects before ApplyClicked is raised, so
            // subscribers read the applied values. The dialog stays open, and Apply is not
            // disabled again here.
            transferSettings();
            if (ApplyClicked != null)
            {
                ApplyClicked(this, System.EventArgs.Empty);
            }
        }



        /// <summary>
        /// Validates the settings.
        /// </summary>
        /// <returns>True if valid; false otherwise.</returns>
        private bool ValidateSettings()
        {
            Trace.LogEnter("FrmPreferences", "ValidateSettings");
            // Folder validation runs first. If it fails, the speech-recognition check is skipped
            // because && short-circuits, so the user sees at most one error per click.
            return ValidateFolderSettings() && ValidateSrSettings();
        }

        /// <summary>
        /// Validates the speech recognition settings.
        /// </summary>
        /// <returns>True if valid; false otherwise.</returns>
        private bool ValidateSrSettings()
        {
            Trace.LogEnter("FrmPreferences", "ValidateSrSettings");

            //check the adaptation schedules of the Dragon settings
            if (sett.ValidateAdaptationSchedules() == false)
            {
                // The message box is owned by ParentForm. For a top-level dialog ParentForm can be
                // null, and the message box then has no owner.
                MessageBox.Show(this.ParentForm, UICommon.Resources.UICommonStrings.MESSAGE_SELECT_AT_LEAST_A_DAY_FOR_ADAPTATION_SCHEDULE, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the folder settings.
        /// </summary>
        /// <returns>True if valid; false otherwise.</returns>
        private bool ValidateFolderSettings()
        {
            Trace.LogEnter("FrmPreferences", "ValidateFolderSettings");

            //check if all folder names to be transferred have some value
            if (sett.ValidateFolderNames() == false)
            {
                // This check runs before the path check, so a missing folder name is reported
                // before any invalid paths are.
                MessageBox.Show(this.ParentForm, UICommon.Resources.UICommonStrings.ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //check the validitiy of folder path settings for use in B-Transfer
            KeyValuePair<string, string>[] aInvalidPathsToAllNotTransferredBtFolders = sett.ValidateNotTransferredFolderSettings();
            // A non-empty array means at least one folder path is invalid. Each pair's key and
            // value fill the name and path columns of the dialog below.
            if (aInvalidPathsToAllNotTransferredBtFolders.Length != 0)
            {
                // The list dialog is disposed when the block ends. Cancel and "do not show again"
                // are hidden, so the user can only acknowledge the message, and saving is then
                // refused.
                using (FrmNameValueList dlgViewInvalidFolderPaths =
                    new FrmNameValueList(
                        aInvalidPathsToAllNotTransferredBtFolders,
                        UICommonStrings.DBCOL_NAME_FLDR_DISPLAY_NAME,
                        UICommonStrings.DBCOL_NAME_FLDR_PATH)
                )
                {
                    dlgViewInvalidFolderPaths.Text = UICommonStrings.TitleInvalidFolderPaths;
                    dlgViewInvalidFolderPaths.IsCancelVisible = false;
                    dlgViewInvalidFolderPaths.IsDoNotShowAgainVisible = false;
                    dlgViewInvalidFolderPaths.Description = UICommonStrings.INVALID_FOLDER_SETTINGS_SHOULD_BE_REPAIRED;
                    dlgViewInvalidFolderPaths.ShowDialog(this);
                }
                return false;
            }
            return true;
        }


        /// <summary>
        /// Handles the Closing event of the FrmPreferences control.
        /// It stores the last used curr sel node key value.
        /// Cancels some jobs if running so that dialog can be closed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void FrmPreferences_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "FrmPreferences_Closing");
            // Only the node key is stored here, not the tab. LastSelectedTabInTreeNode keeps the
            // value last given by a select...AtNextShow method. The key is stored whatever the
            // DialogResult is, so Cancel also remembers the page.
            LastSelectedTreeNodeKey = sett.SelectedTreeNodeKey;
            // Running tasks are cancelled while the form is closing. Closing is not cancelled
            // here, so the close always continues.
            sett.CancelAnyRunningTask();
        }

        /// <summary>
        /// Handles the <see cref="E:EditUserDefaultDictationProperties"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditUserDefaultDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditUserDefaultDictationProperties(EditUserDefaultDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditUserDefaultDictationProperties");
            if (EditUserDefaultDictationProperties != null)
            {
                EditUserDefaultDictationProperties(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditRenameByDictationProperties"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditRenameByDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditRenameByDictationProperties(EditRenameByDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditRenameByDictationProperties");
            if (EditRenameByDictationProperties != null)
            {
                EditRenameByDictationProperties(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditPlayRecUserLabels"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditPlayRecUserLabels(RequestDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditPlayRecUserLabels");
            if (EditPlayRecUserLabels != null)
            {
                EditPlayRecUserLabels(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditBarcodeTargetPropertiesIDs"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditBarcodeTargetPropertiesIDs(RequestDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditBarcodeTargetPropertiesIDs");
            if (EditBarcodeTargetPropertiesIDs != null)
            {
                EditBarcodeTargetPropertiesIDs(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditCreateFinishedSubfolderPropertiesIDs"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditCreateFinishedSubfolderPropertiesIDs(RequestDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditCreateFinishedSubfolderPropertiesIDs");
            if (EditCreateFinishedSubfolderPropertiesIDs != null)
            {
                EditCreateFinishedSubfolderPropertiesIDs(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditDeliveryProfile"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.EditProfileEventArgs"/> instance containing the event data.</param>
        private void sett_EditDeliveryProfile(EditProfileEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditDeliveryProfile");
            if (EditDeliveryProfile != null)
            {
                EditDeliveryProfile(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditEmailContents"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditEmailContentsEventArgs"/> instance containing the event data.</param>
        private void sett_EditEmailContents(EditEmailContentsEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditEmailContents");
            if (EditEmailContents != null)
            {
                EditEmailContents(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:PurgeNowButtonClicked"/> event.
        /// </summary>
        /// <param name="purgeArchive">If true, archive folder should be purged.</param>
        /// <param name="iArchiveDays">Days constraint for folder recording purge.</param>
        /// <param name="bArchiveKeepDocs">If true, corresponding documents in archive folder should also be purged.</param>
        /// <param name="purgeBackup">If true, backup folder should be purged.</param>
        /// <param name="iBackupDays">Days constraint for folder recording purge.</param>
        /// <param name="bBackupKeepDocs">If true, corresponding documents in backup folder should also be purged.</param>
        private void sett_PurgeNowButtonClicked(bool purgeArchive, int iArchiveDays, bool bArchiveKeepDocs, bool purgeBackup, int iBackupDays, bool bBackupKeepDocs)
        {
            Trace.LogEnter("FrmPreferences", "sett_PurgeNowButtonClicked", "{0}, {1}, {2}, {3}, {4}, {5}", new object[] { purgeArchive, iArchiveDays, bArchiveKeepDocs, purgeBackup, iBackupDays, bBackupKeepDocs });
            if (PurgeNowButtonClicked != null)
            {
                PurgeNowButtonClicked(purgeArchive, iArchiveDays, bArchiveKeepDocs, purgeBackup, iBackupDays, bBackupKeepDocs);
            }
        }

        /// <summary>
        /// Gets the SWUpdater info for event.
        /// </summary>
        /// <value>The SWUpdater info for event.</value>
        private SWUpdaterConfigurationEventArgs SWUpdaterInfoForEvent
        {
            // A new args object is built on every read, so each update-check event carries the
            // proxy values currently shown in the panel, which may not have been applied yet.
            get { return new SWUpdaterConfigurationEventArgs(sett.UpdaterProxyInfoFromUI); }
        }

        /// <summary>
        /// Handles the <see cref="E:CheckDPMUpdateNowButtonClicked"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sett_CheckDPMUpdateNowButtonClicked(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_CheckDPMUpdateNowButtonClicked");
            if (CheckDPMUpdateNowButtonClicked != null)
            {
                CheckDPMUpdateNowButtonClicked(SWUpdaterInfoForEvent);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:CheckSpeechExecUpdateNowButtonClicked"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sett_CheckSpeechExecUpdateNowButtonClicked(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_CheckSpeechExecUpdateNowButtonClicked");
            if (CheckSpeechExecUpdateNowButtonClicked != null)
            {
                CheckSpeechExecUpdateNowButtonClicked(SWUpdaterInfoForEvent);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ConfigureDPMPinCodeButtonClicked"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sett_ConfigureDPMPinCodeButtonClicked(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_ConfigureDPMPinCodeButtonClicked");
            if (ConfigureDPMPinCodeButtonClicked != null)
            {
                // The sender is replaced with this form and the args with EventArgs.Empty, so
                // subscribers never see the panel or its original args.
                ConfigureDPMPinCodeButtonClicked(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ConfigureDPMPukCodeButtonClicked"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sett_ConfigureDPMPukCodeButtonClicked(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_ConfigureDPMPukCodeButtonClicked");
            if (ConfigureDPMPukCodeButtonClicked != null)
            {
                ConfigureDPMPukCodeButtonClicked(this, System.EventArgs.Empty);
            }
        }


        /// <summary>
        /// Handles the <see cref="E:SettingsChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sett_SettingsChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SettingsChanged");
            // Once enabled, Apply stays enabled until SettingsObject is assigned again. A
            // successful Apply does not disable it.
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Handles the <see cref="E:TestBackEndConnectionClick"/> event.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="serverPort">The server port.</param>
        private void sett_TestBackEndConnectionClick(string serverName, int serverPort)
        {
            Trace.LogEnter("FrmPreferences", "sett_TestBackEndConnectionClick", "{0}, {1}", serverName, serverPort);
            if (TestBackEndConnectionClick != null)
            {
                TestBackEndConnectionClick(serverName, serverPort);
            }
        }
        /// <summary>
        /// Handles the <see cref="E:DPMRelatedConfiguration"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.DPMRelatedConfigurationEventArgs"/> instance containing the event data.</param>
        private void sett_DPMRelatedConfiguration(DPMRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_DPMRelatedConfiguration");
            if (DPMRelatedConfiguration != null)
            {
                DPMRelatedConfiguration(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:SpeechAirRelatedConfiguration"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechAirRelatedConfigurationEventArgs"/> instance containing the event data.</param>
        private void sett_SpeechAirRelatedConfiguration(SpeechAirRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SpeechAirRelatedConfiguration");
            if (SpeechAirRelatedConfiguration != null)
            {
                SpeechAirRelatedConfiguration(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:SpeechOneRelatedConfiguration"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechOneRelatedConfigurationEventArgs"/> instance containing the event data.</param>
        void sett_SpeechOneRelatedConfiguration(SpeechOneRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SpeechOneRelatedConfiguration");
            if (SpeechOneRelatedConfiguration != null)
            {
                SpeechOneRelatedConfiguration(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:SpeechKitTestServerConnection"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechKitTestServerConnectionEventArgs"/> instance containing the event data.</param>
        private void sett_SpeechKitTestServerConnection(SpeechKitTestServerConnectionEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SpeechKitTestServerConnection");
            if (SpeechKitTestServerConnection != null)
            {
                SpeechKitTestServerConnection(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:GetLanguageSettingsForPSAM"/> event.
        /// </summary>
        /// <returns>Language ID used for the currantly used PSAM</returns>
        private int sett_GetLanguageSettingsForPSAM()
        {
            // The category "SettingsPanel" differs from the "FrmPreferences" category used by the
            // other handlers, so this entry is traced under the panel's name.
            Trace.LogEnter("SettingsPanel", "sett_GetLanguageSettingsForPSAM");
            if (GetLanguageSettingsForPSAM != null)
            {
                return GetLanguageSettingsForPSAM();
            }
            // When no subscriber is attached, 0 is returned as the language ID. With several
            // subscribers, a Func-typed event returns only the last handler's result.
            return 0;
        }

        /// <summary>
        /// Handles the <see cref="E:SpeechMikeRelatedConfiguration"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechMikeRelatedConfigurationEventArgs"/> instance containing the event data.</param>
        private void sett_SpeechMikeRelatedConfiguration(SpeechMikeRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SpeechMikeRelatedConfiguration");
            if (SpeechMikeRelatedConfiguration != null)
            {
                SpeechMikeRelatedConfiguration(e);
            }
        }
        /// <summary>
        /// Handles the MasterPasswordChanged event of the sett control.
        /// </summary>
        /// <param name="prof">The profile.</param>
        /// <param name="newPassword">The new password.</param>
        private void sett_MasterPasswordChanged(AuthorProfile prof, string newPassword)
        {
            Trace.LogEnter("FrmPreferences", "sett_MasterPasswordChanged");
            if (MasterPasswordChanged != null)
            {
                MasterPasswordChanged(prof, newPassword);
            }
        }


        /// <summary>
        /// Handles the <see cref="E:EditDictationPropertiesVisibilityAndOrder"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventArgs"/> instance containing the event data.</param>
        private void sett_EditDictationPropertiesVisibilityAndOrder(EditDictationPropertiesVisibilityAndOrderEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditDictationPropertiesVisibilityAndOrder");
            if (EditDictationPropertiesVisibilityAndOrder != null)
            {
                EditDictationPropertiesVisibilityAndOrder(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditDictationListColumnsVisibilityAndOrder"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventArgs"/> instance containing the event data.</param>
        private void sett_EditDictationListColumnsVisibilityAndOrder(EditDictationPropertiesVisibilityAndOrderEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditDictationListColumnsVisibilityAndOrder");
            if (EditDictationListColumnsVisibilityAndOrder != null)
            {
                EditDictationListColumnsVisibilityAndOrder(e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:EditAutoReusedDictationPropertiesIDs"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventArgs"/> instance containing the event data.</param>
        private void sett_EditAutoReusedDictationPropertiesIDs(RequestDictationPropertiesEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_EditAutoReusedDictationPropertiesIDs");
            if (EditAutoReusedDictationPropertiesIDs != null)
            {
                EditAutoReusedDictationPropertiesIDs(e);
            }
        }
        /// <summary>
        /// Handles the SoundsAndAudioDevicesPropertiesLinkLabelClicked event of the sett control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventHandler"/> instance containing the event data.</param>
        private void sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked");
            if (SoundsAndAudioDevicesPropertiesLinkLabelClicked != null)
            {
                SoundsAndAudioDevicesPropertiesLinkLabelClicked(sender, e);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:DPMDeviceReset"/> event.
        /// </summary>
        private void sett_DPMDeviceReset()
        {
            Trace.LogEnter("FrmPreferences", "sett_DPMDeviceReset");
            if (DPMDeviceReset != null)
            {
                DPMDeviceReset();
            }
        }

        /// <summary>
        /// Handles the MSSapiEngineSettingsLinkLabelClicked event of the sett control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventHandler"/> instance containing the event data.</param>
        private void sett_MSSapiEngineSettingsLinkLabelClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmPreferences", "sett_MSSapiEngineSettingsLinkLabelClicked");
            if (MSSapiEngineSettingsLinkLabelClicked != null)
            {
                MSSapiEngineSettingsLinkLabelClicked(sender, e);
            }
        }

        /// <summary>
        /// Called when user changed to NONE speech recognizer.
        /// </summary>
        /// <param name="sapiWas">if set to <c>true</c> MS SAPI was used.</param>
        /// <param name="dragonWas">if set to <c>true</c> Nuance Dragon was used .</param>
        private void OnSrNoneClick(bool sapiWas, bool dragonWas)
        {
            Trace.LogEnter("FrmPreferences", "OnSrNoneClick", "{0}, {1}", sapiWas, dragonWas);
            if (SrNoneClick != null)
            {
                SrNoneClick(sapiWas, dragonWas);
            }
        }

        /// <summary>
        /// Called when user changed to DRAGON speech recognizer.
        /// </summary>
        private void OnSrDragonClick()
        {
            Trace.LogEnter("FrmPreferences", "OnSrDragonClick");
            if (SrDragonClick != null)
            {
                SrDragonClick();
            }
        }

        /// <summary>
        /// Called when user wants to reset DRAGON speech recognizer.
        /// </summary>
        /// <param name="kill">if set to <c>true</c> kill Dragon NaturallySpeaking if running.</param>
        private void OnSrDragonResetClick(bool kill)
        {
            Trace.LogEnter("FrmPreferences", "OnSrDragonResetClick", "{0}", kill);
            if (SrResetDragonClick != null)
            {
                SrResetDragonClick(kill);
            }
        }

        /// <summary>
        /// Called when user changed to SAPI speech recognizer.
        /// </summary>
        private void OnSrSapiClick()
        {
            Trace.LogEnter("FrmPreferences", "OnSrSapiClick");
            if (SrSapiClick != null)
            {
                SrSapiClick();
            }
        }


        /// <summary>
        /// Raises the <see cref="E:SettingsPageChange" /> event.
        /// </summary>
        /// <param name="arg">The treenode key of the selected node.</param>
        private void OnSettingsPageChange(SettingsPanel.TreeNodeKeysEnum arg)
        {
            Trace.LogEnter("FrmPreferences", "OnSettingsPageChange");
            if (SettingsPageChange != null)
            {
                SettingsPageChange(arg);
            }
        }

        /// <summary>
        /// Called when user has changed user in Dragon user configuration page.
        /// </summary>
        /// <param name="arg">The new source user.</param>
        private void OnSrDragonUserChange(string arg)
        {
            // arg can be null here, for example when no Dragon user is selected. It is forwarded
            // unchanged.
            Trace.LogEnter("FrmPreferences", "OnSrDragonUserChange", "{0}", arg); // user can be null
            if (SrDragonUserChange != null)
            {
                SrDragonUserChange(arg);
            }
        }

        /// <summary>
        /// Called when user want to have image for folder icon.
        /// </summary>
        /// <param name="folderTypeID">The folder type ID.</param>
        /// <returns>Image for for by folder type ID</returns>
        private System.Drawing.Image OnGetTreeNodeImage(string folderTypeID)
        {
            Trace.LogEnter("FrmPreferences", "OnGetTreeNodeImage");
            if (GetTreeNodeImage != null)
            {
                return GetTreeNodeImage(folderTypeID);
            }
            // When no subscriber is attached, the tree node gets no image (null).
            return null;
        }


        /// <summary>
        /// Shows right help page.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmPreferences", "ShowHelp");
            // The help ID is taken from the panel each time help is requested, so the help shown
            // follows the page that is currently selected.
            HelpID = sett.HelpID;
            base.ShowHelp();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Transfer settings from controls within this dialog to structures.
        /// </summary>
        public void transferSettings()
        {
            Trace.LogEnter("FrmPreferences", "transferSettings");
            sett.transferSettingsFromControls();
        }


        /// <summary>
        /// Selects the node settings node for next show.
        /// </summary>
        /// <param name="node">The node.</param>
        public void SelectNodeAtNextShow(SettingsPanel.TreeNodeKeysEnum node)
        {
            Trace.LogEnter("FrmPreferences", "SelectNodeAtNextShow");
            // The key is stored as the enum member's name, which matches the string form the
            // SettingsObject setter passes to SelectedTreeNodeKey. The tab is reset to None so
            // that a tab remembered for another node is not applied to this one.
            LastSelectedTreeNodeKey = node.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }

        /// <summary>
        /// Selects the folders node for next show.
        /// </summary>
        public void selectFoldersNodeAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectFoldersNodeAtNextShow");
            // This is equivalent to SelectNodeAtNextShow(TreeNodeKeysEnum.WL_FOLDERS).
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.WL_FOLDERS.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }

        /// <summary>
        /// Selects the DPM node for next show.
        /// </summary>
        public void selectDPMNodeAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectDPMNodeAtNextShow");
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.DPM_TOP.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }

        /// <summary>
        /// Selects the SR setting node for next show.
        /// </summary>
        public void selectSRSettingAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectSRSettingAtNextShow");
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.SR_TOP.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }
        /// <summary>
        /// Selects the SR_ troubleshooting at next show.
        /// </summary>
        public void selectSR_TroubleshootingAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectSR_TroubleshootingAtNextShow");
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.SR_TROUBLESHOOTING.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }

        /// <summary>
        /// Selects the filters node for next show.
        /// </summary>
        public void selectFiltersAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectFiltersAtNextShow");
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.WL_LAYOUT.ToString();
            // This is the only select...AtNextShow method that remembers a specific tab: the
            // Filtering tab inside the WL_LAYOUT node.
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.Filtering;
        }

        /// <summary>
        /// Selects the sounds and audio devices node for next show.
        /// </summary>
        public void selectSoundsAndAudioDevicesAtNextShow()
        {
            Trace.LogEnter("FrmPreferences", "selectSoundsAndAudioDevicesAtNextShow");
            LastSelectedTreeNodeKey = SettingsPanel.TreeNodeKeysEnum.PR_AUDIO_DEVICE_SETTINGS.ToString();
            LastSelectedTabInTreeNode = SettingsPanel.SelectableTabPage.None;
        }
        /// <summary>
        /// Gets the author profile password.
        /// </summary>
        /// <param name="authorProfileName">Name of the author profile.</param>
        /// <returns>Decrypted password for given author profile.</returns>
        public string GetAuthorProfilePassword(string authorProfileName)
        {
            Trace.LogEnter("FrmPreferences", "GetAuthorProfilePassword", "{0}", authorProfileName);
            // The lookup is done entirely by the panel. This form only passes the profile name
            // through.
            return sett.GetAuthorProfilePassword(authorProfileName);
        }
        #endregion

        #region form code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmPreferences", "Dispose", "{0}", disposing);
            Trace.Log("FrmPreferences.Dispose");
            // A dummy-initialized instance never attached the three handlers from the constructor,
            // so the removals below can be no-ops. Each removal is wrapped on its own so that one
            // failure does not stop the others or the panel's disposal.
            if (sett != null)
            {
                try
                {
                    this.sett.SynchronizeDpm -= new SettingsPanel.StringEventHandler(sett_SynchronizeDpm);
                }
                catch { }
                try
                {
                    this.sett.AfterDragonWrapperReset -= OnAfterDragonWrapperReset;
                }
                catch { }
                try
                {
                    this.sett.CreateSourceForDpm -= OnCreateSourceForDpm;
                }
                catch { }
                try
                {
                    sett.SettingsChanged -= new EventHandler(sett_SettingsChanged);  
                }
                catch { }
                // The panel is disposed even when disposing is false, that is, on the finalizer
                // path as well as in explicit disposal.
                sett.Dispose();
            }
            // components is disposed only on explicit disposal. base.Dispose always runs last.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValdeZa.SpeechExec.UICommon.Forms.FrmPreferences));
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.sett = new ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel();
            this.btnHelp = new Infragistics.Win.Misc.UltraButton();
            this.btnApply = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sett
            // 
            resources.ApplyResources(this.sett, "sett");
            this.sett.AppType = ValdeZa.SpeechExec.Common.Enums.WorklistAppType.Undefined;
            this.sett.WorklistFunctionality = null;
            this.sett.DpmConnectionStatus = null;
            this.sett.IsDpmConnected = false;
            this.sett.IsSRLicenseAvailable = false;
            this.sett.Name = "sett";
            this.sett.OperatingMode = ValdeZa.SpeechExec.Common.GroupSettings.Datasets.enOperatingMode.UNKNOWN;
            this.sett.SelectedTabPageInNode = ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel.SelectableTabPage.None;
            this.sett.SelectedTreeNodeKey = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.DBCOL_NAME_FLDR_ROLE;
            this.sett.SettingsObject = null;
            this.sett.UserRole = ValdeZa.SpeechExec.Shared.enWorklistUserRoleEnum.Undefined;
            this.sett.WorkingStyle = ValdeZa.SpeechExec.UICommon.Controls.SettingsWorkingStyleEnum.USER;
            this.sett.EditDictationListColumnsVisibilityAndOrder += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler(this.sett_EditDictationListColumnsVisibilityAndOrder);
            this.sett.EditDictationPropertiesVisibilityAndOrder += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler(this.sett_EditDictationPropertiesVisibilityAndOrder);
            this.sett.EditUserDefaultDictationProperties += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditUserDefaultDictationPropertiesEventHandler(this.sett_EditUserDefaultDictationProperties);
            this.sett.EditRenameByDictationProperties += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditRenameByDictationPropertiesEventHandler(this.sett_EditRenameByDictationProperties);
            this.sett.EditPlayRecUserLabels += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventHandler(this.sett_EditPlayRecUserLabels);
            this.sett.EditBarcodeTargetPropertiesIDs += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventHandler(this.sett_EditBarcodeTargetPropertiesIDs);
            this.sett.EditCreateFinishedSubfolderPropertiesIDs += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventHandler(this.sett_EditCreateFinishedSubfolderPropertiesIDs);
            this.sett.EditAutoReusedDictationPropertiesIDs += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.RequestDictationPropertiesEventHandler(this.sett_EditAutoReusedDictationPropertiesIDs);
            this.sett.EditEmailContents += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.EditEmailContentsEventHandler(this.sett_EditEmailContents);
            this.sett.EditDeliveryProfile += new ValdeZa.SpeechExec.UICommon.Controls.EditProfileEventHandler(this.sett_EditDeliveryProfile);
            this.sett.PurgeNowButtonClicked += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.PurgeEventHandler(this.sett_PurgeNowButtonClicked);
            this.sett.CheckSpeechExecUpdateNowButtonClicked += new System.EventHandler(this.sett_CheckSpeechExecUpdateNowButtonClicked);
            this.sett.CheckDPMUpdateNowButtonClicked += new System.EventHandler(this.sett_CheckDPMUpdateNowButtonClicked);
            this.sett.ConfigureDPMPinCodeButtonClicked += new System.EventHandler(this.sett_ConfigureDPMPinCodeButtonClicked);
            this.sett.ConfigureDPMPukCodeButtonClicked += new System.EventHandler(this.sett_ConfigureDPMPukCodeButtonClicked);
            this.sett.DPMRelatedConfiguration += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.DPMRelatedConfigurationEventHandler(this.sett_DPMRelatedConfiguration);
            this.sett.SpeechAirRelatedConfiguration += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechAirRelatedConfigurationEventHandler(this.sett_SpeechAirRelatedConfiguration);
            this.sett.SpeechOneRelatedConfiguration += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechOneRelatedConfigurationEventHandler(this.sett_SpeechOneRelatedConfiguration);
            this.sett.SpeechKitTestServerConnection += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechKitTestServerConnectionEventHandler(this.sett_SpeechKitTestServerConnection);
            this.sett.GetLanguageSettingsForPSAM += sett_GetLanguageSettingsForPSAM;
            this.sett.SpeechMikeRelatedConfiguration += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.SpeechMikeRelatedConfigurationEventHandler(this.sett_SpeechMikeRelatedConfiguration);
            this.sett.MasterPasswordChanged += new ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses.MasterPassword2AuthorProfileEventHandler(this.sett_MasterPasswordChanged);
            this.sett.SoundsAndAudioDevicesPropertiesLinkLabelClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked);
            this.sett.TestBackEndConnectionClick += new System.Action<string, int>(this.sett_TestBackEndConnectionClick);
            this.sett.DPMDeviceReset += new ValdeZa.SpeechExec.Common.EventHandling.VoidDelegate(this.sett_DPMDeviceReset);
            this.sett.MSSapiEngineSettingsLinkLabelClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sett_MSSapiEngineSettingsLinkLabelClicked);
            this.sett.SrSapiClick += new VoidDelegate(this.OnSrSapiClick);
            this.sett.SrDragonClick += new VoidDelegate(this.OnSrDragonClick);
            this.sett.SrNoneClick += new TemplatedVoidTwoParamsDelegate<bool, bool>(this.OnSrNoneClick);
            this.sett.SrDragonResetClick += new TemplatedVoidDelegate<bool>(this.OnSrDragonResetClick);
            this.sett.SettingsPageChange += new TemplatedVoidDelegate<SettingsPanel.TreeNodeKeysEnum>(this.OnSettingsPageChange);
            this.sett.SrDragonUserChange += new TemplatedVoidDelegate<string>(this.OnSrDragonUserChange);
            this.sett.DragonTrainProfileClick += new TemplatedVoidDelegate<DragonProfile>(this.OnDragonTrainProfileClick);
            this.sett.GetTreeNodeImage += new Func<string, System.Drawing.Image>(OnGetTreeNodeImage);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // FrmPreferences
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.sett);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmPreferences";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmPreferences_Closing);
            this.Load += new System.EventHandler(this.FrmPreferences_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
