/*
 * Builds a tree-based settings panel that shows user and admin settings. It hands most work to its
 * host by raising events, and the host pushes state into the controls through properties. Setters
 * such as WorkingStyle, UserRole and OperatingMode store the value in the base class and then
 * forward it to the embedded folder list panel and an access helper, so those stay in step with
 * the panel. The constructor creates the designer controls, applies shared colors and DPI image
 * scaling, and records the extension encryption warning panel's height; further initialisation
 * runs only when not in design mode. Button handlers open password, folder, file or progress
 * dialogs, read the related controls and raise the matching event with those values.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Interfaces;

using SpeechExec.Recognition.Common;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;

using SpExec.Common.Profiles;

using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using SpeechExec.Core.UI.WinForms.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using StyleConstants = SpeechExec.Core.UI.WinForms.Styling.StyleConstants;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
    {
        #region Constructor and events

        /// <summary>
        /// The order of steps matters: styling and scaling work on controls that
        /// InitializeComponent creates, so they must come after it.
        /// </summary>
        public SettingsPanel()
        {
            Trace.LogEnter("SettingsPanel", "SettingsPanel");

            InitializeComponent();
            this.InitializeCommonControlStyles();

            // Read straight after InitializeComponent and styling, so it holds the warning panel's
            // designer height before any later code resizes or hides it.
            _extensionEncryptionWarningPanelHeight = panExtensionEncryptionWarning.Height;

            // In the Windows Forms designer only the visual setup runs; the runtime initialisation
            // is skipped.
            if (!this.DesignMode)
            {
                initAfterConstruction();
            }
        }

        /// <summary>
        /// Readonly list of view-model-to-control setting bindings; the reference is never
        /// replaced, so entries can only be added to or removed from this one instance.
        /// </summary>
        readonly List<VMControlSettingBindingBase> _vmControlSettingBindings = new List<VMControlSettingBindingBase>();

        /// <summary>
        /// Gives the two list boxes and the recording color panel border the shared foreground
        /// color, and gives the tree panel a solid border. It then multiplies five button and label
        /// image sizes by the DPI scale factor. Each size is read from the control and written
        /// back, so a second call would scale the images again.
        /// </summary>
        private void InitializeCommonControlStyles()
        {
            Trace.LogEnter("SettingsPanel", "InitializeCommonControlStyles");

            lstDictPropVisibleAndOrder.ForeColor = StyleConstants.DefaultForeColor;
            lstDictListVisibleColumns.ForeColor = StyleConstants.DefaultForeColor;

            panChooseRecordingColor.Appearance.BorderColor = StyleConstants.DefaultForeColor;

            panTree.BorderStyle = UIElementBorderStyle.Solid;
#pragma warning disable CS0618 // Typ bzw. Element ist veraltet
            float scaleFactor = DpiHelper.GetScaleFactor(true);
#pragma warning restore CS0618 // Typ bzw. Element ist veraltet
            // Worked example: a 16x16 image at a factor of 1.25 becomes 20x20, and 18x18 becomes
            // 22x22, because the int cast cuts off the fractional part (22.5 becomes 22).
            Size btnWaitingListPathScalesBtnContentSize = btnWaitingListPath.ImageSize;
            btnWaitingListPath.ImageSize = new Size((int)((float)btnWaitingListPathScalesBtnContentSize.Width * scaleFactor),
                (int)((float)btnWaitingListPathScalesBtnContentSize.Height * scaleFactor));
            Size btnDataExchangeFileCreationPathBrowseScalesBtnContentSize = btnDataExchangeFileCreationPathBrowse.ImageSize;
            btnDataExchangeFileCreationPathBrowse.ImageSize = new Size((int)((float)btnDataExchangeFileCreationPathBrowseScalesBtnContentSize.Width * scaleFactor),
                (int)((float)btnDataExchangeFileCreationPathBrowseScalesBtnContentSize.Height * scaleFactor));
            Size btnExtensionPathBrowseScalesBtnContentSize = btnExtensionPathBrowse.ImageSize;
            btnExtensionPathBrowse.ImageSize = new Size((int)((float)btnExtensionPathBrowseScalesBtnContentSize.Width * scaleFactor),
                (int)((float)btnExtensionPathBrowseScalesBtnContentSize.Height * scaleFactor));
            Size lblSRVocExtScheduleExplanationScalesImageSize = lblSRVocExtScheduleExplanation.ImageSize;
            lblSRVocExtScheduleExplanation.ImageSize = new Size((int)((float)lblSRVocExtScheduleExplanationScalesImageSize.Width * scaleFactor),
                (int)((float)lblSRVocExtScheduleExplanationScalesImageSize.Height * scaleFactor));
            Size lblSRAcousticAdaptScheduleExplanationScalesImageSize = lblSRAcousticAdaptScheduleExplanation.ImageSize;
            lblSRAcousticAdaptScheduleExplanation.ImageSize = new Size((int)((float)lblSRAcousticAdaptScheduleExplanationScalesImageSize.Width * scaleFactor),
                (int)((float)lblSRAcousticAdaptScheduleExplanationScalesImageSize.Height * scaleFactor));
        }

        private readonly List<IDisposable> _customControls = new List<IDisposable>();

        #endregion Constructor and events

        #region ISettingsPanel Members and event relays

        /// <summary>
        /// The host does the real work behind these events. Each relay shown here checks for a null
        /// subscriber first, so nothing happens when no one has subscribed.
        /// </summary>
        public event SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationListColumnsVisibilityAndOrder;
        public event SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationPropertiesVisibilityAndOrder;
        public event SettingsClasses.EditUserDefaultDictationPropertiesEventHandler EditUserDefaultDictationProperties;
        public event SettingsClasses.EditRenameByDictationPropertiesEventHandler EditRenameByDictationProperties;
        public event SettingsClasses.RequestDictationPropertiesEventHandler EditPlayRecUserLabels;
        public event SettingsClasses.RequestDictationPropertiesEventHandler EditBarcodeTargetPropertiesIDs;
        public event SettingsClasses.RequestDictationPropertiesEventHandler EditCreateFinishedSubfolderPropertiesIDs;
        public event SettingsClasses.RequestDictationPropertiesEventHandler EditAutoReusedDictationPropertiesIDs;
        public event SettingsClasses.EditEmailContentsEventHandler EditEmailContents;
        public event EditProfileEventHandler EditDeliveryProfile;
        public event SettingsClasses.PurgeEventHandler PurgeNowButtonClicked;
        public event EventHandler CheckSpeechExecUpdateNowButtonClicked;
        public event EventHandler CheckDPMUpdateNowButtonClicked;
        public event EventHandler ConfigureDPMPinCodeButtonClicked;
        public event EventHandler ConfigureDPMPukCodeButtonClicked;
        public event SettingsClasses.DPMRelatedConfigurationEventHandler DPMRelatedConfiguration;
        public event SettingsClasses.SpeechAirRelatedConfigurationEventHandler SpeechAirRelatedConfiguration;
        public event SettingsClasses.SpeechOneRelatedConfigurationEventHandler SpeechOneRelatedConfiguration;
        public event SettingsClasses.SpeechKitTestServerConnectionEventHandler SpeechKitTestServerConnection;
        /// <summary>
        /// Func-typed events return a value to the panel. With several subscribers, only the last
        /// handler's return value arrives.
        /// </summary>
        public event Func<int> GetLanguageSettingsForPSAM;
        public event SettingsClasses.SpeechMikeRelatedConfigurationEventHandler SpeechMikeRelatedConfiguration;
        public event SettingsClasses.MasterPassword2AuthorProfileEventHandler MasterPasswordChanged;
        public event LinkLabelLinkClickedEventHandler SoundsAndAudioDevicesPropertiesLinkLabelClicked;
        public event Action<string, int> TestBackEndConnectionClick;
        public event VoidDelegate DPMDeviceReset;
        public event LinkLabelLinkClickedEventHandler MSSapiEngineSettingsLinkLabelClicked;
        public event VoidDelegate SrSapiClick;
        public event VoidDelegate SrDragonClick;
        public event TemplatedVoidTwoParamsDelegate<bool, bool> SrNoneClick;
        public event TemplatedVoidDelegate<bool> SrDragonResetClick;
        public event TemplatedVoidDelegate<TreeNodeKeysEnum> SettingsPageChange;
        public event TemplatedVoidDelegate<string> SrDragonUserChange;
        public event TemplatedVoidDelegate<DragonProfile> DragonTrainProfileClick;
        public event DpmConnectionStatusChangedEventHandler DpmConnectionStatusChanged;
        public event EventHandler AfterDragonWrapperReset;
        public event Func<string, Image> GetTreeNodeImage;
        public event Action<SpeechMagicArgs> RequestSpeechMagicFuntionality;
        public event Func<CheckExtensionsEventArgs, int> CheckExtensionsRequested;
        public event Func<string, string> ExtensionEnabled;
        public event Func<bool> CheckMasterDataAssignmentsLoaded;

        #region UserDataHandling

        /// <summary>
        /// Hosts a WPF user control inside the Windows Forms element host. Assigning a control
        /// hooks its setting-change notification and, for admin styles, its right-click handling.
        /// </summary>
        public System.Windows.Controls.UserControl ToolbarCustomizingControl 
        { 
            get
            {
                // The 'as' cast returns null when the hosted child is not a WPF UserControl.
                return wpfEHToolbarCustomizor.Child as System.Windows.Controls.UserControl;
            }
            set
            {
                wpfEHToolbarCustomizor.Child = value;
                if (value != null)
                {
                    ISettingModifier settingModifier = value.DataContext as ISettingModifier;
                    if (settingModifier != null)
                    {
                        settingModifier.SettingChanged += OnSettingsChanged;
                    }

                    // WorkingStyle is read at the moment of assignment, so it must be set before
                    // this property; otherwise the admin right-click handling is not attached.
                    if (WorkingStyle != SettingsWorkingStyleEnum.USER)
                    {
                        value.PreviewMouseRightButtonUp += ToolbarCustomizingControl_PreviewMouseRightButtonUp;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a WPF right-button release into a Windows Forms MouseEventArgs, so the same admin
        /// handlers used for Windows Forms controls also serve the toolbar customizer. Only
        /// SYSTEM_ADMIN and SINGLE_USER_ADMIN get a handler. For other styles the event is left
        /// unhandled and WPF routing goes on as normal.
        /// </summary>
        private void ToolbarCustomizingControl_PreviewMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "ToolbarCustomizingControl_PreviewMouseRightButtonUp");
            MouseEventHandler handler = null;
            if (WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                handler = onAdminDefaultableControlMouseUp;
            }
            else if (WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                handler = onAdminDefaultableControlMouseUpForSingleUserAdmin;
            }

            if (handler != null)
            {
                // Marking the event handled stops WPF from routing the right-click any further.
                e.Handled = true;
                // The position is taken relative to the hosted child, and the cast to int
                // truncates it: a point at 12.7, 40.2 becomes 12, 40. The wheel delta is always 0.
                var point = e.GetPosition(wpfEHToolbarCustomizor.Child);
                handler(wpfEHToolbarCustomizor, new MouseEventArgs(System.Windows.Forms.MouseButtons.Right, e.ClickCount, (int)point.X, (int)point.Y, 0));
            }
        }

        /// <summary>
        /// Relays a Dragon profile training request to the host, if a subscriber exists.
        /// </summary>
        private void OnDragonTrainProfileClick(DragonProfile profile)
        {
            Trace.LogEnter("SettingsPanel", "OnDragonTrainProfileClick");

            if (DragonTrainProfileClick != null)
            {
                DragonTrainProfileClick(profile);
            }
        }

        public IDpmAccessor DpmConnectionStatus { get; set; }
        public IWorklistFunctionality WorklistFunctionality { get; set; }

        /// <summary>
        /// Stores the flag and, when the speech recognition view model already exists, copies the
        /// value to it. If the view model is null, only the field is updated.
        /// </summary>
        public bool IsDpmConnected
        {
            get
            {
                return _isDpmConnected;
            }
            set
            {
                _isDpmConnected = value;
                if (_srViewModel != null)
                {
                    _srViewModel.IsDpmConnected = value;
                }
            }
        }

        /// <summary>
        /// Read-only access to the speech recognition view model. It can be null, which is why
        /// IsDpmConnected checks it before use.
        /// </summary>
        public SrViewModel SrViewModel
        {
            get
            {
                return _srViewModel;
            }
        }

        /// <summary>
        /// Getting will return the update proxy info entered in the UI.
        /// </summary>
        [Browsable(false)]
        internal SWUpdaterProxyInfo UpdaterProxyInfoFromUI
        {
            get
            {
                // The port is 0 when the proxy checkbox is cleared or the numeric editor is empty.
                // For example, with the box cleared and 8080 typed, the port is still 0. The
                // address text is passed on whatever the checkbox state.
                int updateProxyPort = this.chkUpdUseProxy.Checked && this.unumUpdProxyPort.Value != null ? (int)this.unumUpdProxyPort.Value : 0;
                return new SWUpdaterProxyInfo(this.chkUpdUseProxy.Checked, this.txtUpdProxyAddress.Text, updateProxyPort);
            }
        }

        /// <summary>
        /// The base value is set first, then copied to the folder list panel and the control access
        /// helper, so all three use the same style.
        /// </summary>
        public override SettingsWorkingStyleEnum WorkingStyle
        {
            get
            {
                return base.WorkingStyle;
            }
            set
            {
                base.WorkingStyle = value;
                panFolderList.WorkingStyle = value;
                this._controlAccessHelper.WorkingStyle = value;
            }
        }

        /// <summary>
        /// sets the value for DPMConfigLocked
        /// </summary>
        [Browsable(false)]
        public bool DPMConfigLocked
        {
            set
            {
                this.m_bDPMConfigLocked = value;
            }
        }
        #endregion Userdata handling

        [Browsable(false)]
        public override enWorklistUserRoleEnum UserRole
        {
            get
            {
                return base.UserRole;
            }
            // The hotkey configuration is switched to author mode only for the Author role.
            // addTabToHelpIDRelations runs after the base value is stored, so it sees the new
            // role.
            set
            {
                base.UserRole = value;
                panFolderList.UserRole = value;
                hotKeyConfiguration.IsAuthor = value == enWorklistUserRoleEnum.Author;

                addTabToHelpIDRelations();
            }
        }

        public System.Windows.Forms.ErrorProvider ErrorProvider
        {
            get { return errProvider; }
        }

        public System.Windows.Forms.ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }

        [Browsable(false)]
        public string ActiveAuthorProfileText
        {
            set
            {
                profAuthor.DefaultProfileText = value;
            }
        }

        [Browsable(false)]
        private bool IsAuthor
        {
            get
            {
                return UserRole == enWorklistUserRoleEnum.Author;
            }
        }

        [Browsable(false)]
        public bool PurgeNowEnabled
        {
            set
            {
                lnkLblPurgeNow.Enabled = value;
            }
        }

        public bool IsSRLicenseAvailable { get; set; }

        [Browsable(false)]
        public string DragonRecognizerDetailedError
        {
            // A null or empty value clears the warning icon and the label text. Any other text
            // shows the label with a warning icon at its top-left.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    CommonErrorHelper.ClearErrorProvider(warningProvider, lblDragonErrorDescription);
                    lblDragonErrorDescription.Text = "";
                }
                else
                {
                    // The tops match only in the starting layout, so the one-time layout shift
                    // runs on the first error only. Example: a label at Top 100 and Height 20
                    // moves the link to Top 126 (Bottom 120 + 6) and makes the group box 26 pixels
                    // taller. Clearing the error later leaves this layout as it is.
                    if (lnkSrEnableSrDuringDPMDownload.Top == lblDragonErrorDescription.Top)
                    {
                        lnkSrEnableSrDuringDPMDownload.Top = lblDragonErrorDescription.Bottom + 6;
                        grbSrSettings.Height += lblDragonErrorDescription.Height + 6;
                        lblDragonErrorDescription.Visible = true;
                    }
                    CommonErrorHelper.SetErrorProvider(warningProvider, lblDragonErrorDescription, value,
                                                       ErrorIconAlignment.TopLeft, 5);
                    lblDragonErrorDescription.Text = value;
                }
            }
        }

        [Browsable(false)]
        public Dictionary<FolderType, Image> FolderIcons
        {
            set
            {
                this.panFolderList.FolderIcons = value;
            }
        }

        [Browsable(false)]
        public bool FolderConfigLocked
        {
            // Works one way: setting true makes the folder list read-only. Setting false while it
            // is already read-only returns at once, so this property cannot unlock the list.
            set
            {
                if (!value && panFolderList.ReadOnly)
                {
                    return;
                }

                panFolderList.ReadOnly = value;
            }
        }

        [Browsable(false)]
        public override int HelpID
        {
            // Looks up the active tab's key in the tab-to-help map and returns the help ID found
            // there. If no tab is active or the key is not in the map, it falls back to the base
            // help ID.
            get
            {
                if (TabCtrl.ActiveTab != null)
                {
                    string tabKey = TabCtrl.ActiveTab.Key;
                    if (m_hshTabToHelpIDRelation.ContainsKey(tabKey))
                    {
                        return m_hshTabToHelpIDRelation[tabKey];
                    }
                }
                return base.HelpID;
            }
        }

        /// <summary>
        /// Maps a tab key to its help ID, with a starting capacity of 25 entries.
        /// </summary>
        private Dictionary<string, int> m_hshTabToHelpIDRelation = new Dictionary<string, int>(25); // (key)tabkey, (val)helpID

        /// <summary>
        /// These editors are created by field initialisers, so they exist before the constructor
        /// body and InitializeComponent run.
        /// </summary>
        private ExecUltraTextEditorCommonStyle txtDPMRenameDownloadedDictFilenameSeparator = new ExecUltraTextEditorCommonStyle();
        private ExecUltraTextEditorCommonStyle txtDictRenameNewDictFilenameSeparator = new ExecUltraTextEditorCommonStyle();
        private ExecUltraTextEditorCommonStyle txtWLFTPActiveFTPProfileID = new ExecUltraTextEditorCommonStyle();
        private ExecUltraTextEditorCommonStyle txtRulesActiveAuthorProfileName = new ExecUltraTextEditorCommonStyle();

        private bool m_bFirstPaint = true;

        [Browsable(false)]
        public virtual string[] DialupProfiles
        {
            // Adds only the names that are not already in the combo box. Existing entries are
            // never removed, and a name repeated in the input is added once. A null array throws
            // when the foreach starts.
            set
            {
                foreach (string profileName in value)
                {
                    if (!cmbDelDialUpProfile.Items.Contains(profileName))
                    {
                        cmbDelDialUpProfile.Items.Add(profileName);
                    }
                }
            }
        }

        public void btnSrResetDragon_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrResetDragon_Click");
            ResetDragonConfirmation();
        }

        private void btnSrOfflineReset_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrOfflineReset_Click");
            ResetDragonConfirmation();
        }

        private void btnSrExternalReset_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnSrExternalReset_Click");
            ResetDragonConfirmation();
        }

        /// <summary>
        /// Shared by the three Dragon reset buttons. Nothing happens unless the user answers Yes to
        /// the warning.
        /// </summary>
        private void ResetDragonConfirmation()
        {
            Trace.LogEnter("SettingsPanel", "ResetDragonConfirmation");

            if (MessageBox.Show(UICommonStrings.WARNING_SR_DRAGON_WILL_BE_RESET,
                                CommonStrings.WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // The progress form is created here only if none exists yet. Its label and caption
                // are set only when it is created.
                if (_frmProgress == null)
                {
                    _frmProgress = new FrmInitSREngine();
                    _frmProgress.LabelText = UICommonStrings.TEXT_INITIALIZING_DRAGON;
                    _frmProgress.FormText = UICommonStrings.TEXT_INITIALIZING;
                }
                // ResetDragonSecondPaint is attached to the form's SecondPaint event before the
                // modal dialog opens, so it can run while the progress dialog is showing.
                _frmProgress.SecondPaint += ResetDragonSecondPaint;
                _frmProgress.ShowDialog(this.ParentForm);
                // Clearing the field after the dialog closes makes the next confirmed reset create
                // a new progress form.
                _frmProgress = null;
            }
        }

        public global::SpeechExec.Recognition.Common.Enums.RecognizerType ActiveRecognizerType { get; set; }

        /// <summary>
        /// True for every working style except USER, so it covers both SINGLE_USER_ADMIN and
        /// SYSTEM_ADMIN. isSysAdmin below is true only for SYSTEM_ADMIN.
        /// </summary>
        private bool isAdmin
        {
            get
            {
                return WorkingStyle != SettingsWorkingStyleEnum.USER;
            }
        }

        private bool isSysAdmin
        {
            get
            {
                return WorkingStyle == SettingsWorkingStyleEnum.SYSTEM_ADMIN;
            }
        }

        #region User setting properties

        public string MasterPassword
        {
            get
            {
                return txtEncrEncryptPassword.Text;
            }
        }

        [Browsable(false)]
        public VisPropCheckItem[] VisDictationProperties
        {
            set
            {
                m_visDictProperties = value;
            }
        }

        [Browsable(false)]
        public ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection SelectableColumns
        {
            set
            {
                filterListPanel.SelectableColumns = value;
            }
        }

        [Browsable(false)]
        public ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection SelectableDictListColumns
        {
            set
            {
                m_dictListColumns = value;
            }
        }

        [Browsable(false)]
        public string[] SelectableDictPropsForCommandLine
        {
            set
            {
                _selectableDictPropsForCommandLine = value;
            }
        }

        /// <summary>
        /// The getter is private: the host can set these flags, but only the panel reads them.
        /// </summary>
        [Browsable(false)]
        public bool ShowDs2RecordingFormat { private get; set; }

        [Browsable(false)]
        public bool DisplayAudioSettingsInSpeechExec { private get; set; }

        [Browsable(false)]
        public int DefaultEnterpriseLicenseServerPort { get; set; }

        [Browsable(false)]
        public int DefaultEnterpriseBackendServerPort { get; set; }
        #endregion User setting properties

        #region private and protected fields

        /// <summary>
        /// Stays UNKNOWN until the host sets OperatingMode, and the setter also forwards the value
        /// to the folder list panel.
        /// </summary>
        protected enOperatingMode m_operatingMode = enOperatingMode.UNKNOWN;

        public enOperatingMode OperatingMode
        {
            get
            {
                return m_operatingMode;
            }
            set
            {
                m_operatingMode = value;
                panFolderList.OperatingMode = value;
            }
        }

        #endregion private and protected fields

        #region Browse for folder handlers

        private void btnNotifBrowseForSound_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "onGenericBrowseForSoundClick");
            browseForFile(CommonStrings.FILE_FILTER_WAV_FILES, txtNotifSoundNotificationFileSpec);
        }

        #endregion Browse for folder handlers

        #region Author Settings

        private ValdeZa.SpeechExec.UICommon.UIHelper.DictPropIDSelectorHelper _dictPropIdSelectorHelper = new ValdeZa.SpeechExec.UICommon.UIHelper.DictPropIDSelectorHelper();

        private List<Control> notLockableBySystemAdminAuthor = new List<Control>();
        private List<Control> notLockableBySystemAdminTrans = new List<Control>();

        /// <summary>
        /// The dialog title depends on the role: the encrypt title for authors, the decrypt title
        /// otherwise. PasswordHelper checks the input when the user presses OK.
        /// </summary>
        private void btnDictConfigureEncryptPasswordAuthor_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDictConfigureEncryptPasswordAuthor_Click");

            using (FrmPwdDlg frmPwdDlg = new FrmPwdDlg())
            {
                frmPwdDlg.Text = IsAuthor ?
                    UICommonStrings.TITLE_CHANGE_ENCR_PASSWORD : UICommonStrings.TITLE_CHANGE_DECR_PASSWORD;
                frmPwdDlg.OKButtonClick += new System.ComponentModel.CancelEventHandler(ValdeZa.SpeechExec.UICommon.UIHelper.PasswordHelper.commonOnEncryPwdOKButtonClick);
                // Any result other than Cancel is taken as accepted. Writing the text box fires
                // TextChanged, which enables the Clear button and updates the extension encryption
                // warning.
                if (DialogResult.Cancel != frmPwdDlg.ShowDialog(this.FindForm()))
                {
                    txtEncrEncryptPassword.Text =
                        frmPwdDlg.NewPassword1;

                    if (MasterPasswordChanged != null)
                    {
                        // The author profile is looked up by the name from
                        // getUserDisplayNameOrDomainName. If the lookup does not give an
                        // AuthorProfile, no event is raised, but the text box still holds the new
                        // password.
                        AuthorProfile authProf = profAuthor.Profiles[getUserDisplayNameOrDomainName()] as AuthorProfile;
                        if (authProf != null)
                        {
                            MasterPasswordChanged.Invoke(authProf, frmPwdDlg.NewPassword1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the user confirms, the password text is emptied and MasterPasswordChanged is
        /// raised with an empty string for the same author profile as when the password is set.
        /// </summary>
        private void btnDictClearEncryptPasswordAuthor_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDictClearEncryptPasswordAuthor_Click");
            if (showWarningMsgBox(UICommonStrings.WARNING_BEFORE_DELETING_MASTER_PASSWORD,
                MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                txtEncrEncryptPassword.Text = "";
                if (MasterPasswordChanged != null)
                {
                    AuthorProfile authProf = profAuthor.Profiles[getUserDisplayNameOrDomainName()] as AuthorProfile;
                    if (authProf != null)
                    {
                        MasterPasswordChanged.Invoke(authProf, "");
                    }
                }
            }
        }

        /// <summary>
        /// The Clear button is enabled only while a password is entered, and the encryption warning
        /// visibility is recalculated on every change.
        /// </summary>
        private void txtEncrEncryptPassword_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "txtEncrEncryptPassword_TextChanged");
            this.btnDictClearEncryptPasswordAuthor.Enabled = txtEncrEncryptPassword.Text != "";
            SetExtensionEncryptionWarningVisibility();
        }

        /// <summary>
        /// Picks the user name in this order: the default author profile name for an author in a
        /// pro app type, then the custom display name if that option is checked and the text is not
        /// empty, then the environment user name. It returns an empty string if the environment is
        /// not available.
        /// </summary>
        private string getUserDisplayNameOrDomainName()
        {
            Trace.LogEnter("SettingsPanel", "getUserDisplayNameOrDomainName");

            // Example: a non-author with the custom option checked but an empty text box skips the
            // first two steps and gets the environment user name.
            if (IsAuthor && IsProAppType)
            {
                return profAuthor.DefaultProfileName;
            }

            string userName = "";
            if (radUseCustomUserName.Checked)
            {
                userName = txtUserDisplayedName.Text;
            }

            if (userName != "")
            {
                return userName;
            }

            if (SpeechExecEnvironment.I == null)
            {
                return "";
            }
            return SpeechExecEnvironment.I.UserName;
        }

        /// <summary>
        /// Shows help only when the panel sits on an FrmBase that has a help wrapper. In every
        /// other case the call does nothing.
        /// </summary>
        private void ShowHelp(int helpId)
        {
            Trace.LogEnter("SettingsPanel", "ShowHelp", "helpId = {0}", helpId);

            FrmBase frm = FindForm() as FrmBase;
            if (frm != null)
            {
                if (frm.HelpWrapperObject != null)
                {
                    frm.HelpWrapperObject.Help(helpId);
                }
            }
        }
        #endregion Author Settings

        private void btnBehBrowseExtApp1_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnBehBrowseExtApp1_Click");
            browseForFile(CommonStrings.FILE_FILTER_ALL_FILES, txtBehExtApp1FileSpec);
        }

        #region DPM


        private void btnDPMBrowsePath_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "btnDPMBrowsePath_Click");

            // An empty result means the dialog was cancelled or returned no path, and then the
            // current text is kept.
            string path = this.BrowseForFolder(txtDPMManuallyAssignedPath.Text);

            if (!String.IsNullOrEmpty(path))
            {
                txtDPMManuallyAssignedPath.Text = path;
            }
        }

        private string BrowseForFolder(string folderPath)
        {
            return this.BrowseForFolder(folderPath, string.Empty);
        }

        /// <summary>
        /// Shows the shared folder dialog starting at folderPath. It returns the selected path, or
        /// an empty string on cancel or when the selection is empty.
        /// </summary>
        private string BrowseForFolder(string folderPath, string description)
        {
            Trace.LogEnter("SettingsPanel", "BrowseForFolder", "{0}, {1}", folderPath, description);

            // The helper gets the settings object only if it is UserSettings; otherwise the 'as'
            // cast passes null.
            CommonFolderDialogHelper dialogHelper = new CommonFolderDialogHelper(this.SettingsObject as ValdeZa.SpeechExec.Common.UserSettings.UserSettings);
            using (global::SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog folderDialog = dialogHelper.getFolderBrowserdialog(folderPath, description))
            {
                if (folderDialog.ShowDialog(this.FindForm()))
                {
                    // A failure while saving the last browsed path is only logged, so the user's
                    // selection is still returned.
                    try
                    {
                        dialogHelper.SaveLastBrowsedPath(folderDialog.SelectedPath);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogDebug(ex);
                    }

                    if (!(folderDialog.SelectedPath == ""))
                    {
                        return folderDialog.SelectedPath;
                    }
                }
            }
            return string.Empty;
        }

        #endregion DPM

        /// <summary>
        /// Reads the purge settings and raises PurgeNowButtonClicked. The values are archive flag,
        /// days and keep-documents, followed by the same three for backup.
        /// </summary>
        private void lnkLblPurgeNow_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SettingsPanel", "lnkLblPurgeNow_Click");
            if (PurgeNowButtonClicked != null)
            {
                bool bPurgeArchived = false;
                bool bPurgeBacked = false;

                // In "purge all" mode one checkbox enables both archive and backup. Otherwise each
                // folder has its own checkbox.
                if (radWLPurgeAll.Checked)
                {
                    bPurgeArchived = bPurgeBacked = chkWLPurgingEnableAllFolders.Checked;
                }
                else
                {
                    bPurgeArchived = chkWLPurgingArchiveEnabled.Checked;
                    bPurgeBacked = chkWLPurgingBackupEnabled.Checked;
                }

                // If no folder is enabled, an error box appears and no event is raised.
                if (!bPurgeArchived && !bPurgeBacked)
                {
                    MessageBox.Show(UICommonStrings.WARNING_NO_FOLDER_MARKED_TO_PURGE,
                                    UICommonStrings.SETT_UPD_SPEECHEXEC,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Example for "purge all" mode: checked, 30 days and keep-docs on gives (true, 30,
                // true, true, 30, true), because the same days and keep-docs values are sent for
                // both folders.
                if (radWLPurgeAll.Checked)
                {
                    int iPurgeDays = (int)unumWLPurgeDays.Value;
                    bool bKeepDocs = chkWLDontPurgeAttachedDocs.Checked;

                    PurgeNowButtonClicked(bPurgeArchived, iPurgeDays, bKeepDocs, bPurgeBacked, iPurgeDays, bKeepDocs);
                }
                else
                {
                    PurgeNowButtonClicked(bPurgeArchived, (int)unumWLPurgingArchiveDays.Value,
                                          chkWLPurgingArchiveKeepDocs.Checked,
                                          bPurgeBacked, (int)unumWLPurgingBackupDays.Value, chkWLPurgingBackupKeepDocs.Checked);
                }
            }
        }

        #endregion ISettingsPanel Members and event relays

        #region Properties

        public bool FolderSettingsChanged
        {
            get
            {
                return panFolderList.SettingsChanged;
            }
        }

        #region DPM

        /// <summary>
        /// True when the manual-path radio state or the manual path text differs from the stored
        /// values. Example: stored manual false and the radio now checked gives true, whatever the
        /// path.
        /// </summary>
        public bool DpmManualPathSettingsChanged
        {
            get
            {
                return _dpmIsManualPath != this.radDPMAssignPathManual.Checked ||
                    !StringHelper.compare(_dpmManualPath, txtDPMManuallyAssignedPath.Text, true);
            }
        }
        #endregion DPM

        #endregion Properties

        #region Folder Config

        public System.Collections.Specialized.StringCollection RelationshipFolderIDs
        {
            set
            {
                panFolderList.RelationshipFolderIDs = value;
            }
        }
        #endregion Folder Config

        #region Selected Node/Selected Tab Page

        /// <summary>
        /// Only the WL_LAYOUT node has a selectable inner tab. The getter returns Filtering only
        /// when that node and its filters tab are both selected, and None otherwise.
        /// </summary>
        public SelectableTabPage SelectedTabPageInNode
        {
            get
            {
                if (SelectedTreeNodeKey == TreeNodeKeysEnum.WL_LAYOUT.ToString())
                {

                    if (tpWLLayoutDictListFilters.Tab.Selected)
                    {
                        return SelectableTabPage.Filtering;
                    }
                }

                return SelectableTabPage.None;
            }
            // Only Filtering is acted on, and only while WL_LAYOUT is the selected node. Setting
            // None does not deselect the filters tab.
            set
            {
                if (value == SelectableTabPage.Filtering)
                {
                    if ((SelectedTreeNodeKey == TreeNodeKeysEnum.WL_LAYOUT.ToString()))
                    {
                        tpWLLayoutDictListFilters.Tab.Selected = true;
                    }
                }
            }
        }

        #endregion Selected Node/Selected Tab Page

        #region Statics

        /// <summary>
        /// Null until the host assigns a list.
        /// </summary>
        public List<string> EnabledCriteriaPropIdsForDpmSr { get; set; }

        #endregion Statics
    }
}
