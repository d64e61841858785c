/*
 * Sets up the system configuration form of the enterprise manager: a tree of tool nodes on the
 * left, tab pages on the right, group and user grids with search panels, and panels for the
 * license server, SpeechMagic, SpeechLive and mobile service settings. The constructor runs the
 * designer setup, measures button spacing, wires both search panels and stores the logged-in
 * admin, then calls Initialize. Initialize builds the tree, disables the group and user buttons,
 * loads the license server settings, styles both grids, builds the context menus, selects the
 * groups-and-users node and registers events. It then shows or hides controls by the admin's role
 * and hosts the SpeechLive and mobile service views. _authenticatedAdmin is shared state read by
 * the role checks, so it must be set before Initialize runs. _emsSettingsVM, created late in
 * Initialize, backs CanUseEMSForADSync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using System.Drawing.Design;
using System.IO.Compression;


using System.Security.Cryptography;


using System.Xml.Serialization;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.Misc;
using Infragistics.Win.UIElementExtensions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.EMS;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.SpeechLiveService;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using SpExec.Enterprise.ADSync.Common;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;


namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmSysConfMain : FrmBase
    {
        /// <summary>
        /// Keys for the nodes of treeObject; Initialize looks up NODEKEY_GROUPS_AND_USERS through
        /// the Nodes indexer, so each key has to match the key its node was added under exactly.
        /// </summary>
        private const string NODEKEY_DICT_PROPS = "DICT_PROPS";
        private const string NODEKEY_LOGIN = "LOGIN";
        private const string NODEKEY_GROUPS_AND_USERS = "GROUPS_AND_USERS";
        private const string NODEKEY_RELATIONSHIPS = "RELATIONSHIPS";
        private const string NODEKEY_SYSTEM_SETTINGS = "SYSTEM_SETTINGS";
        private const string NODEKEY_SPEECHMAGIC_SETTINGS = "SPEECHMAGIC_SETTINGS";

        private const string NODEKEY_PERFORM_AD_SYNC = "PERFORM_AD_SYNC";
        private const string NODEKEY_CREATE_GROUPS_AND_USERS_IN_AD = "CREATE_GROUPS_AND_USERS_IN_AD";
        private const string NODEKEY_USER_MOBILE_DEVICE_ASSIGNMENTS = "USER_MOBILE_DEVICE_ASSIGNMENTS";
        private const string NODEKEY_SPEECHLIVE_SERVICE = "SPEECHLIVE_SERVICE";
        private DataTable _dtGroups = null;
        private DSUser.T_UserDataTable _dtUsersOfGroup_AuthorsFilter = null;
        private DSUser.T_UserDataTable _dtUsersOfGroup_TransFilter = null;
        private DSUser.T_UserDataTable _dtUsersOfGroup_AllFilter = null;
        private ContextMenuStrip _ctxMenuGroups = null;
        private ContextMenuStrip _ctxMenuUsers = null;
        /// <summary>
        /// Light blue used as the back color of the license server port editor in Initialize.
        /// </summary>
        private readonly System.Drawing.Color DefaultTextBoxBackColor = Color.FromArgb(207, 222, 240);  // #cfdef0

        /// <summary>
        /// Admin who logged in. A null value counts as a full admin: IsGroupAdminLoggedIn returns
        /// false and the SpeechLive panel stays visible.
        /// </summary>
        private ADUser _authenticatedAdmin;

        private bool _isADSyncAllowed;
        private EMSSettingsForGroupsAndUsersVM _emsSettingsVM = null;
        private UltraGridRow[] selectedRowsBeforeSelectionUpdate;
        private SpeechLiveServicesPanelVM _speechLiveServicePanelVM;
        /// <summary>
        /// Vertical gap in pixels between the delete and edit buttons of each button column,
        /// measured from the designer layout in the constructor.
        /// </summary>
        private int groupSettingsButtonSpace;
        private int userSettingsButtonSpace;

        private IContainer components;
        private SplitContainer splitContainer1;
        private ExecUltraTree treeObject;
        private UltraTabControl TAB;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl tpDictProps;
        private Label lblGroupSpecPropertyValuesExplanation;
        private UltraButton btnShowGroupSpecDictProps;
        private UltraLabel lblGroupSpecificPropertyValues;
        private Label lblDictPropConfigExplanation;
        private UltraLabel lblDictationPropertyDefinitions;
        private UltraButton btnShowDictPropConfig;
        private UltraTabPageControl tpLogin;
        private UltraLabel lblLoginSecurityLevelValue;
        private Label lblLoginSecurityLevel;
        private UltraLabel lblLoginTypeValue;
        private Label lblLoginType;
        private UltraLabel lblCurrentLoginSettings;
        private UltraTabPageControl tpRelationships;
        private Label lblRelationshipsExplanation;
        private UltraLabel lblRelationships;
        private UltraButton btnEditRelationships;
        private UltraTabPageControl tpGroupsAndUsers;
        private Button btnEditUser;
        private Button btnMoveUsers;
        private Button btnDeleteUsers;
        private Button btnCreateUsers;
        private Label lblAssignedUsers;
        private Button btnEditGroupDefaults;
        private Button btnDeleteGroup;
        private Button btnNewGroup;
        private UltraLabel lblGroups;
        private Button btnClose;
        private UltraTabControl tabAssignedUsers;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        private Button btnRenameGroup;
        private ExecUltraGrid griGroups;
        private UltraButton btnShowLoginSettings;
        private UltraTabPageControl tpAssignedUsersAuthors;
        private UltraTabPageControl tpAssignedUsersTrans;
        private UltraTabPageControl tpAssignedUsersAll;
        private ContextMenuStrip ctxMenuChooseUserCreationType;
        private ToolStripMenuItem ctxMenuCreateNewUser;
        private ToolStripMenuItem ctxMenuCreateNewUsersFromADGroups;
        private UltraGroupBox grpTree;
        private UltraGroupBox grpGroups;
        private UltraLabel lblUserRelWarning;
        private Button btnCopyUsers;
        private Button btnCopyGroup;
        private UltraTabPageControl tpSystemSettings;
        private UltraLabel lblAllowADSynchronizationHeader;
        private Label lblAllowADSynchronizationExplanation;
        private UltraButton btnAllowADSynchronization;
        private UltraButton btnSwitchToExpertMode;
        private UltraLabel lblOperatingModeHeader;
        private UltraLabel lblCurrentOperatingMode;
        private UltraLabel lblOperatingModeText;
        private Panel panOperatingMode;
        private UltraLabel lblCurrentOperatingModeValue;
        private Panel panADSync;
        private UltraLabel lblCurrentADSyncAllowedStateValue;
        private UltraLabel lblCurrentADSyncAllowedState;
        private UltraLabel ultraLabel3;
        private Panel panOperatingModeSettings;
        private Panel panADSyncSettings;
        private Panel panGroupDictPropSettings;
        private Panel panSystemDictPropSettings;
        private Panel panUseDisplayedUserNameSettings;
        private UltraLabel lblUseDisplayedUserNameHeader;
        private Label lblUseDisplayedUserNameExplanation;
        private UltraCheckEditor chkUseDisplayedUserName;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage6;
        private ExecUltraGrid griUsersOfGroup;
        private UltraTabPageControl tpAssignedUsersAD;
        private Panel panDefaultGroupSettings;
        private UltraNumericEditor nupdEntLicServerPort;
        private UltraTextEditor txtEntLicServerAddress;
        private Label lblEntLicServerExplanation;
        private UltraLabel lblDefaultGroupSettingsHeader;
        private UltraTextEditor txtBrowseDefaultSECentralDictRootPath;
        private Label lblDefaultSECentralDictRootPathExplanation;
        private UltraButton btnBrowseDefaultSECentralDictRootPath;
        private Label lblEntLicServerAddress;
        private Label lblEntLicServerPort;
        private UltraButton btnEntLicSettingsSave;
        private UltraTabPageControl tpSpeechMagicSettings;
        private Panel panel1;
        private UltraTextEditor txtSpeechMagicDataSyncServers;
        private UltraLabel lblSpeechMagicServerSettings;
        private UltraTextEditor txtSpeechMagicRemoteSMAPIServers;
        private Label lblSpeechMagicServerSettingsDescription;
        private Label lblSpeechMagicDataSyncServers;
        private Label lblSpeechMagicRemoteSMAPIServers;
        private UltraButton btnSpeechMagicConnectAndSync;
        private ErrorProvider errorProvider;
        private UltraButton btnSpeechMagicServerSave;
        private Panel panel2;
        private UltraButton btnSpeechMagicCreateSpeechExecUsers;
        private UltraLabel ultraLabel1;
        private Label label2;
        private ErrorProvider warningProvider;
        private UltraTabPageControl tpUserMobileDeviceAssignments;
        private Panel panel3;
        private UltraLabel lblUserMobileDeviceAssignments;
        private UltraButton btnEditMobileDeviceAssignments;
        private UltraButton btnRefreshMobilDeviceInfos;
        private ExecLinkLabel lnklblMobileDeviceAssignmentExplanation;
        private SearchPanel spUsers;
        private SearchPanel spGroups;
        private UltraPanel panEMSSettings;
        private System.Windows.Forms.Integration.ElementHost ehMobileService;
        private UltraLabel lblEMSSettings;
        private UltraTabPageControl tpSpeechLiveService;
        private Panel panel4;
        private UltraLabel lblSpeechLiveServiceTitle;
        private Label lblSpeechLiveServiceWarning;
        private System.Windows.Forms.Integration.ElementHost ehSpeechLiveService;
        private Label lblPendingFolderDisplayedUserNamesExplanation;
        private ComboBox cmbPendingFolderDisplayedUserNameModes;

        #region Constructor

        internal FrmSysConfMain(ADUser authenticatedAdmin, MobileServiceLicenseManager mobileServiceLicenseManager)
        {
            Trace.LogEnter("FrmSysConfMain", "FrmSysConfMain");
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // With FixedPanel.None, both panes of the split container resize proportionally when
            // the form is resized.
            this.splitContainer1.FixedPanel = FixedPanel.None;
            // Measured right after InitializeComponent, before Initialize moves
            // btnEditGroupDefaults for group admins, so the gap reflects the designer layout. For
            // example, a delete button ending at 120 and an edit button starting at 130 give a gap
            // of 10.
            this.groupSettingsButtonSpace = this.btnEditGroupDefaults.Top - this.btnDeleteGroup.Bottom;
            this.userSettingsButtonSpace = this.btnEditUser.Top - this.btnDeleteUsers.Bottom;
            this.spGroups.SearchValueChanged += spGroups_OnSearchValueChanged;
            this.spGroups.WaterMarkText = SpeechExec.Enterprise.EnterpriseManager.Properties.EMStrings.TEXT_SEARCH_FOR_GROUPS;
            this.spGroups.WaterMarkTextVisible = true;
            this.spUsers.SearchValueChanged += spUsers_OnSearchValueChanged;
            this.spUsers.WaterMarkText = SpeechExec.Enterprise.EnterpriseManager.Properties.EMStrings.TEXT_SEARCH_FOR_USERS;
            this.spUsers.WaterMarkTextVisible = true;

            // Has to be stored before Initialize, because Initialize reads IsGroupAdminLoggedIn
            // and the admin's role to decide which controls to show.
            _authenticatedAdmin = authenticatedAdmin;

            Initialize(mobileServiceLicenseManager);
        }

        #endregion

        /// <summary>
        /// True only for a non-null admin whose role is GroupAdmin; a null admin or a SuperAdmin
        /// yields false.
        /// </summary>
        private bool IsGroupAdminLoggedIn
        {
            get
            {
                return _authenticatedAdmin != null && _authenticatedAdmin.Role == ADUserRole.GroupAdmin;
            }
        }

        /// <summary>
        /// Needs exactly one selected group row. No selection or several selected rows give false;
        /// otherwise the group name comes from the row's name cell text and the decision goes to
        /// IsGroupEditableByAdmin.
        /// </summary>
        private bool IsCurrentGroupEditableByAdmin
        {
            get
            {
                string groupName = string.Empty;
                //Get selected group name
                Selected selected = griGroups.Selected;
                if (selected == null || selected.Rows.Count != 1)
                {
                    return false;
                }
                else
                {
                    UltraGridRow row = selected.Rows[0];
                    if (row != null)
                    {
                        groupName = row.Cells[GroupManager.COLUMN_GROUP_NAME].Text;
                        return IsGroupEditableByAdmin(groupName);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Can Use EMSServer for ADSYNC in case EM configuration "use EMS" is enabled and connection to EnterpriseLicenseServer was Successful.
        /// No usage of EMS for ADSYNC in case EM configuration is set to "don't use EMS" or EnterpriseLicenseServer.
        /// </summary>
        private bool CanUseEMSForADSync
        {
            get
            {
                // All three conditions must hold. A null view model gives false, which covers the
                // time before Initialize creates it.
                return _emsSettingsVM != null && _emsSettingsVM.UseEMS && _emsSettingsVM.IsLicenseServerConnectionSucceeded;
            }
        }

        /// <summary>
        /// Initial adjustments
        /// </summary>
        private void Initialize(MobileServiceLicenseManager mobileServiceLicenseManager)
        {
            Trace.LogEnter("FrmSysConfMain", "Initialize");
            try
            {
                InitializeToolsTree();
                ToolTipHelper.CreateToolTip(lblOperatingModeHeader);

                // disable Buttons
                this.btnRenameGroup.Enabled = false;
                // Group and user action buttons start disabled, since no row is selected in either
                // grid at this point.
                this.btnCopyGroup.Enabled = false;
                this.btnDeleteGroup.Enabled = false;
                this.btnEditGroupDefaults.Enabled = false;
                this.btnCreateUsers.Enabled = false;
                this.btnMoveUsers.Enabled = false;
                this.btnCopyUsers.Enabled = false;
                this.btnDeleteUsers.Enabled = false;
                this.btnEditUser.Enabled = false;

                // Scales the browse button's image by the DPI factor. A 16x16 image at factor 1.5
                // becomes 24x24, and the int cast truncates, so 13 at 1.25 gives 16, not 16.25.
                float scaleFactor = DpiHelper.GetScaleFactor(true);
                Size current = this.btnBrowseDefaultSECentralDictRootPath.ImageSize;
                this.btnBrowseDefaultSECentralDictRootPath.ImageSize = new Size((int)(current.Width * scaleFactor), (int)(current.Height * scaleFactor));

                //Copy templates for groups, users
                TemplateFormWrapper.I.CopyGridTemplate(this.griGroups);
                TemplateFormWrapper.I.CopyGridTemplate(this.griUsersOfGroup);
                applyAlternateRowColors(this.griGroups);
                applyAlternateRowColors(this.griUsersOfGroup);

                this.nupdEntLicServerPort.Appearance.BackColor = this.DefaultTextBoxBackColor;
                // A port of 0 is treated as unset. The port is then written as 13667 together with
                // the existing server name. Any exception is swallowed, so the editors below show
                // whatever Settings holds afterwards, which can still be 0.
                if (EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerPort == 0) // only for migration case of old iepconfig.xml
                {
                    try
                    {
                        EMSystemManagementCenter.I.SetEnterpriseLicenseSettings(EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerName, 13667);
                    }
                    catch
                    {
                        // nothing to do 
                    }
                }
                // Read after the migration step so the editors show the port it may have just
                // written.
                this.txtEntLicServerAddress.Text = EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerName;
                this.nupdEntLicServerPort.Value = EMSystemManagementCenter.I.Settings.DefaultEnterpriseLicenseServerPort;
                
                // Turns off the built-in row deletion of both grids.
                this.griGroups.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
                this.griUsersOfGroup.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
                this.griGroups.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;

                // Insets the groups grid by 2 pixels inside its parent on each side. A 300x200
                // parent gives a grid at (2,2) sized 296x196.
                const int offset = 2;
                this.griGroups.Left = offset;
                this.griGroups.Top = offset;
                this.griGroups.Width = this.griGroups.Parent.Width - 2 * offset;
                this.griGroups.Height = this.griGroups.Parent.Height - 2 * offset;
                CreateGroupsContextMenu();
                CreateUsersContextMenu();

                SetupPendingFolderDisplayedUserNameComboBox();

                // Initial SelectedTabCenter = "Groups and Users"
                this.treeObject.Nodes[NODEKEY_GROUPS_AND_USERS].Selected = true;
                RegisterEvents();

                this.tpAssignedUsersAuthors.Tab.Text = EMStrings.TEXT_AUTHORS;
                this.tpAssignedUsersTrans.Tab.Text = EMStrings.TEXT_TRANSCRIPTIONIST;
                this.tpAssignedUsersAll.Tab.Text = EMStrings.TEXT_ALL;
                this.tpAssignedUsersAD.Tab.Text = EMStrings.TEXT_USERS;

                this.UpdateAllowADSyncRelatedUI();

                // Replaces both provider icons with resized versions of the error and warning
                // resource icons.
                this.errorProvider.Icon = ImageHelper.ResizeErrorProviderIcon(this.errorProvider.Icon, global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_32x32);
                this.warningProvider.Icon = ImageHelper.ResizeErrorProviderIcon(this.warningProvider.Icon, global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Warning_32x32);

                // Group admins get no system dictation property panel and no buttons for creating,
                // deleting, renaming or copying groups. btnEditGroupDefaults takes over the top
                // position of the hidden new-group button, so no gap is left above it.
                if (IsGroupAdminLoggedIn)
                {
                    this.panSystemDictPropSettings.Visible = false;
                    this.btnEditGroupDefaults.Top = this.btnNewGroup.Top;
                    this.btnNewGroup.Visible = false;
                    this.btnDeleteGroup.Visible = false;
                    this.btnRenameGroup.Visible = false;
                    this.btnCopyGroup.Visible = false;
                }
                else
                {
                    // Full admins only: both SpeechMagic server fields first get a "server not
                    // set" warning, and UpdateSpeechMagicServerSettings then loads the stored
                    // values. Save is disabled after that call, so it is off right after loading.
                    this.errorProvider.SetIconAlignment(this.txtSpeechMagicRemoteSMAPIServers, ErrorIconAlignment.TopRight);
                    this.errorProvider.SetIconAlignment(this.txtSpeechMagicDataSyncServers, ErrorIconAlignment.TopRight);

                    this.warningProvider.SetIconAlignment(this.txtSpeechMagicRemoteSMAPIServers, ErrorIconAlignment.TopRight);
                    this.warningProvider.SetError(this.txtSpeechMagicRemoteSMAPIServers, EMStrings.ErrorSpeechMagicServerNotSet);
                    this.warningProvider.SetIconAlignment(this.txtSpeechMagicDataSyncServers, ErrorIconAlignment.TopRight);
                    this.warningProvider.SetError(this.txtSpeechMagicDataSyncServers, EMStrings.ErrorSpeechMagicServerNotSet);

                    this.UpdateSpeechMagicServerSettings();
                    this.btnSpeechMagicServerSave.Enabled = false;
                }

                // The SpeechLive view model gets this form and is hosted through the WPF
                // ElementHost.
                this._speechLiveServicePanelVM = new SpeechLiveServicesPanelVM(this);
                this.ehSpeechLiveService.Child = new Controls.SpeechLiveService.SpeechLiveServicesPanel(this._speechLiveServicePanelVM);
                //Admins can see SpeechLiveService Panel, Group Admins cannot
                if (this._authenticatedAdmin == null || this._authenticatedAdmin.Role == ADUserRole.SuperAdmin)
                {
                    this.lblSpeechLiveServiceWarning.Visible = false;
                }
                else
                {
                    this.ehSpeechLiveService.Visible = false;
                    this.lblSpeechLiveServiceWarning.Top -= this.ehSpeechLiveService.Height;
                }

                _emsSettingsVM = new EMSSettingsForGroupsAndUsersVM(this, mobileServiceLicenseManager);

                if (_emsSettingsVM != null)
                {
                    // Subscribed before the mobile service view is built over the same view model.
                    _emsSettingsVM.EMSEnabledChanged += _emsSettingsVM_EMSEnabledChanged;
                }

                this.ehMobileService.Child = new EMSSettingsForGroupsAndUsers(_emsSettingsVM);
                
                // Runs last, after _emsSettingsVM exists.
                this.CheckForUnusedEMSLicenses();
            }
            catch (Exception ex)
            {
                // Logs the failure and rethrows it, so the constructor fails with the same
                // exception.
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Binds three display modes to the combo box. ValueMember points at DisplayMode, so
        /// SelectedValue yields the PendingFolderDisplayedUserNameMode value, while DisplayMember
        /// shows the localized name of each item.
        /// </summary>
        private void SetupPendingFolderDisplayedUserNameComboBox ()
        {
            Trace.LogEnter("FrmSysConfMain", "SetupPendingFolderDisplayedUserNameComboBox");
            
            List<PendingFolderDisplayedUserNameModeItem> items = new List<PendingFolderDisplayedUserNameModeItem>();
            items.Add(new PendingFolderDisplayedUserNameModeItem(PendingFolderDisplayedUserNameMode.AuthorUserName, EMStrings.PendingFolderDisplayedUserNameMode_AuthorUserName));
            items.Add(new PendingFolderDisplayedUserNameModeItem(PendingFolderDisplayedUserNameMode.AuthorDisplayedNameAsFirstNameLastName, EMStrings.PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsFirstNameLastName));
            items.Add(new PendingFolderDisplayedUserNameModeItem(PendingFolderDisplayedUserNameMode.AuthorDisplayedNameAsLastNameFirstName, EMStrings.PendingFolderDisplayedUserNameMode_AuthorDisplayedNameAsLastNameFirstName));

            cmbPendingFolderDisplayedUserNameModes.DataSource = items;
            cmbPendingFolderDisplayedUserNameModes.ValueMember = nameof(PendingFolderDisplayedUserNameModeItem.DisplayMode);
            cmbPendingFolderDisplayedUserNameModes.DisplayMember = nameof(PendingFolderDisplayedUserNameModeItem.DisplayName);
        }

        private void applyAlternateRowColors(ExecUltraGrid grid)
        {            
            // Reset colors as the style set "White_Blue" sets other colors as well
            grid.DisplayLayout.Appearance.BackColor = Color.White;
            // Rows are white and every second row is AliceBlue; the layout background is also
            // reset to white.
            grid.DisplayLayout.Override.RowAppearance.BackColor = Color.White;
            grid.DisplayLayout.Override.RowAlternateAppearance.BackColor = Color.AliceBlue;            
        }

        /// <summary>
        /// Create CtxMenuGroups for ultraGridGroups 
        /// </summary>
        private void CreateGroupsContextMenu()
        {
            // Builds the menu in this order: New group, separator, then Copy, Rename and Delete, a
            // second separator, then Edit defaults, Edit user relations and Edit custom dictation
            // properties. All items share ctxMenuGroups_Click, so the Name, taken from the
            // matching GroupContextMenu member, is the only thing that tells the items apart in
            // the handler.
            Trace.LogEnter("FrmSysConfMain", "CreateGroupsContextMenu");

            this._ctxMenuGroups = new ContextMenuStrip();
            ToolStripMenuItem ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_NEW_GROUP);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.NewGroup.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ToolStripSeparator ctxToolStripSeparator = new ToolStripSeparator();
            this._ctxMenuGroups.Items.Add(ctxToolStripSeparator);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_COPY_GROUP);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.CopyGroup.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_RENAME_GROUP);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.RenameGroup.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_DELETE_GROUP);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.DeleteGroup.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ctxToolStripSeparator = new ToolStripSeparator();
            this._ctxMenuGroups.Items.Add(ctxToolStripSeparator);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_EDIT_GROUP_DEFAULTS);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.EditGroupDefaults.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_EDIT_USER_RELATIONS);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.EditUserRelations.ToString();
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
            ctxMenuItem = new ToolStripMenuItem(EMStrings.CONTEXT_MENU_EDIT_CUSTOM_DICT_PROPS);
            ctxMenuItem.Click += new EventHandler(this.ctxMenuGroups_Click);
            ctxMenuItem.Name = GroupContextMenu.EditCustomDictProps.ToString();            
            this._ctxMenuGroups.Items.Add(ctxMenuItem);
        }
    }
}
