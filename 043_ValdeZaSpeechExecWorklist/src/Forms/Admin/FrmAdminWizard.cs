/*
 * A Windows Forms wizard lets an administrator edit one role's settings in a user or system
 * settings file across three pages: role choice, a settings page hosted by the sett panel, and a
 * completion page. Next and Back run through gotoNext and gotoPrevious, which ask
 * onBeforeGotoNextTab or onBeforeGotoPreviousTab for permission; the next-page check dispatches by
 * WizardType to the single-user or system handler. Entering the settings page loads the file for
 * the chosen role into a settings object and fills sett through refillSettControl. Finish copies
 * the panel values back, stamps changed schedules and folder metadata, and writes the file under a
 * repository write lock via a temporary file and a backup, but only if the file is unchanged since
 * SettingsFileLastModificationTimeStamp. The caller supplies the working style, file path and
 * displayed name to the constructor, and sets RepositoryAccessProvider, the timestamp and the
 * role-page options before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow;
using SpExec.Controls.Wpf.Toolbar.Controls;
using SpExec.Controls.Wpf.Toolbar.ViewModels;
using SpExec.Core.UI.Resources;
using Schedule = ValdeZa.SpeechExec.UICommon.Controls.Scheduling.Schedule;

namespace ValdeZa.SpeechExec.Worklist.Forms.Admin
{
    /// <summary>
    /// Wizard for changing SpeechExec settings for administrators.
    /// </summary>
    public class FrmAdminWizard : FrmBase
    {
        #region .   Fields   .

        #region .   Must be provided from outside   .

        /// <summary>
        /// The working style specifies whether SysSettings or UserSettings should be edited
        /// </summary>
        internal SettingsWorkingStyleEnum WizardType
        {
            get
            {
                return m_WizardType;
            }
            set
            {
                // Setting the style also picks the caption used for message boxes and as the base
                // window title: SINGLE_USER_ADMIN gets the user administration title, and every
                // other value gets the system administration title.
                m_WizardType = value;
                if (value == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
                    m_sMessageBoxCaption = WLStrings.FORM_TITLE_USER_ADMIN;
                else
                    m_sMessageBoxCaption = WLStrings.FORM_TITLE_SYSTEM_ADMIN;
            }
        }

        /// <summary>
        /// Store this parameter here in the intial construction
        /// </summary>
        protected SettingsWorkingStyleEnum m_WizardType = SettingsWorkingStyleEnum.SINGLE_USER_ADMIN; // sensitive --> do not change

        /// <summary>
        /// The form caption as set by the designer
        /// </summary>
        private String m_mainFormCaption;

        /// <summary>
        /// Title for message box
        /// </summary>
        string m_sMessageBoxCaption = "";

        /// <summary>
        /// Folder settings of a user when the wizard is opened.
        /// It is needed to find out the deleted folders.
        /// </summary>
        private ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem[] m_originalUserFolderList = null;

        /// <summary>
        /// Toolbar view model built in refillSettControl for the chosen role and replaced each time
        /// the settings page is entered; while it is non-null, Finish serializes its groups back
        /// into the settings object.
        /// </summary>
        private MainToolbarVM _mainToolbarVM = null;

        #endregion


        #region .   Just for internal clean-up purposes   .

        /// <summary>
        /// Read by changeFolderPath as the replacement for the old user name inside rewritten
        /// folder paths.
        /// </summary>
        string m_newXmlFileName = "";
        /// <summary>
        /// Name shown in the lock-all confirmation and, for system settings, passed to the target
        /// existence check on Finish.
        /// </summary>
        String _userOrGroupDisplayedName = null;
        /// <summary>
        /// Settings file loaded on entering the settings page; for single-user administration its
        /// file name without extension also names the user in the caption.
        /// </summary>
        string m_editedXmlFilePath = "";
        /// <summary>
        /// Backing field for OperatingMode; EXPERT mode is what makes the custom root folder
        /// controls appear on the single-user role page.
        /// </summary>
        ValdeZa.SpeechExec.Common.GroupSettings.Datasets.enOperatingMode m_operatingMode = ValdeZa.SpeechExec.Common.GroupSettings.Datasets.enOperatingMode.UNKNOWN;
        /// <summary>
        /// Role fixed by the caller; together with ShowRolesSelectorPage it decides whether the
        /// role page is skipped and which radio button restartWizard checks.
        /// </summary>
        private enWorklistUserRoleEnum _preSelectedRole = enWorklistUserRoleEnum.Undefined;
        /// <summary>
        /// Role whose settings are loaded; set from the radio buttons each time the settings page
        /// is entered, and read by the lock-all confirmation.
        /// </summary>
        private enWorklistUserRoleEnum _currentRole;
        private bool _showRolesSelectorPage = true;
        /// <summary>
        /// Snapshot of both adaptation scheduling flags and schedules taken right after the file is
        /// loaded; ApplyScheduleSettings compares against it on Finish and does nothing while it is
        /// still null.
        /// </summary>
        private AdaptationScheduleSettings _adaptationScheduleSettingsBefore = null;
        #endregion
        #endregion


        #region .   Constructors   .

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-usable constructor: in design mode it stops after InitializeComponent;
        /// otherwise it hides the root folder controls and every page, moves Finish onto Next's
        /// position so resetNavigationButtonStates can swap the two in one spot, and keeps the lock
        /// button hidden until a settings object has been loaded.
        /// </summary>
        public FrmAdminWizard()
        {
            Trace.LogEnter("FrmAdminWizard", "FrmAdminWizard");
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            enableCustomRootFolderControls(false);
            Icon = Properties.AppSpecificResources.AppIcon;
            hideAllTabs();
            btnFinish.Location = btnNext.Location;
            HelpWrapperObject = Help.I;
            UICommon.Forms.TemplateForms.TemplateFormWrapper.I.InitLinkButtonAppearance(btnLockAllSettings);
            btnLockAllSettings.Visible = false;
            m_mainFormCaption = Text;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so all controls exist before WizardType
        /// picks the caption and the error provider gets a user-style or admin-style icon built
        /// from its small and 32x32 variants.
        /// </summary>
        public FrmAdminWizard(SettingsWorkingStyleEnum wizardType, string editedXmlFilePath, string userOrGroupDisplayedName)
            : this()
        {
            Trace.LogEnter("FrmAdminWizard", "FrmAdminWizard", "{0}", editedXmlFilePath);
            WizardType = wizardType;
            _userOrGroupDisplayedName = userOrGroupDisplayedName;

            Icon errorIcon = null;
            Icon errorIconLarge = null;
            if (wizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                errorIcon = UICommon.Properties.Resources.UserNotLocked;
                errorIconLarge = UICommon.Properties.Resources.UserNotLocked_32x32;
            }
            else
            {
                errorIcon = UICommon.Properties.Resources.AdminNotLocked;
                errorIconLarge = UICommon.Properties.Resources.AdminNotLocked_32x32;
            }
            errDescription.Icon = ImageHelper.ResizeErrorProviderIcon(errorIcon, errorIconLarge);

            Help.SetHelpFileType(HelpFileType.SystemManagementCenter);
            HelpWrapperObject = Help.I;
            m_editedXmlFilePath = editedXmlFilePath;
        }

        #endregion


        #region .   Destructors   .

        /// <summary>
        /// The main form Dispose method that causes final cleanup of resources.
        /// </summary>
        /// <param name="disposing">Shall be true when called by user code, and false if it is called by runtime from inside the finalizer and you should not reference other objects.</param>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmAdminWizard", "Dispose", "{0}", disposing);

            // Handlers are detached and the toolbar DataContext cleared while sett is still alive,
            // since each of those steps reads sett; only then is the panel disposed.
            if (disposing)
            {
                #region .   Clean-up   .

                detachHelpers();
                clearChildBindings(this);
                DeinitializeToolbarCustomizingControl();

                sett.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
                #endregion
            }

            base.Dispose(disposing);
        }

        #endregion

        #region .   Public   .

        /// <summary>
        /// Raised on Finish with a name and the settings type; a false result skips writing the
        /// file. With no subscriber, OnCheckTargetGroupOrUserExistence treats the target as
        /// existing.
        /// </summary>
        public event Func<string, SettingsType, bool> CheckTargetGroupOrUserExistence;
        /// <summary>
        /// Re-raised unchanged by sett_EditDictationPropertiesVisibilityAndOrder for subscribers of
        /// this form.
        /// </summary>
        public event UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventHandler EditDictationPropertiesVisibilityAndOrder;
        /// <summary>
        /// Used without a null check in btnFinish_Click to take a write lock, so the caller must
        /// assign it before Finish can save.
        /// </summary>
        public SpExec.Enterprise.ConfigurationRoot.Interfaces.IRepositoryAccessProvider RepositoryAccessProvider { get; set; } = null;
        /// <summary>
        /// Must equal the settings file's last write time as read before editing; on Finish any
        /// difference aborts the save with DialogResult.Abort.
        /// </summary>
        public DateTime SettingsFileLastModificationTimeStamp { get; set; } = default(DateTime);
        #endregion

        #region .   Computed Properties   .

        protected bool IsInTranscribe
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Setting the mode also forwards it to the sett panel, so form and panel stay in step.
        /// </summary>
        public enOperatingMode OperatingMode
        {
            get
            {
                return m_operatingMode;
            }
            set
            {
                m_operatingMode = value;
                sett.OperatingMode = value;
            }
        }

        public enWorklistUserRoleEnum PreSelectedRole
        {
            get
            {
                return _preSelectedRole;
            }
            set
            {
                _preSelectedRole = value;
                // The role page ends up hidden only when ShowRolesSelectorPage is false and the
                // role is Author or Transcriptionist; any other role shows it again. Example: with
                // ShowRolesSelectorPage false, Author hides the page while Undefined re-shows it.
                if ((PreSelectedRole != enWorklistUserRoleEnum.Author) && (PreSelectedRole != enWorklistUserRoleEnum.Transcriptionist) && !tpUserRole.Tab.Visible)
                {
                    tpUserRole.Tab.Visible = true;
                }
                else if ((PreSelectedRole == enWorklistUserRoleEnum.Author) || (PreSelectedRole == enWorklistUserRoleEnum.Transcriptionist))
                {
                    if (!ShowRolesSelectorPage && tpUserRole.Tab.Visible)
                    {
                        tpUserRole.Tab.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only pass-through to the settings panel.
        /// </summary>
        public StringCollection RelationshipFolderIDs
        {
            set
            {
                sett.RelationshipFolderIDs = value;
            }
        }

        public bool ShowRolesSelectorPage
        {
            get
            {
                return _showRolesSelectorPage;
            }
            set
            {
                _showRolesSelectorPage = value;
                // True always shows the role page; false hides it only when Author or
                // Transcriptionist is already preselected. Because PreSelectedRole applies the
                // same rule, the two properties can be set in either order with the same outcome,
                // and restartWizard applies it again on load.
                if (value && !tpUserRole.Tab.Visible)
                {
                    tpUserRole.Tab.Visible = true;
                }
                else if (!value)
                {
                    if ((PreSelectedRole == enWorklistUserRoleEnum.Author) || (PreSelectedRole == enWorklistUserRoleEnum.Transcriptionist))
                    {
                        if (tpUserRole.Tab.Visible)
                        {
                            tpUserRole.Tab.Visible = false;
                        }
                    }
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "btnNext_Click");
            try
            {
                // The wait cursor covers gotoNext because entering the settings page loads and
                // applies a whole settings file; the finally block restores it even if navigation
                // throws.
                Cursor = Cursors.WaitCursor;
                gotoNext();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "btnBack_Click");
            gotoPrevious();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; nothing is written to disk before Finish.
            Trace.LogEnter("FrmAdminWizard", "btnCancel_Click");
            Close();
        }

        private void FrmAdminWizard_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "FrmAdminWizard_Load");
            // Every load starts over through restartWizard, which applies WizardType to sett and
            // selects the first visible page.
            restartWizard();
        }

        private void chkIsCustomFolderPathUsed_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "chkIsCustomFolderPathUsed_CheckedChanged");
            // Root path choices are usable only while the checkbox is on, and the path box
            // additionally needs the custom-path radio; Next is re-evaluated because an empty
            // custom path blocks it.
            txtCustomRootFolderPath.Enabled = chkIsCustomFolderPathUsed.Checked && radUseCustomPath.Checked;
            radUseSELocalDictRoot.Enabled = chkIsCustomFolderPathUsed.Checked;
            radUseSECentralDictRoot.Enabled = chkIsCustomFolderPathUsed.Checked;
            radUseCustomPath.Enabled = chkIsCustomFolderPathUsed.Checked;
            SetNextButtonEnabledState();
        }

        private void radRole_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "radRole_CheckedChanged");
            // Switching role discards whatever sett holds in admin mode; the file is reloaded for
            // the new role when Next is pressed. A switch raises this for both radio buttons, one
            // unchecking and one checking.
            sett.ResetInAdminMode();
            SetNextButtonEnabledState();
        }

        private void SetNextButtonEnabledState()
        {
            Trace.LogEnter("FrmAdminWizard", "SetNextButtonEnabledState");
            // Next needs a role and, when the custom folder option is on with the custom-path
            // radio, a non-empty path. Example: Author checked, checkbox on, custom radio on,
            // empty text gives disabled; typing any character enables it. Whitespace counts as
            // text here; it is trimmed only when the path is applied.
            btnNext.Enabled = (radAuthorRole.Checked || radTransRole.Checked) &&
                (!chkIsCustomFolderPathUsed.Checked
                    || (!radUseCustomPath.Checked || !string.IsNullOrEmpty(txtCustomRootFolderPath.Text)));
        }

        private void txtCustomRootFolderPath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "txtCustomRootFolderPath_TextChanged");
            SetNextButtonEnabledState();
        }

        private void sett_EditDictationPropertiesVisibilityAndOrder(UICommon.Controls.SettingsClasses.EditDictationPropertiesVisibilityAndOrderEventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "sett_EditDictationPropertiesVisibilityAndOrder");
            // Forwarded only when this form has a subscriber.
            if (EditDictationPropertiesVisibilityAndOrder != null) { EditDictationPropertiesVisibilityAndOrder(e); }
        }

        #endregion

        #region .   Protected   .
        /// <summary>
        /// Hide the splash screen after this form is painted the first time
        /// </summary>
        /// <param name="e">Not used</param>
        protected override void OnFirstPaint(PaintEventArgs e)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(OnFirstPaint));
            // Runs once the wizard has painted, so the splash screen disappears only after the
            // form is visible.
            WorklistMainClass.I.hideSplashScreen();
            base.OnFirstPaint(e);
        }

        /// <summary>
        /// Shows the user help based on the current tab for system or user file administration.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmAdminWizard", "ShowHelp");

            // The help ID depends on working style and page; for example SYSTEM_ADMIN on the
            // settings page gives 2 and SINGLE_USER_ADMIN on the same page gives 6. Any other page
            // or working style returns before base.ShowHelp, so no help opens.
            int iNewHelpID = 0;
            UltraTabPageControl ultraTabPage = tab.ActiveTab.TabPage;
            if (WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                // show help for a user administration
                if (ultraTabPage == tpUserRole)
                {
                    iNewHelpID = 5;
                }
                else if (ultraTabPage == tpSettings)
                {
                    iNewHelpID = 6;
                }
                else if (ultraTabPage == tpCompletion)
                {
                    iNewHelpID = 7;
                }
                else
                {
                    return;
                }
            }
            else if (WizardType == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                // show help for a system administration
                if (ultraTabPage == tpUserRole)
                {
                    iNewHelpID = 1;
                }
                else if (ultraTabPage == tpSettings)
                {
                    iNewHelpID = 2;
                }
                else if (ultraTabPage == tpCompletion)
                {
                    iNewHelpID = 3;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // this value is not specified
                return;
            }

            HelpID = iNewHelpID;
            base.ShowHelp();
        }

        /// <summary>
        /// Resets all childforms and internal states
        /// </summary>
        protected void restartWizard()
        {
            // Order matters: WorkingStyle must reach sett before a settings object is loaded, and
            // the radios must be set from the preselected role before gotoFirst, because the
            // next-page handlers read them when the first visible page turns out to be the
            // settings page.
            Trace.LogEnter("FrmAdminWizard", "restartWizard");

            // setup wizard for system administrator style - also affects settings control
            sett.WorkingStyle = m_WizardType;

            // hide all tabs before we restart...
            hideAllTabs();

            // show only tabs which we want to...
            tab.Tabs[tpUserRole.Name].Visible = true;
            tab.Tabs[tpSettings.Name].Visible = true;
            tab.Tabs[tpCompletion.Name].Visible = true;

            // reset navigation (buttons)
            resetNavigationButtonStates();

            // set initial title
            Text = m_sMessageBoxCaption;

            // With a fixed role the radios take it and the role page is hidden, so getFirstTab
            // returns the settings page and gotoFirst loads the settings file at once.
            if (!ShowRolesSelectorPage)
            {
                if ((PreSelectedRole == enWorklistUserRoleEnum.Author) || (PreSelectedRole == enWorklistUserRoleEnum.Transcriptionist))
                {
                    radAuthorRole.Checked = PreSelectedRole == enWorklistUserRoleEnum.Author;
                    radTransRole.Checked = PreSelectedRole == enWorklistUserRoleEnum.Transcriptionist;

                    tab.Tabs[tpUserRole.Name].Visible = false;
                }
            }

            // HINT: Can set initial tab if needed --> call gotoFirst
            gotoFirst();
        }

        /// <summary>
        /// Return the tab which has to be displayed first
        /// </summary>
        /// <returns>The Infragistics Tab object, or null if no tab is available</returns>
        protected UltraTab getFirstTab()
        {
            // Scans in the order tabs were added in InitializeComponent: tpUserSel,
            // tpSysSettFileSel, tpUserRole, tpSettings, tpCompletion. After restartWizard the role
            // page comes first unless it is hidden, in which case the settings page does.
            Trace.LogEnter("FrmAdminWizard", "getFirstTab");
            UltraTab ret = null;

            for (int i = 0; i < tab.Tabs.Count; i++)
            {
                ret = tab.Tabs[i];
                if (ret.Visible)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Return the tab which has to be displayed last
        /// </summary>
        /// <returns>The Infragistics Tab object, or null if no tab is available</returns>
        protected UltraTab getLastTab()
        {
            // Normally tpCompletion, the last shown page; null only when every tab is hidden.
            Trace.LogEnter("FrmAdminWizard", "getLastTab");
            UltraTab ret = null;
            for (int i = (tab.Tabs.Count - 1); i >= 0; i--)
            {
                ret = tab.Tabs[i];
                if (ret.Visible)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Return the previous tab which has to be displayed
        /// </summary>
        /// <param name="tabPage">The Infragistics TabPage object</param>
        /// <returns>The Infragistics Tab object, or null if no previous tab was found</returns>
        protected UltraTab getPreviousTab(UltraTab tabPage)
        {
            // Walks down from the tab just before the given one and returns the nearest visible
            // one. Example: from tpSettings at index 3 it checks tpUserRole at 2; if that is
            // hidden it continues to tpSysSettFileSel and tpUserSel, which restartWizard hides,
            // and returns null.
            Trace.LogEnter("FrmAdminWizard", "getPreviousTab");

            if (tabPage == null)
            {
                return null;
            }

            UltraTab ret = null;
            for (int i = tabPage.Index; i > 0; i--)
            {
                ret = tab.Tabs[i - 1];
                if (ret.Visible)
                {
                    return ret;
                }
                else
                {
                    ret = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Return the next tab which has to be displayed
        /// </summary>
        /// <param name="tabPage">The Infragistics TabPage object</param>
        /// <returns>The Infragistics Tab object, or null if no next tab was found</returns>
        protected UltraTab getNextTab(UltraTab tabPage)
        {
            // Returns the nearest visible tab after the given index. Example: from tpUserRole at
            // index 2 it returns tpSettings at 3; from tpCompletion, the last index, the loop
            // never runs and null is returned.
            Trace.LogEnter("FrmAdminWizard", "getNextTab");

            if (tabPage == null)
            {
                return null;
            }

            UltraTab ret = null;

            for (int i = tabPage.Index; i < (tab.Tabs.Count - 1); i++)
            {
                if (i != (tab.Tabs.Count - 1))
                {
                    ret = tab.Tabs[i + 1];
                    if (ret.Visible)
                    {
                        return ret;
                    }
                    else
                    {
                        ret = null;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Set active tab and call after tab navigation method - unconditional
        /// </summary>
        /// <param name="newSelected">The tab to select.</param>
        protected void setActiveTab(UltraTab newSelected)
        {
            Trace.LogEnter("FrmAdminWizard", "setActiveTab");
            // A null tab is ignored, so moving past either end does nothing. Selection exceptions
            // are swallowed and a second assignment is tried if the first did not take;
            // onAfterTabNavigation then refreshes buttons for whatever tab ends up selected.
            if (newSelected != null)
            {
                // HINT: For some reasons it seems to be necessary to select the tab twice...
                // just do it as brute force 
                try
                {
                    tab.SelectedTab = newSelected;
                }
                catch
                {
                }
                if (tab.SelectedTab != newSelected)
                {
                    try
                    {
                        tab.SelectedTab = newSelected;
                    }
                    catch
                    {
                    }
                }

                onAfterTabNavigation();
            }
        }
        /// <summary>
        /// Called before the navigation to the next tab page
        /// </summary>
        /// <param name="activeTab">Currently active TabPage object</param>
        /// <param name="nextTab">The relevant next TabPage object</param>
        /// <param name="bCancel">Will be true if we do not want to navigate anymore</param>
        protected void onBeforeGotoNextTab(UltraTab activeTab, UltraTab nextTab, ref bool bCancel)
        {
            Trace.LogEnter("FrmAdminWizard", "onBeforeGotoNextTab", "{0}", bCancel);

            // do not allow any navigation based on that logic (just default value)
            bCancel = true;

            if ((activeTab == tpUserRole.Tab) && (nextTab == tpSettings.Tab) && (!radAuthorRole.Checked) && (!radTransRole.Checked))
            {
                return;
            }

            if ((activeTab == tpSettings.Tab) && (nextTab == tpCompletion.Tab))
            {
                // allow navigation!
                bCancel = false;
            }

            // check for user or system administration
            if (WizardType == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
            {
                onSysAdmBeforeGotoNextTab(activeTab, nextTab, ref bCancel);
            }
            else if (WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
            {
                onSingleUserAdmBeforeGotoNextTab(activeTab, nextTab, ref bCancel);
            }
            else
            {
                // Reached only for a working style other than the two handled ones; bCancel stays
                // as set above.
                MessageBox.Show(this, "Invalid working style (FrmAdminWizard.onBeforeGotoNextTab): " + WizardType.ToString(), m_sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // if we are allowed to go there, call the method after such a navigation...
            if (!bCancel)
            {
                // This refresh runs while the old tab is still active; setActiveTab triggers
                // another one for the new tab after the switch.
                onAfterTabNavigation();
            }
        }

        /// <summary>
        /// Called before the navigation to the previous tab page
        /// </summary>
        /// <param name="activeTab">Currently active TabPage object</param>
        /// <param name="prevTab">The relevant previous TabPage object</param>
        /// <param name="bCancel">Will be true if we do not want to navigate anymore</param>
        protected void onBeforeGotoPreviousTab(UltraTab activeTab, UltraTab prevTab, ref bool bCancel)
        {
            Trace.LogEnter("FrmAdminWizard", "onBeforeGotoPreviousTab", "{0}", bCancel);

            bCancel = false;

            // default really goes back...

            if (activeTab == tpSettings.Tab)
            {
                // Leaving the settings page drops unsaved edits, since the file is reloaded on the
                // next entry, so the user must confirm with OK; Cancel keeps the page.
                bCancel = (DialogResult.Cancel == FormManager.MsgBox(WLStrings.MESSAGE_ADMINWIZ_CONFIRM_NAVIGATE_BACK_FROM_SETTINGS, WLResourcesHelper.FORM_TITLE_ADMIN_TYPE_SPECIFIC,
                                                                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning));
            }

            if (!bCancel)
            {
                // The lock button belongs only to the settings page, so every accepted move hides
                // it and the branch below shows it again when the target is the settings page.
                btnLockAllSettings.Visible = false;
            }

            // Back on the role page the role is removed from the caption; user administration
            // keeps the user name taken from the edited file name.
            if (prevTab == tpUserRole.Tab)
            {
                string user = "";
                if (m_WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
                {
                    user = ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.getFileNameWithoutExtension(m_editedXmlFilePath);
                }

                updateFormCaption(user);
            }
            else if (prevTab == tpSettings.Tab)
            {
                btnLockAllSettings.Visible = true;
            }

            // Back to first => title as wizard only
            else if (prevTab == tpSysSettFileSel.Tab)
            {
                updateFormCaption("");
            }
        }

        /// <summary>
        /// Go to next TabPage and evaluate ActiveTab page information - provide the data for fetching if relevant...
        /// HINT: Do not call onAfterTabNavigation here because of possible recursion
        /// </summary>
        protected void gotoNext()
        {
            Trace.LogEnter("FrmAdminWizard", "gotoNext");
            // The flag starts true and only onBeforeGotoNextTab can clear it; the settings loaders
            // return true on failure, which keeps the wizard on the current page.
            bool bCancel = true;
            UltraTab activeTab = tab.ActiveTab;
            UltraTab nextTab = getNextTab(tab.ActiveTab);

            // check for cancellation
            onBeforeGotoNextTab(activeTab, nextTab, ref bCancel);

            if (!bCancel)
            {
                // navigate
                setActiveTab(nextTab);
            }
        }

        protected void gotoPrevious()
        {
            Trace.LogEnter("FrmAdminWizard", "gotoPrevious");
            bool cancelMove = true;
            UltraTab activeTab = tab.ActiveTab;
            // On the first visible page previousTab is null; the move is allowed but setActiveTab
            // ignores null.
            UltraTab previousTab = getPreviousTab(tab.ActiveTab);

            // check for cancellation
            onBeforeGotoPreviousTab(activeTab, previousTab, ref cancelMove);

            if (!cancelMove)
            {
                // navigate
                setActiveTab(previousTab);
            }
        }

        protected void gotoFirst()
        {
            Trace.LogEnter("FrmAdminWizard", "gotoFirst");
            // Reuses the next-page checks with the first visible page as the target, so the style
            // handlers prepare the role page, or load the settings straight away when the role
            // page is hidden.
            bool bCancel = true;

            UltraTab activeTab = tab.ActiveTab;
            UltraTab firstTab = getFirstTab();

            // check for cancellation
            onBeforeGotoNextTab(activeTab, firstTab, ref bCancel);

            if (!bCancel)
            {
                // navigate
                setActiveTab(firstTab);
            }
        }

        /// <summary>
        /// Hides all TabPages in the AdminWizard
        /// HINT: Do not show the shared TabPages here
        /// </summary>
        protected void hideAllTabs()
        {
            Trace.LogEnter("FrmAdminWizard", "hideAllTabs");
            // restartWizard calls this first and then makes the role, settings and completion
            // pages visible again.
            foreach (UltraTab tabPage in tab.Tabs)
            {
                if (tabPage.TabPage != tpSharedControls)
                {
                    tabPage.Visible = false;
                }
            }
        }

        /// <summary>
        /// Method which gets called AFTER a tab navigation via Next or Back buttons (or others)
        /// Adjust Next / Prev on last or first Page
        /// </summary>
        protected void onAfterTabNavigation()
        {
            Trace.LogEnter("FrmAdminWizard", "onAfterTabNavigation");
            resetNavigationButtonStates();
            setTabInfoTexts();

            // WORKAROUND: Set the focus to the new TabPageControl
            try
            {
                // Focus can fail while the page is not yet shown; the exception is ignored and
                // navigation still completes.
                tab.ActiveTab.TabPage.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// We set the tab-information-field-texts in a separate method
        /// </summary>
        protected void setTabInfoTexts()
        {
            Trace.LogEnter("FrmAdminWizard", "setTabInfoTexts");
            UltraTabPageControl curPage = tab.ActiveTab.TabPage;
        }

        /// <summary>
        /// Handle the Finish / Next buttons
        /// </summary>
        protected void resetNavigationButtonStates()
        {
            Trace.LogEnter("FrmAdminWizard", "resetNavigationButtonStates");
            // Enter triggers Next on inner pages and Finish on the last. Example: on tpCompletion
            // Back is enabled, Finish visible and enabled, Next hidden and disabled; on the role
            // page Next also needs a checked role.
            AcceptButton = btnNext;
            btnBack.Enabled = (tab.ActiveTab != getFirstTab());

            bool isTabPageLast = (tab.ActiveTab == getLastTab());

            btnFinish.Visible = btnFinish.Enabled = isTabPageLast;

            btnNext.Enabled = btnNext.Visible = (!isTabPageLast);

            if (tab.ActiveTab == tpUserRole.Tab)
            {
                btnNext.Enabled = (radAuthorRole.Checked || radTransRole.Checked);
            }

            if (isTabPageLast)
            {
                AcceptButton = btnFinish;
            }
        }

        #endregion

        #region .   Private   .

        /// <summary>
        /// Close the wizard
        /// </summary>
        private void closeWizard()
        {
            Trace.LogEnter("FrmAdminWizard", "closeWizard");
            Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "btnExit_Click");
            closeWizard();
        }

        /// <summary>
        /// Update the form caption (title bar text)
        /// </summary>
        /// <param name="userName">System administrator - only "Admin", Backup do not have to use this method</param>
        private void updateFormCaption(string userName)
        {
            Trace.LogEnter("FrmAdminWizard", "updateFormCaption", "{0}", userName);
            updateFormCaption(userName, null);
        }

        /// <summary>
        /// Update the form caption (title bar text)
        /// </summary>
        /// <param name="userName">System administrator - only "Admin", Backup do not have to use this method</param>
        /// <param name="roleName">Can be "Author" or "Transcriptionist"</param>
        private void updateFormCaption(string userName, string roleName)
        {
            Trace.LogEnter("FrmAdminWizard", "updateFormCaption", "{0}, {1}", userName, roleName);

            // The caption is rebuilt from the base title each time, so earlier suffixes never pile
            // up. Example: title T, role Author and user u1 give "T - Author - u1"; empty parts
            // are left out.
            Text = m_sMessageBoxCaption;

            if (!String.IsNullOrEmpty(roleName))
            {
                Text += " - " + roleName;
            }

            if (!string.IsNullOrEmpty(userName))
            {
                Text += " - " + userName;
            }
        }

        private void btnLockAllSettings_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(btnLockAllSettings_Click));
            // The confirmation names the user or group and the role; only Yes calls
            // LockAllLockableControls on the panel, and No leaves every lock as it is.
            string adminTypeMessageFormat = WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
                                    ? UICommonStrings.MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_USER : UICommonStrings.MESSAGE_CONFIRM_LOCK_ALL_SETTINGS_FOR_GROUP;
            string roleName = _currentRole == enWorklistUserRoleEnum.Author ? UICommonStrings.ROLE_NAME_AUTHOR : UICommonStrings.ROLE_NAME_TRANS;

            string message = string.Format(adminTypeMessageFormat, _userOrGroupDisplayedName, roleName);

            if (DialogResult.Yes == MessageBox.Show(this, message, WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN
                                                                    ? WLStrings.FORM_TITLE_USER_ADMIN : WLStrings.FORM_TITLE_SYSTEM_ADMIN,
                                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                sett.LockAllLockableControls();
            }
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(btnFinish_Click));
            try
            {
                Cursor = Cursors.WaitCursor;
                //apply value and hardware settings in update to Settings electtion panel object
                sett.transferSettingsFromControls();
                // 0 when Author is checked, 1 otherwise; the same number serves as the role index
                // for setting items and is cast to the role enum for the schedule step.
                int roleId = radAuthorRole.Checked ? 0 : 1;

                // Toolbar visibility from the customizing control is turned into XML,
                // Base64-encoded and stored per role.
                if (_mainToolbarVM != null)
                {
                    sett.SettingsObject.setItem(SettingIDs.WL_ToolbarItemsVisibilityEnterprise,
                                                Base64Helper.ToBase64WithXmlSerializer(new SpExec.Functionality.Main.ToolbarXml.ToolbarXml()
                                                                                             .GetXml(_mainToolbarVM.Groups.AsEnumerable<SpExec.Controls.Wpf.Toolbar.ViewModels.ToolbarToolGroup>()))
                                                         , roleId);
                }

                // System Administrators defined Folders only with AllowedToWork -> mark them as system defined Folders
                //    with Admin OverrideSettings (allow user to work inside)
                if (m_WizardType == SettingsWorkingStyleEnum.SYSTEM_ADMIN)
                {
                    SysSettings pSettObj = sett.SettingsObject as SysSettings;
                    if (pSettObj != null)
                    {
                        // Every folder of the role is stamped as created by the system
                        // administrator and written back one at a time; null entries are skipped.
                        FolderItem[] folderItems = pSettObj.getFolderItems(roleId);
                        if (folderItems != null)
                        {
                            foreach (FolderItem fi in folderItems)
                            {
                                if (fi != null)
                                {
                                    fi.CreatedByAdmin = enFolderCreatedByAdmin.CREATED_BY_SYSADMIN;
                                    pSettObj.setFolderItem(fi, roleId);
                                }
                            }
                        }
                    }
                }

                // Handle Setting "Rolde Created" in User settings
                // When a user role is created by a Address Book, the role will be set as created by system administrator,
                // if the user will not be created by a System Administrator again then the role has to be upgraded to a "Normal user"
                // this is done by just setting this Attribute to FALSE
                if (m_WizardType == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN)
                {
                    UserSettings pSettObj = sett.SettingsObject as UserSettings;
                    if (pSettObj != null)
                    {
                        // If we store the settigns outside of an admin session, the roles have to be 
                        // manually marked as setup by a user
                        pSettObj.setItem(SettingIDs.User_RolesCreated, "true", pSettObj.RoleID);

                        // migrate deleted folders
                        FolderItem[] folders = pSettObj.getFolderItems();
                        // Folder IDs present when the file was loaded but missing now are recorded
                        // as deleted; items are matched by ID only.
                        var deletedFolders = GetDeletedFolderIDs(m_originalUserFolderList, folders);
                        pSettObj.AddNewDeletedFolderIDs(deletedFolders);
                    }
                }

                // all Objects can be applied by SettingsObject (either User or Sys)
                ApplyScheduleSettings(sett.SettingsObject, (enWorklistUserRoleEnum)roleId);

                // The timestamp check and the save both run while the repository write lock is
                // held; a RepositoryLockedException from here is caught below.
                using (var lockHandle = RepositoryAccessProvider.LockRepository(SpExec.Enterprise.ConfigurationRoot.Storage.LockingType.Write))
                {
                    var pSettObj = sett.SettingsObject;
                    var filePath = pSettObj.FileName;
                    // Exact comparison with the caller's timestamp: any change to the file since
                    // it was read ends the wizard with Abort and discards the edits.
                    if (File.GetLastWriteTime(filePath) != SettingsFileLastModificationTimeStamp)
                    {
                        // Settings file has been changed in the meantime -> close wizard
                        DialogResult = DialogResult.Abort;
                        closeWizard();
                        return;
                    }
                    else
                    {
                        // Create .tmp file (write) and replace old file (move) if target group or user does not exist
                        if (OnCheckTargetGroupOrUserExistence(pSettObj.SettingsType == SettingsType.SYSTEM ? _userOrGroupDisplayedName : Path.GetFileNameWithoutExtension(filePath), pSettObj.SettingsType))
                        {
                            // The new content goes to a .tmp file next to the target, which then
                            // replaces the target while the previous file is kept as .bkp, so the
                            // target is touched only after the .tmp file has been written.
                            var oldFile = filePath + ".bkp";
                            var newFile = filePath + ".tmp";
                            pSettObj.saveToFile(newFile);
                            DirectoryHelper.replaceFile(newFile, filePath, oldFile);
                        }
                    }
                }

                // OK is returned whether or not the existence check allowed the write.
                DialogResult = DialogResult.OK;
                closeWizard();
            }
            catch (SpExec.Enterprise.ConfigurationRoot.Exceptions.RepositoryLockedException fail)
            {
                // A locked repository keeps the wizard open so Finish can be retried; other
                // exceptions propagate after the cursor is restored.
                ErrorHelper.ShowErrorMessage(fail);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// This function is implemented to check if the target user or group exists.
        /// </summary>
        /// <param name="groupOrUserName">Name of the user or group</param>
        /// <param name="editType">The type of the edited settings</param>
        /// <returns></returns>
        private bool OnCheckTargetGroupOrUserExistence(string groupOrUserName, SettingsType editType)
        {
            Trace.LogEnter("FrmAdminWizard", "OnCheckTargetGroupOrUserExistence");
            // Without a subscriber the target counts as existing and the file is written.
            return CheckTargetGroupOrUserExistence == null ? true : CheckTargetGroupOrUserExistence(groupOrUserName, editType);
        }

        /// <summary>
        /// Enable controls for the custom root folder option.
        /// </summary>
        /// <param name="bEnabled">True to enable the controls, false to disable the controls</param>
        private void enableCustomRootFolderControls(bool bEnabled)
        {
            // The option is always unchecked and the path box disabled, whatever bEnabled is, so
            // each call restarts the root folder choice from off. The constructor hides these
            // controls; only single-user administration in EXPERT mode shows them.
            Trace.LogEnter("FrmAdminWizard", "enableCustomRootFolderControls", "{0}", bEnabled);

            // Labels and buttons to enable/disable the Custom root folder group box 
            chkIsCustomFolderPathUsed.Enabled = bEnabled;
            chkIsCustomFolderPathUsed.Checked = false;

            // Controls for custom root folder group
            txtCustomRootFolderPath.Enabled = false;

            // Visible settings
            grpRootPath.Visible = bEnabled;
            chkIsCustomFolderPathUsed.Visible = bEnabled;
            txtCustomRootFolderPath.Visible = bEnabled;
            lblCustomFolderPathExplanation.Visible = bEnabled;
            radUseCustomPath.Visible = bEnabled;
            radUseSECentralDictRoot.Visible = bEnabled;
            radUseSELocalDictRoot.Visible = bEnabled;
        }

        /// <summary>
        /// Navigation checks for the administration of a single user
        /// </summary>
        /// <param name="activeTab">Currently active TabPage object</param>
        /// <param name="nextTab">The relevant next TabPage object</param>
        /// <param name="isCanceled">Cancel or not</param>
        private void onSingleUserAdmBeforeGotoNextTab(UltraTab activeTab, UltraTab nextTab, ref bool isCanceled)
        {
            Trace.LogEnter("FrmAdminWizard", "onSingleUserAdmBeforeGotoNextTab", "{0}", isCanceled);

            // Preparing the role page: the radios follow PreSelectedRole, or both are cleared when
            // no role is preselected, which leaves Next disabled until the administrator picks
            // one.
            if (activeTab == tpUserRole.Tab && nextTab == tpUserRole.Tab)
            {
                // first check if root dir overriding setting is offered by system admin
                if (this.OperatingMode == enOperatingMode.EXPERT)
                {
                    enableCustomRootFolderControls(true);
                }

                if (this.PreSelectedRole == enWorklistUserRoleEnum.Author)
                {
                    this.radAuthorRole.Checked = true;
                }
                else if (this.PreSelectedRole == enWorklistUserRoleEnum.Transcriptionist)
                {
                    this.radTransRole.Checked = true;
                }
                else
                {
                    this.radAuthorRole.Checked = false;
                    this.radTransRole.Checked = false;
                }

                btnLockAllSettings.Visible = false;
                isCanceled = false;
            }
            else if ((activeTab == tpUserRole.Tab || !ShowRolesSelectorPage) && (nextTab == tpSettings.Tab))
            {
                isCanceled = CreateAndSetUserSettingsObject();
            }
            else if ((activeTab == tpSettings.Tab) && (nextTab == tpCompletion.Tab))
            {
                // Checks stop at the first failure in this order: folder names, folder paths,
                // adaptation schedules; each failure shows its own message and keeps the settings
                // page.
                if (!sett.ValidateFolderNames())
                {
                    MessageBox.Show(this, UICommonStrings.ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isCanceled = true;
                    return;
                }
                isCanceled = !validateFolderSettings();
                if (!isCanceled)
                {
                    if (!sett.ValidateAdaptationSchedules())
                    {
                        MessageBox.Show(ParentForm, UICommonStrings.MESSAGE_SELECT_AT_LEAST_A_DAY_FOR_ADAPTATION_SCHEDULE, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isCanceled = true;
                    }
                }

                btnLockAllSettings.Visible = false;
            }
        }

        // Method fills the settings controls with the relevant user settings and user filelist columns
        private bool CreateAndSetUserSettingsObject()
        {
            Trace.LogEnter("FrmAdminWizard", "CreateAndSetUserSettingsObject");

            // With neither radio checked this would mean Transcriptionist, but the guard in
            // onBeforeGotoNextTab stops that case before the role page can lead here.
            _currentRole = radAuthorRole.Checked ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist;
            updateFormCaption(DirectoryHelper.getFileNameWithoutExtension(m_editedXmlFilePath),
                _currentRole == enWorklistUserRoleEnum.Author ?
                    WLStrings.ROLE_NAME_AUTHOR : _currentRole == enWorklistUserRoleEnum.Transcriptionist ?
                    WLStrings.ROLE_NAME_TRANSCRIPTIONIST : "");

            try
            {
                bool fillTemp = false;

                // The user settings are read fresh from the edited file for this role on every
                // entry to the settings page, so moving back and forth discards earlier edits.
                UserSettings userSettings = new UserSettings(true, _currentRole, false, fillTemp, null);
                userSettings.initFromFile(m_editedXmlFilePath, false, false);
                // Both scheduling flags are read as BoolSettingItem, so the casts require that
                // type for these IDs.
                _adaptationScheduleSettingsBefore = new AdaptationScheduleSettings(
                    ((BoolSettingItem)userSettings.getItem(SettingIDs.SR_VocabularyExtensionSchedulingEnabled, (int)_currentRole)).BoolValue,
                    ((BoolSettingItem)userSettings.getItem(SettingIDs.SR_AcousticAdaptationSchedulingEnabled, (int)_currentRole)).BoolValue,
                    GetScheduleFromSettingItem(userSettings, SettingIDs.SR_VocabularyExtensionSchedule, _currentRole),
                    GetScheduleFromSettingItem(userSettings, SettingIDs.SR_AcousticAdaptationSchedule, _currentRole));

                // check if root dir overriding setting is offered by system admin 
                // take user choice in selection control, but set placeholders if a system default folder is used
                if (chkIsCustomFolderPathUsed.Checked)
                {
                    // A root change applies only when the system settings can be read and the
                    // system administrator has not set SysOverride on Folder_OverrideSettingsItem
                    // for this role; otherwise the checkbox has no effect.
                    SysSettings pSysSetObject = SysSettingsController.GetSystemSettings(false);

                    if (pSysSetObject != null)
                    {
                        // test if system administrator has overriden the
                        // System Identifier: "Folder_OverrideSettingsItem"
                        SettingItemBase folderOverrideSettingsItem = pSysSetObject.getItem(SettingIDs.Folder_OverrideSettingsItem, (int)_currentRole);

                        // if system administrator has not changed the default setting
                        // root name can be overriden as requested by user
                        if (folderOverrideSettingsItem == null || !folderOverrideSettingsItem.SysOverride)
                        {
                            // A custom path rewrites the folder paths under the trimmed text;
                            // otherwise the root placeholder picked by radio button is put into
                            // the paths, and an empty placeholder is passed if neither placeholder
                            // radio is checked.
                            if (radUseCustomPath.Checked)
                            {
                                string myNewRootPath = txtCustomRootFolderPath.Text.Trim();

                                FolderItem[] folderItems = userSettings.getFolderItems((int)_currentRole);

                                if (folderItems != null)
                                {
                                    FolderItem[] changedFolderItems = changeFolderItemRootPaths(folderItems,
                                                                            _currentRole, myNewRootPath);

                                    userSettings.setAllFolderItems(changedFolderItems, /* also update sub folder level settings */ true, (int)_currentRole);
                                }
                            }
                            else
                            {
                                string placeholder = "";

                                if (radUseSELocalDictRoot.Checked)
                                {
                                    placeholder = "%SE_LOCAL_DICT_ROOT%";
                                }
                                else if (radUseSECentralDictRoot.Checked)
                                {
                                    placeholder = "%SE_CENTRAL_DICT_ROOT%";
                                }
                                userSettings.PutPlaceholderPathsInFolderItemsPaths(SysSettingsController.GetSystemSettings(false), placeholder, _currentRole, true);
                            }
                        }
                    }
                }

                // save original folders for future difference calculation
                m_originalUserFolderList = userSettings.getFolderItems();

                // Migration runs before refillSettControl, so the panel shows the migrated values.
                UserSettController.MigrateWatchedSubfolderLevelsSettings(forUserAdmin: true, (int)_currentRole, userSettings);

                // Fill settings controls with user settings
                refillSettControl(_currentRole, userSettings);

                // Enable "Lock all settings" buttons
                btnLockAllSettings.Visible = true;

                return false;
            }
            catch (Exception ex)
            {
                // Any load failure is logged and shown; returning true cancels the move so the
                // wizard stays where it is.
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);
                return true;
            }
        }

        /// <summary>
        /// Replaces the path of the folders which are not pre-set by administrator with the new root path 
        /// additionally set a custom directory name relevant to the role (author/transcriptionist)
        /// this is done because the purge default folders mode is used. (If there is no special directory name the userdir folders..etc
        /// is used.) Only folders, which has to be created on local drive.
        /// Network or local folders defined with variables e.g. %SE_IN% - will not be updated
        /// </summary>
        /// <param name="arFolderItems">IN/OUT argument for the user folder settings items array</param>
        /// <param name="role">The role this FolderItem array is associated with.</param>
        /// <param name="newRootPath">Users root personal directory</param>

        private ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem[] changeFolderItemRootPaths(ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem[] arFolderItems, enWorklistUserRoleEnum role, String newRootPath)
        {
            // Edits the items in place and returns the same array. Local work folders and folders
            // locked by the administrator for new or existing users keep their paths; for the rest
            // the long path is used, or the stored path when the long path is empty, lowercased
            // before changeFolderPath. A failure on one item is logged and the loop goes on.
            Trace.LogEnter("FrmAdminWizard", "changeFolderItemRootPaths", "{0}", newRootPath);

            foreach (ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem fi in arFolderItems)
            {
                try
                {
                    if ((fi != null)
                        && (fi.Type != ValdeZa.SpeechExec.Common.IDs.FolderType.LOCAL_WORK_FOLDER)
                        && (!fi.LockedByAdminForNewUser)
                        && (!fi.LockedByAdminForExistingUser)
                       )
                    {
                        string orgpath = APIHelper.GetLongPathName(fi.Path).ToLower();

                        // OPTIMIZATION: If folder does not exist (yet), just take the stored path
                        //               Otherwise you are getting the target path of a folder redirection
                        if (orgpath == string.Empty)
                        {
                            orgpath = fi.Path.ToLower();
                        }

                        if (orgpath != string.Empty)
                        {
                            // Environment.UserName is passed as the old user name, so
                            // changeFolderPath looks for the current Windows user's profile inside
                            // the path.
                            String newpath = changeFolderPath(fi.Type, role, orgpath, newRootPath, Environment.UserName);

                            // Only a real change is written, so items that are not rewritten keep
                            // their original casing.
                            if (newpath != orgpath)
                            {
                                // this will override them with relative user dir setting
                                // later on (by calling sett class/control elements
                                fi.Path = newpath;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
            return arFolderItems;
        }

        /// <summary>
        /// Change folder path in FolderItem object (SysSettings or UserSettings can be handed over)
        /// </summary>
        /// <param name="folderType">FolderItem type</param>
        /// <param name="role">Role of the settings</param>
        /// <param name="oldPath">Original full path for folder</param>
        /// <param name="newRootPath">New root folder path to use</param>
        /// <param name="oldUserName">Name of the original user</param>
        /// <returns></returns>
        private string changeFolderPath(ValdeZa.SpeechExec.Common.IDs.FolderType folderType, enWorklistUserRoleEnum role, string oldPath, string newRootPath, string oldUserName)
        {
            Trace.LogEnter("FrmAdminWizard", "changeFolderPath", "{0}, {1}, {2}", oldPath, newRootPath, oldUserName);

            // Paths without placeholders go through three rewrites in turn, and the first that
            // changes the path wins; paths with placeholders are rebuilt from a placeholder root
            // or the new root.
            oldUserName = oldUserName.ToLower();

            // OPTIMIZATION: The path placeholders are never to be modified!
            if (VariableList.pathContainsPlaceholders(oldPath) == null)
            {
                // Put form old UserName to the new one searched for.
                string oldProfile = DirectoryHelper.addMissingBackslash(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToLower().Replace(Environment.UserName.ToLower(), oldUserName)).ToLower();

                // get the long path (MSDN Blog: True Path)
                string newpath = APIHelper.GetLongPathName(oldPath.ToLower()).ToLower().Replace(oldProfile, DirectoryHelper.addMissingBackslash(newRootPath).ToLower()).ToLower();

                // OPTIMIZATION: If folder does not exist (yet), just take the stored path
                if (newpath == string.Empty)
                {
                    newpath = oldPath.ToLower().Replace(oldProfile, DirectoryHelper.addMissingBackslash(newRootPath).ToLower()).ToLower();
                }


                // If the path has changed, we are done
                if (!string.IsNullOrEmpty(newpath) && (oldPath != newpath))
                {
                    return newpath;
                }

                // Else, try again with the next type of path transformation
                else if (newpath == oldPath)
                {
                    // Second attempt: the temp folder path containing the old user name is
                    // replaced by the same path with the user name swapped for m_newXmlFileName.
                    string oldFileName = APIHelper.GetLongPathName(System.IO.Path.GetTempPath()).ToLower();

                    // OPTIMIZATION: If folder does not exist (yet), just take the stored path
                    if (oldFileName == string.Empty)
                    {
                        oldFileName = System.IO.Path.GetTempPath().ToLower();
                    }

                    oldFileName = oldFileName.Replace(Environment.UserName.ToLower(), oldUserName.ToLower());
                    string newFileName = APIHelper.GetLongPathName(oldPath).ToLower();

                    // OPTIMIZATION: If folder does not exist (yet), just take the stored path
                    if (newFileName == string.Empty)
                    {
                        newFileName = oldPath.ToLower();
                    }

                    newpath = newFileName.Replace(oldFileName, DirectoryHelper.addMissingBackslash(oldFileName.Replace(oldUserName.ToLower(), m_newXmlFileName.ToLower())).ToLower());

                    if (!string.IsNullOrEmpty(newpath) && (newpath != oldPath))
                    {
                        return newpath;
                    }

                    // Else, try again with the last type of path transformation                
                    else
                    {
                        // take last dir directory if this is not empty 
                        // e.g. D:\Music + D:\<UserName>\Music
                        string temp = DirectoryHelper.getLastDirectoryName(oldPath);
                        if (!string.IsNullOrEmpty(temp))
                        {
                            return DirectoryHelper.addMissingBackslash(DirectoryHelper.addMissingBackslash(newRootPath) + temp);
                        }
                    }
                }

                // Give up
                return oldPath.Replace(oldUserName, m_newXmlFileName.ToLower());
            }
            else
            {
                string roleName;
                // Local work and temp folders get fixed role-specific names under their
                // placeholder roots, with prefix a_ for Author and t_ for any other role; for
                // example an Author temp folder becomes %SE_LOCAL_TEMP% joined with SpeechExec and
                // a_Temp.
                if (folderType == ValdeZa.SpeechExec.Common.IDs.FolderType.LOCAL_WORK_FOLDER)
                {
                    //Local work folders are/may be copied to an external device - always!

                    roleName = role == enWorklistUserRoleEnum.Author ? "a_" : "t_";

                    return DirectoryHelper.addMissingBackslash("%SE_LOCAL_DICT_ROOT%" + roleName + "LocalWork");
                }
                else if (folderType == ValdeZa.SpeechExec.Common.IDs.FolderType.TEMP_FOLDER)
                {
                    roleName = role == enWorklistUserRoleEnum.Author ? "a_" : "t_";

                    return DirectoryHelper.addMissingBackslash("%SE_LOCAL_TEMP%" + DirectoryHelper.addMissingBackslash("SpeechExec") + roleName + "Temp");
                }

                // first remove the variables from path, then extract the last directory name and set as folder name to desired parent folder

                string path = VariableList.removeAllPlaceholdersFromPath(oldPath.ToLower().Trim());
                path = DirectoryHelper.getLastDirectoryName(path);
                if (!string.IsNullOrEmpty(path))
                {
                    return DirectoryHelper.addMissingBackslash(DirectoryHelper.addMissingBackslash(newRootPath) + path);
                }
                return DirectoryHelper.addMissingBackslash(DirectoryHelper.addMissingBackslash(newRootPath) + DirectoryHelper.getDefaultDirectoryNameForFolderTypeAndRole(folderType, role));
            }

        }

        /// <summary>
        /// Navigation checks for the system administration
        /// </summary>
        /// <param name="activeTab">Currently active TabPage object</param>
        /// <param name="nextTab">The relevant next TabPage object</param>
        /// <param name="isCanceled">Cancel or not</param>
        private void onSysAdmBeforeGotoNextTab(UltraTab activeTab, UltraTab nextTab, ref bool isCanceled)
        {
            Trace.LogEnter("FrmAdminWizard", "onSysAdmBeforeGotoNextTab", "{0}", isCanceled);

            // Same flow as single-user administration minus the root folder and radio setup: the
            // role page only hides the lock button, entering settings loads the system file, and
            // leaving settings runs the same three validations.
            if (activeTab == tpUserRole.Tab && nextTab == tpUserRole.Tab)
            {
                btnLockAllSettings.Visible = false;
                isCanceled = false;
            }
            else if ((activeTab == tpUserRole.Tab || !ShowRolesSelectorPage) && (nextTab == tpSettings.Tab))
            {
                isCanceled = CreateAndSetSystemSettingsObject();
            }
            else if ((activeTab == tpSettings.Tab) && (nextTab == tpCompletion.Tab))
            {
                if (!sett.ValidateFolderNames())
                {
                    MessageBox.Show(this, UICommonStrings.ERROR_ONE_REQUIRED_ATTRIBUTE_IS_MISSING, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isCanceled = true;
                    return;
                }

                isCanceled = !validateFolderSettings();

                if (!isCanceled)
                {
                    if (!sett.ValidateAdaptationSchedules())
                    {
                        MessageBox.Show(ParentForm, UICommonStrings.MESSAGE_SELECT_AT_LEAST_A_DAY_FOR_ADAPTATION_SCHEDULE, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        isCanceled = true;
                    }
                }
                btnLockAllSettings.Visible = false;
            }
        }

        private bool CreateAndSetSystemSettingsObject()
        {
            // The system file is read without file existence checks and only for the chosen role;
            // the caption shows the role but no user name. Returns false on success and true after
            // showing an error, the same convention as the user variant.
            Trace.LogEnter("FrmAdminWizard", "CreateAndSetSystemSettingsObject");

            Trace.Log("BEFORE new SysSettings");
            SysSettings systemSettings = new SysSettings();
            Trace.Log("AFTER new SysSettings");
            _currentRole = radAuthorRole.Checked ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist;
            updateFormCaption("", _currentRole == enWorklistUserRoleEnum.Author ?
                                    WLStrings.ROLE_NAME_AUTHOR : _currentRole == enWorklistUserRoleEnum.Transcriptionist ?
                                    WLStrings.ROLE_NAME_TRANSCRIPTIONIST : "");

            try
            {
                Trace.Log("BEFORE initFromFileWithoutFileExistsChecks");
                systemSettings.initFromFileWithoutFileExistsChecks(m_editedXmlFilePath, _currentRole);
                Trace.Log("AFTER initFromFileWithoutFileExistsChecks");
                _adaptationScheduleSettingsBefore = new AdaptationScheduleSettings(
                    ((BoolSettingItem)systemSettings.getItem(SettingIDs.SR_VocabularyExtensionSchedulingEnabled, (int)_currentRole)).BoolValue,
                    ((BoolSettingItem)systemSettings.getItem(SettingIDs.SR_AcousticAdaptationSchedulingEnabled, (int)_currentRole)).BoolValue,
                    GetScheduleFromSettingItem(systemSettings, SettingIDs.SR_VocabularyExtensionSchedule, _currentRole),
                    GetScheduleFromSettingItem(systemSettings, SettingIDs.SR_AcousticAdaptationSchedule, _currentRole));

                UserSettController.MigrateWatchedSubfolderLevelsSettings(forUserAdmin: true, (int)_currentRole, systemSettings);

                // Fill settings controls with system administrator settings
                refillSettControl(_currentRole, systemSettings);

                // Enable "Lock all settings" buttons
                btnLockAllSettings.Visible = true;

                return false;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);

                return true;
            }
        }

        private Schedule GetScheduleFromSettingItem(SettingsBase settObj, SettingID settingID, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(GetScheduleFromSettingItem));
            // Only the two adaptation schedule IDs are decoded; any other ID or a null settings
            // object gives null. The stored value is Base64 of an XML-serialized Schedule.
            if (settObj == null || ((settingID != SettingIDs.SR_VocabularyExtensionSchedule) && (settingID != SettingIDs.SR_AcousticAdaptationSchedule)))
            {
                return null;
            }
            return Base64Helper.FromBase64WithXmlSerializer<Schedule>(settObj.getItem(settingID, (int)role).Value);
        }

        private void SetScheduleSettingItem(SettingsBase settObj, SettingID settingID, enWorklistUserRoleEnum role, Schedule schedule)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(SetScheduleSettingItem));
            // Other IDs are ignored; a null schedule is stored as an empty string instead of being
            // serialized.
            if (settObj == null || ((settingID != SettingIDs.SR_VocabularyExtensionSchedule) && (settingID != SettingIDs.SR_AcousticAdaptationSchedule)))
            {
                return;
            }
            var settValue = schedule == null ? "" : Base64Helper.ToBase64WithXmlSerializer(schedule);
            settObj.setItem(settingID, settValue, (int)role);
        }

        private void ApplyScheduleSettings(SettingsBase settObj, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(nameof(FrmAdminWizard), nameof(ApplyScheduleSettings));
            // Without a snapshot there is nothing to compare, so the schedules are left untouched.
            if (_adaptationScheduleSettingsBefore == null)
            {
                return;
            }

            bool enabledAfter = ((BoolSettingItem)settObj.getItem(SettingIDs.SR_VocabularyExtensionSchedulingEnabled, (int)role)).BoolValue;
            // disabledAfter holds the acoustic adaptation scheduling flag; each schedule is
            // checked against its own flag.
            bool disabledAfter = ((BoolSettingItem)settObj.getItem(SettingIDs.SR_AcousticAdaptationSchedulingEnabled, (int)role)).BoolValue;

            // if schedule has been created or modified => set creation date to current date and time
            DateTime currentDateTime = DateTime.Now;
            // An enabled schedule gets the current time as its creation time when it has none
            // (DateTime.MinValue) or when it compares unequal to the snapshot with !=. Both
            // schedules share the one timestamp taken above, and a disabled schedule is never
            // stamped.
            if (enabledAfter)
            {
                var scheduleAfter = GetScheduleFromSettingItem(settObj, SettingIDs.SR_VocabularyExtensionSchedule, role);
                if (scheduleAfter.ScheduleCreationDateTime == DateTime.MinValue || scheduleAfter != _adaptationScheduleSettingsBefore.VocabularyExtensionSchedule)
                {
                    scheduleAfter.ScheduleCreationDateTime = currentDateTime;
                    SetScheduleSettingItem(settObj, SettingIDs.SR_VocabularyExtensionSchedule, role, scheduleAfter);
                }
            }
            if (disabledAfter)
            {
                var scheduleAfter = GetScheduleFromSettingItem(settObj, SettingIDs.SR_AcousticAdaptationSchedule, role);
                if (scheduleAfter.ScheduleCreationDateTime == DateTime.MinValue || scheduleAfter != _adaptationScheduleSettingsBefore.AcousticAdaptationSchedule)
                {
                    scheduleAfter.ScheduleCreationDateTime = currentDateTime;
                    SetScheduleSettingItem(settObj, SettingIDs.SR_AcousticAdaptationSchedule, role, scheduleAfter);
                }
            }
        }

        private bool validateFolderSettings()
        {
            Trace.LogEnter("FrmAdminWizard", "validateFolderSettings");

            // check for invalid folder settings
            var invalidFolderPaths = sett.ValidateNotTransferredFolderSettings();
            // Returns true only when the panel reports no invalid folder paths; otherwise it lists
            // the display name and path pairs in a modal dialog without a cancel button and
            // returns false.
            if (invalidFolderPaths.Length != 0)
            {
                using (var dlgInvalidFolders = new FrmNameValueList(invalidFolderPaths,
                                                                   UICommonStrings.DBCOL_NAME_FLDR_DISPLAY_NAME,
                                                                   UICommonStrings.DBCOL_NAME_FLDR_PATH)
                {
                    Text = UICommonStrings.TitleInvalidFolderPaths,
                    IsCancelVisible = false,
                    IsDoNotShowAgainVisible = false,
                    Description = UICommonStrings.INVALID_FOLDER_SETTINGS,
                })
                {
                    dlgInvalidFolders.ShowDialog(this);
                }
                return false;
            }
            return true;
        }

        private List<string> GetDeletedFolderIDs(ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem[] originalFolders
                                                  , ValdeZa.SpeechExec.Common.SystemSettings.SettingItems.FolderItem[] newFolders)
        {
            Trace.LogEnter("FrmAdminWizard", "GetDeletedFolderIDs");

            // Returns null if either array is null. Otherwise each non-null original whose ID
            // matches no non-null new item is reported. Example: originals A, B, C and new A, C
            // give [B]; an ID listed twice among the originals and missing now is reported twice.
            if (originalFolders is null || newFolders is null)
            {
                return null;
            }
            var deletedFolderIdList = new List<string>();
            bool stillExist = false;
            foreach (var original in originalFolders)
            {
                if (original != null)
                {
                    stillExist = false;
                    foreach (var item in newFolders)
                    {
                        if (item != null && original.ID == item.ID)
                        {
                            stillExist = true;
                            break;
                        }
                    }

                    if (!stillExist)
                    {
                        deletedFolderIdList.Add(original.ID);
                    }
                }
            }
            return deletedFolderIdList;
        }

        private void SetGridColumnEnumInformation(GridColumn gridColumn, ValdeZa.SpeechExec.DictController.IDictationPropertyInformation dictPropInfo)
        {
            Trace.LogEnter("FrmAdminWizard", "SetGridColumnEnumInformation");

            // Without property info, only boolean columns and the WL_EXTENSION and WL_RESTRICTION
            // columns get value lists; any other column is left as it is.
            if (dictPropInfo == null)
            {
                if (gridColumn.Datatype == enGridColumnDataTypes.BOOLEAN)
                {
                    gridColumn.EnumValues = EnumHelper.YesNoEnumValues;
                }
                else if (gridColumn.UniqueID == "WL_EXTENSION")
                {
                    gridColumn.Datatype = enGridColumnDataTypes.INTEGER;
                    EnumValueCollection enumMediaExtensionValues = new EnumValueCollection();
                    // One entry per MediaExtension member, with its numeric value as key and its
                    // enum name as text.
                    foreach (ValdeZa.SpeechExec.Common.Enums.MediaExtension eMediaExtension in Enum.GetValues(typeof(ValdeZa.SpeechExec.Common.Enums.MediaExtension)))
                    {
                        enumMediaExtensionValues.Add(new EnumValue((int)eMediaExtension, eMediaExtension.ToString()));
                    }
                    gridColumn.EnumValues = enumMediaExtensionValues;
                }
                else if (gridColumn.UniqueID == "WL_RESTRICTION")
                {
                    // The column is typed as STRING although its entries are keyed by the numeric
                    // restriction values.
                    gridColumn.Datatype = enGridColumnDataTypes.STRING;

                    EnumValueCollection fileRestrictions = new EnumValueCollection();
                    fileRestrictions.Add(new EnumValue((int)DictController.enRestriction.RestrictionAll, WLStrings.TOOLTIP_RESTRICTION_ALL));
                    fileRestrictions.Add(new EnumValue((int)DictController.enRestriction.RestrictionNone, WLStrings.TOOLTIP_RESTRICTION_NONE));
                    fileRestrictions.Add(new EnumValue((int)DictController.enRestriction.RestrictionDictPropNotEditable, WLStrings.TOOLTIP_RESTRICTION_NO_DICT_PROP_EDIT));
                    fileRestrictions.Add(new EnumValue((int)DictController.enRestriction.RestrictionSoundFileNotEditable, WLStrings.TOOLTIP_RESTRICTION_NO_SOUND_EDIT));
                    fileRestrictions.Add(new EnumValue((int)DictController.enRestriction.RestrictionNotDeletable, WLStrings.TOOLTIP_RESTRICTION_NO_DELETE));
                    gridColumn.EnumValues = fileRestrictions;
                }
            }
            else
            {
                // Only INTEGER, UNKNOWN and DATETIME change the data type; other types keep what
                // the filtering helper derived from the column.
                switch (dictPropInfo.Type)
                {
                    case enBasicTypes.INTEGER: gridColumn.Datatype = enGridColumnDataTypes.INTEGER; break;
                    case enBasicTypes.UNKNOWN: gridColumn.Datatype = enGridColumnDataTypes.STRING; break;
                    case enBasicTypes.DATETIME: gridColumn.Datatype = enGridColumnDataTypes.DATETIME; break;
                }
                if (dictPropInfo.Type == enBasicTypes.BOOL)
                {
                    gridColumn.EnumValues = EnumHelper.YesNoEnumValues;
                }
                else if (dictPropInfo.EnumValues != null)
                {
                    EnumValueCollection enumValues = new EnumValueCollection();
                    foreach (var enumValue in dictPropInfo.EnumValues)
                    {
                        enumValues.Add(new EnumValue(enumValue.Value, enumValue.Identifier));
                    }
                    gridColumn.EnumValues = enumValues;
                }
            }
        }

        /// <summary>
        /// get unsortable columns of Worklist grid
        /// </summary>
        /// <param name="dictListColumnOrder">value of Setting DictationListColumnsOrder</param>
        /// <param name="dictListColumnHiddens">value of Setting HiddenDictationListColumnIDs</param>
        /// <param name="gridListColumns">all columns of Worklist grid</param>
        /// <returns>Sortable Columns grid</returns>
        private GridColumnCollection getFilterableGridColumns(string dictListColumnOrder,
                                                            string dictListColumnHiddens, out GridColumnCollection gridListColumns)
        {
            Trace.LogEnter("FrmAdminWizard", "getFilterableGridColumns", "{0}, {1}", dictListColumnOrder, dictListColumnHiddens);

            // A WorklistGrid gets a one-row dataset whose cells hold type-appropriate sample
            // values for each dictation property. The columns come from a fresh DSFILELIST built
            // from all property infos: columns in AlwaysHiddenColumnIDs are dropped, every other
            // column goes into gridListColumns, and only those not of type TimeSpan go into the
            // returned filterable set.
            var ws = new WorklistGrid();
            DSFILELIST ds = (DSFILELIST)FileListController.Instance.getEmptyDS();
            DSFILELIST.DICTATIONRow drWorklistDataExample = ds.DICTATION.NewDICTATIONRow("", ""); //new to avoid dummy columns ?!
            drWorklistDataExample.BeginEdit();

            drWorklistDataExample.DICTLENGTHSECONDS = 0;
            drWorklistDataExample.HASSPECINSTR = false;

            // Sample values by basic type: false for booleans, current date or time, 0 for numbers
            // and enums, sample paths for files and folders, an empty string for text; UNKNOWN
            // gets DBNull and unlisted types stay unset.
            foreach (var dictPropId in DictContWrapper.AllDictPropIDs)
            {
                var type = DictContWrapper.getDictationPropertyInfoObject(dictPropId).Type;
                switch (type)
                {
                    case enBasicTypes.BOOL:
                        drWorklistDataExample[dictPropId] = false;
                        break;
                    case enBasicTypes.DATE:
                        drWorklistDataExample[dictPropId] = DateTime.Now;
                        break;
                    case enBasicTypes.DATETIME:
                        drWorklistDataExample[dictPropId] = DateTime.Now.Date;
                        break;
                    case enBasicTypes.DIRECTORY:
                        drWorklistDataExample[dictPropId] = @"c:\";
                        break;
                    case enBasicTypes.INTEGER:
                        drWorklistDataExample[dictPropId] = 0;
                        break;
                    case enBasicTypes.FILE:
                        drWorklistDataExample[dictPropId] = @"c:\x";
                        break;
                    case enBasicTypes.ENUM:
                        drWorklistDataExample[dictPropId] = 0;
                        break;
                        drWorklistDataExample[dictPropId] = 0;
                        break;
                    case enBasicTypes.UNKNOWN:
                        drWorklistDataExample[dictPropId] = DBNull.Value;
                        break;
                    case enBasicTypes.STRING:
                        drWorklistDataExample[dictPropId] = "";
                        break;
                    default:
                        break;
                }
            }
            drWorklistDataExample.LOCKED_BY_STATE = false;

            ds.DICTATION.Rows.Add(drWorklistDataExample);
            ws.setDS(ds);

            GridColumnCollection filterableGridColumns = new GridColumnCollection();
            gridListColumns = new GridColumnCollection();

            if (ws != null)
            {
                DSFILELIST wds = new DSFILELIST(DictContWrapper.AllDictPropInfos);
                DataTable table = wds.Tables[0];
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    DataColumn column = table.Columns[i];

                    if (!FileListController.Instance.AlwaysHiddenColumnIDs.Contains(column.ColumnName))
                    {
                        GridColumn gridColumn = new GridColumn(column.ColumnName, column.Caption);
                        gridColumn.Datatype = UICommon.FilteringHelper.getFilterDataTypeByColumnType(column);
                        SetGridColumnEnumInformation(gridColumn, DictContWrapper.getDictationPropertyInfoObject(column.ColumnName));

                        gridListColumns.Add(gridColumn);

                        // Example: a TimeSpan column such as a duration appears among the
                        // dictation list columns but cannot be picked as a filter column.
                        if (column.DataType != typeof(TimeSpan))
                        {
                            filterableGridColumns.Add(gridColumn);
                        }
                    }
                }
            }

            return filterableGridColumns;
        }

        //---------------------------------------------------------------------------
        // Method fills the settings controls with the relevant SpeechExec settings
        //---------------------------------------------------------------------------
        private void refillSettControl(enWorklistUserRoleEnum userRole, SettingsBase settObj)
        {
            // Order matters: role and application info come first, then toolbar, defaultable
            // controls and the column and property lists; SettingsObject is assigned and
            // transferSettingsToControls runs last, so the controls read their values with every
            // supporting list already in place.
            Trace.LogEnter("FrmAdminWizard", "refillSettControl");

            // this should be done earlier, not here...
            sett.UserRole = userRole;
            // AppType receives true for Author and false for any other role.
            AppType.I.SetRole(userRole == enWorklistUserRoleEnum.Author ? true : false);

            #region InitializeApplicationInfo
            // Initialize static class SpExec.Common.Environment.ApplicationInfo in SpeechExec context
            SpExec.Common.Environment.ApplicationInfo.I.Initialize(userRole == enWorklistUserRoleEnum.Author ? SpExec.Common.Environment.Role.Author : SpExec.Common.Environment.Role.Transcriptionist,
                                                                   SpExec.Common.Environment.AppId.AppIdWorklist,
                                                                   SpExec.Common.Environment.ApplicationLevel.Worklist,
                                                                   isAdmin: true);

            #endregion

            // set criteria for dpmjob creation
            sett.EnabledCriteriaPropIdsForDpmSr = new List<string>() { "Author", "Worktype", "Comments", "Transcriptionist" };

            // Just for first time, set default values for enterprise ports in settings.
            settObj.UpdateEnterpriseServerPortsIfNeeded(userRole);
            // Fixed default ports go to the panel after the settings object has had its enterprise
            // ports updated for the role.
            sett.DefaultEnterpriseLicenseServerPort = 13667;
            sett.DefaultEnterpriseBackendServerPort = 49255;

            // Set Toolbar XML
            var defaultToolbarXml = userRole == enWorklistUserRoleEnum.Author ? Properties.AppSpecificResources.DefaultToolbarXmlAuthor
                                                                              : Properties.AppSpecificResources.DefaultToolbarXmlTranscriptionist;
            // An empty toolbar item is filled with the role's default XML and written back, so the
            // saved file carries it even if the toolbar is never edited.
            var toolbarGroupsBase64 = settObj.getItem(SettingIDs.WL_ToolbarItemsVisibilityEnterprise, (int)userRole).Value;
            if (string.IsNullOrEmpty(toolbarGroupsBase64))
            {
                toolbarGroupsBase64 = Base64Helper.ToBase64WithXmlSerializer(defaultToolbarXml);
                settObj.setItem(SettingIDs.WL_ToolbarItemsVisibilityEnterprise, toolbarGroupsBase64, (int)userRole);
            }

            // The setting holds a Base64-encoded, XML-serialized string that contains the toolbar
            // XML.
            var toolbarGroupsXml = Base64Helper.FromBase64WithXmlSerializer<string>(toolbarGroupsBase64);
            // The old customizing control's DataContext is cleared before a new view model
            // replaces _mainToolbarVM.
            DeinitializeToolbarCustomizingControl();
            _mainToolbarVM = new MainToolbarVM(ToolbarFunctionalityBindings.GetFunctionalityBindingsForEmAdmin(userRole), toolbarGroupsXml, defaultToolbarXml, WLStrings.ResourceManager);
            // All four device-dependent switches are passed as false for the admin toolbar.
            _mainToolbarVM.InitializeDeviceDependentItemsVisibility(isUndockDockEnabled: false, isSmartcardAppsEnabled: false, isSmartCardStatusEnabled: false, isCommandsEnabled: false);

            var toolbarCustomizingWindow = new ToolbarCustomizingControl();
            toolbarCustomizingWindow.DataContext = new ToolbarCustomizingVM(_mainToolbarVM.DefaultVisibilities)
            {
                Groups = _mainToolbarVM.Groups,
                IsInAdminMode = true
            };
            sett.ToolbarCustomizingControl = toolbarCustomizingWindow;

            // DefaultableControls should be processed, too, and the list of DefaultableControls is recreated, e. g. new Controls created.
            // Therefore, DefaultValues determined in defaultableControl.PersistentInfo.DefaultValue have to be found again.
            sett.resetAdminDefaultableControls();

            // Re-Initialize Dialupprofiles, for example profiles i simulationmode
            sett.DialupProfiles = DeliveryUIHelper.I.SystemDialupProfiles;

            //refresh Grid columns
            List<String> dpsrConditionalPropIDs = new List<string>();
            List<VisPropCheckItem> visibleCheckItems = new List<VisPropCheckItem>();

            //pr: filter grid
            GridColumnCollection gridlistCol;
            sett.SelectableColumns = getFilterableGridColumns(settObj.getItem(SettingIDs.WL_DictationListColumnsOrder, (int)userRole).Value,
                                                              settObj.getItem(SettingIDs.WL_HiddenDictationListColumnIDs, (int)userRole).Value,
                                                              out gridlistCol);

            // The returned set feeds the filter column choice and the out set the dictation list
            // column choice.
            sett.SelectableDictListColumns = gridlistCol;

            // Every dictation property becomes a visibility entry, with an extra
            // WL_HASDELIVERYINFO entry right after Delivery; integer and string properties not
            // excluded for the command line become selectable for it.
            foreach (var dictPropInfo in DictContWrapper.AllDictPropInfos)
            {
                visibleCheckItems.Add(new VisPropCheckItem(dictPropInfo.PropertyIdentifier, dictPropInfo.DisplayName));
                if (dictPropInfo.PropertyIdentifier == "Delivery")
                {
                    visibleCheckItems.Add(new VisPropCheckItem("WL_HASDELIVERYINFO", dictPropInfo.DisplayName));
                }

                if (!WorkflowManager.NotSupportedDictPropsForCommandLine.Contains(dictPropInfo.PropertyIdentifier))
                {
                    if ((dictPropInfo.Type == enBasicTypes.INTEGER) || (dictPropInfo.Type == enBasicTypes.STRING))
                    {
                        dpsrConditionalPropIDs.Add(dictPropInfo.PropertyIdentifier);
                    }

                }
            }
            // Eight worklist-only columns are appended, with captions looked up from the worklist
            // resources.
            visibleCheckItems.Add(new VisPropCheckItem("WL_LOCKED", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_LOCKED")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_HASSPECINSTR", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_HASSPECINSTR")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_EXTENSION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_EXTENSION")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_FILENAME", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_FILENAME")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_FILEPATH", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_FILEPATH")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_DICTLENGTHSECONDS", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_DICTLENGTHSECONDS")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_MAIN_DOCUMENT_EXTENSION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_MAIN_DOCUMENT_EXTENSION")));
            visibleCheckItems.Add(new VisPropCheckItem("WL_RESTRICTION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_RESTRICTION")));

            sett.VisDictationProperties = visibleCheckItems.ToArray();
            sett.SelectableDictPropsForCommandLine = dpsrConditionalPropIDs.ToArray();
            sett.FolderIcons = FolderTreeController.getFolderIcons();

            //Pass settings object to settings control
            sett.SettingsObject = settObj;

            //Fill settings control by values of settings object
            sett.transferSettingsToControls();
            // Disable "Purge Now" button in admin
            sett.PurgeNowEnabled = false;
            // The panel starts on its first tree node.
            sett.selectFirstTreeNode();

        }

        private void DeinitializeToolbarCustomizingControl()
        {
            try
            {
                // Clears the customizing control's DataContext so it no longer holds the current
                // toolbar view model; sett may be null during disposal, and any exception is
                // ignored.
                var tcw = sett?.ToolbarCustomizingControl as ToolbarCustomizingControl;
                if (tcw != null)
                    tcw.DataContext = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check if new user settings file exists and if the desired parameters are valid
        /// </summary>
        /// <param name="sUserSettFile"></param>
        private void gotoUserRoleSelection(string sUserSettFile)
        {
            Trace.LogEnter("FrmAdminWizard", "gotoUserRoleSelection", "{0}", sUserSettFile);

            // A file that fails validation keeps the wizard on the current page with an error;
            // otherwise it moves on through the normal next-page checks.
            if (!SettingsValidator.validateFile(sUserSettFile))
            {
                MessageBox.Show(this, WLStrings.MESSAGE_ADMINWIZ_INVALID_SETT_FILE, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            gotoNext();
        }

        /// <summary>
        /// Display info text that for relevant update mechanism of the core software needs to be done
        /// within the current administrator session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sett_CheckDPMUpdateNowButtonClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "sett_CheckDPMUpdateNowButtonClicked");

            // Both the DPM and the SpeechExec update-now buttons route here and only show an
            // information message.
            FormManager.MsgBox(WLStrings.MESSAGE_ADMINWIZ_INFO_FOR_SW_UPDATE_BUTTONS, WLResourcesHelper.FORM_TITLE_ADMIN_TYPE_SPECIFIC);
        }

        /// <summary>
        /// Show full OS-audio properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked");
            FunctionalityHandlers.showOSAudioPropertiesDialog();
        }

        /// <summary>
        /// Attachs helper modules to Settings panel
        /// </summary>
        internal void attachHelpers()
        {
            Trace.LogEnter("FrmAdminWizard", "attachHelpers");

            // The owner must call this after construction, since the constructors do not wire
            // these handlers; each one has a matching removal in detachHelpers.
            sett.EditUserDefaultDictationProperties += UserDefaultPropertiesHelper.I.OnEditUserDefaultDictationProperties;
            sett.EditDictationPropertiesVisibilityAndOrder += ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
            sett.EditDictationListColumnsVisibilityAndOrder += ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationListColumnsVisibilityAndOrder;
            sett.EditRenameByDictationProperties += RenameByDictPropsHelper.I.OnEditRenameByDictationProperties;
            sett.EditPlayRecUserLabels += PlayRecUserLabelsHelper.I.OnSelectDictationProperties;

            sett.EditAutoReusedDictationPropertiesIDs += AutoReusedDictPropsConfigHelper.I.OnSelectDictationProperties;
            sett.SpeechKitTestServerConnection += UserSettController.OnSpeechKitTestServerConnection;
            sett.EditDeliveryProfile += DeliveryUIHelper.I.genericEditDeliveryProfile;
            sett.EditEmailContents += DeliveryUIHelper.I.genericEditEmailContents;

            // Both update-now events share one handler.
            sett.CheckDPMUpdateNowButtonClicked += sett_CheckDPMUpdateNowButtonClicked;
            sett.CheckSpeechExecUpdateNowButtonClicked += sett_CheckDPMUpdateNowButtonClicked;

            sett.EditCreateFinishedSubfolderPropertiesIDs += CreateFinishedSubfoldersByDictPropsConfigHelper.I.OnSelectDictationProperties;
            sett.EditBarcodeTargetPropertiesIDs += ScanBarcodeToDictPropsHelper.I.OnSelectDictationProperties;
            sett.SoundsAndAudioDevicesPropertiesLinkLabelClicked += sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked;
            sett.RequestSpeechMagicFuntionality += SR.SpeechMagic.SpeechMagicFunctionalityController.I.ExecuteFunctionality;
            sett.CheckExtensionsRequested += sett_CheckExtensionsRequested;
            sett.ExtensionEnabled += sett_ExtensionEnabled;

            sett.CheckMasterDataAssignmentsLoaded += sett_CheckMasterDataAssignmentsLoaded;
        }

        /// <summary>
        /// Detachs helper modules from Settings panel
        /// </summary>
        private void detachHelpers()
        {
            Trace.LogEnter("FrmAdminWizard", "detachHelpers");

            // Each removal sits in its own try block, so a failure on one still lets the rest run.
            try
            {
                sett.EditUserDefaultDictationProperties -= UserDefaultPropertiesHelper.I.OnEditUserDefaultDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.EditDictationPropertiesVisibilityAndOrder -= ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
            }
            catch
            {
            }

            try
            {
                sett.EditDictationListColumnsVisibilityAndOrder -= ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationListColumnsVisibilityAndOrder;
            }
            catch
            {
            }

            try
            {
                sett.EditRenameByDictationProperties -= RenameByDictPropsHelper.I.OnEditRenameByDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.EditPlayRecUserLabels -= PlayRecUserLabelsHelper.I.OnSelectDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.EditAutoReusedDictationPropertiesIDs -= AutoReusedDictPropsConfigHelper.I.OnSelectDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.SpeechKitTestServerConnection -= UserSettController.OnSpeechKitTestServerConnection;
            }
            catch
            {
            }

            try
            {
                sett.EditDeliveryProfile -= DeliveryUIHelper.I.genericEditDeliveryProfile;
            }
            catch
            {
            }

            try
            {
                sett.EditEmailContents -= DeliveryUIHelper.I.genericEditEmailContents;
            }
            catch
            {
            }

            try
            {
                sett.CheckDPMUpdateNowButtonClicked -= sett_CheckDPMUpdateNowButtonClicked;
            }
            catch
            {
            }

            try
            {
                sett.CheckSpeechExecUpdateNowButtonClicked -= sett_CheckDPMUpdateNowButtonClicked;
            }
            catch
            {
            }

            try
            {
                sett.EditCreateFinishedSubfolderPropertiesIDs -= CreateFinishedSubfoldersByDictPropsConfigHelper.I.OnSelectDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.EditBarcodeTargetPropertiesIDs -= ScanBarcodeToDictPropsHelper.I.OnSelectDictationProperties;
            }
            catch
            {
            }

            try
            {
                sett.SoundsAndAudioDevicesPropertiesLinkLabelClicked -= sett_SoundsAndAudioDevicesPropertiesLinkLabelClicked;
            }
            catch
            {
            }

            try
            {
                sett.RequestSpeechMagicFuntionality -= SR.SpeechMagic.SpeechMagicFunctionalityController.I.ExecuteFunctionality;
            }
            catch
            {
            }
            try
            {
                sett.CheckExtensionsRequested -= sett_CheckExtensionsRequested;
            }
            catch
            {
            }
            try
            {
                sett.ExtensionEnabled -= sett_ExtensionEnabled;
            }
            catch
            {
            }
            try
            {
                sett.CheckMasterDataAssignmentsLoaded -= sett_CheckMasterDataAssignmentsLoaded;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls extension handler
        /// </summary>
        private int sett_CheckExtensionsRequested(ValdeZa.SpeechExec.UICommon.ViewModel.CheckExtensionsEventArgs e)
        {
            // A new helper is created per request, and its integer result is returned unchanged.
            var checkExtHelper = new ValdeZa.SpeechExec.Worklist.Helpers.Extensions.CheckExtensionsHelper();
            return checkExtHelper.CheckExtensions(e);
        }

        /// <summary>
        /// Retrieves list of properties that are displayed by given extension
        /// </summary>
        private string sett_ExtensionEnabled(string extensionPath)
        {
            // Returns the helper's property ID string for the given extension path.
            var checkExtHelper = new ValdeZa.SpeechExec.Worklist.Helpers.Extensions.CheckExtensionsHelper();
            return checkExtHelper.RetrieveDisplayedPropertyIDs(extensionPath);
        }

        private void radUseCustomPath_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdminWizard", "radUseCustomPath_CheckedChanged");

            // Here the path box follows only this radio button;
            // chkIsCustomFolderPathUsed_CheckedChanged also requires the checkbox.
            txtCustomRootFolderPath.Enabled = radUseCustomPath.Checked;
            SetNextButtonEnabledState();
        }

        //Always return true, there are no master data in SpeechExec.
        private bool sett_CheckMasterDataAssignmentsLoaded()
        {
            return true;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The order in which tabs are added to tab.Tabs (tpUserSel, tpSysSettFileSel, tpUserRole,
        /// tpSettings, tpCompletion) sets the indexes that getNextTab and getPreviousTab walk; the
        /// user selection and system file pages are built here, but restartWizard keeps them
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("USR", -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdminWizard));
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USR_NAME_AUTHOR");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USR_NAME_TRANSCRIPTIONIST");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USR_FILENAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("USR_FORROLE");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout2 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
            Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout3 = new Infragistics.Win.UltraWinGrid.UltraGridLayout();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpUserRoleAll = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.griUsers = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            this.tpUserRoleAuthors = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpUserRoleTypists = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpUserSel = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panDummy04 = new System.Windows.Forms.Panel();
            this.grpUserSelection = new System.Windows.Forms.GroupBox();
            this.txtGroupDefinitionFilePath = new System.Windows.Forms.TextBox();
            this.cmbUserConfigFilesPath = new System.Windows.Forms.ComboBox();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.lblGroupDefinitionFilePath = new System.Windows.Forms.Label();
            this.txtSystemDefaultSettingsFilePath = new System.Windows.Forms.TextBox();
            this.lblSystemDefaultSettingsFilePath = new System.Windows.Forms.Label();
            this.llRefreshUserList = new System.Windows.Forms.LinkLabel();
            this.btnUserConfigFilesPathBrowse = new System.Windows.Forms.Button();
            this.lblUserConfigFilesPath = new System.Windows.Forms.Label();
            this.btnCopyUserFile = new System.Windows.Forms.Button();
            this.lblSelectedUserSettingsFile = new System.Windows.Forms.Label();
            this.txtSelectedUserSettingsFile = new System.Windows.Forms.TextBox();
            this.lblBrowseUserSettings = new System.Windows.Forms.Label();
            this.lblSelectFromDefaultLocation = new System.Windows.Forms.Label();
            this.btnBrowseUser = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.tcUserCategories = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpSysSettFileSel = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panDummy02 = new System.Windows.Forms.Panel();
            this.txtSelGlobalSettFile = new System.Windows.Forms.TextBox();
            this.lblSelGlobalSettFile = new System.Windows.Forms.Label();
            this.btnBrowseSystemFile = new System.Windows.Forms.Button();
            this.tpUserRole = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panDummy03 = new System.Windows.Forms.Panel();
            this.panRoleRadioButtons = new System.Windows.Forms.Panel();
            this.grpRootPath = new System.Windows.Forms.GroupBox();
            this.radUseCustomPath = new System.Windows.Forms.RadioButton();
            this.radUseSECentralDictRoot = new System.Windows.Forms.RadioButton();
            this.lblCustomFolderPathExplanation = new System.Windows.Forms.Label();
            this.radUseSELocalDictRoot = new System.Windows.Forms.RadioButton();
            this.chkIsCustomFolderPathUsed = new System.Windows.Forms.CheckBox();
            this.txtCustomRootFolderPath = new System.Windows.Forms.TextBox();
            this.radTransRole = new System.Windows.Forms.RadioButton();
            this.radAuthorRole = new System.Windows.Forms.RadioButton();
            this.lblRoles = new System.Windows.Forms.Label();
            this.tpSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblErrDesc = new System.Windows.Forms.Label();
            this.sett = new ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel();
            this.tpCompletion = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panDummy05 = new System.Windows.Forms.Panel();
            this.lblCompletionText = new System.Windows.Forms.Label();
            this.llBottom = new ValdeZa.SpeechExec.UICommon.Controls.LabeledLine();
            this.tab = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpSharedControls = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errDescription = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnExit = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.menuChooseCreationType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCreateNewUser = new System.Windows.Forms.ToolStripMenuItem();
            this.miUseExistingADUser = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLockAllSettings = new Infragistics.Win.Misc.UltraButton();
            this.tpUserRoleAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griUsers)).BeginInit();
            this.tpUserSel.SuspendLayout();
            this.panDummy04.SuspendLayout();
            this.grpUserSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcUserCategories)).BeginInit();
            this.tcUserCategories.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.tpSysSettFileSel.SuspendLayout();
            this.panDummy02.SuspendLayout();
            this.tpUserRole.SuspendLayout();
            this.panDummy03.SuspendLayout();
            this.panRoleRadioButtons.SuspendLayout();
            this.grpRootPath.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tpCompletion.SuspendLayout();
            this.panDummy05.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab)).BeginInit();
            this.tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errDescription)).BeginInit();
            this.menuChooseCreationType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpUserRoleAll
            // 
            this.tpUserRoleAll.Controls.Add(this.griUsers);
            resources.ApplyResources(this.tpUserRoleAll, "tpUserRoleAll");
            this.tpUserRoleAll.Name = "tpUserRoleAll";
            // 
            // griUsers
            // 
            this.griUsers.AutoApplySorting = true;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.griUsers.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            this.griUsers.DisplayLayout.Override.RowAppearance = appearance1;
            resources.ApplyResources(this.griUsers, "griUsers");
            this.griUsers.GridLinesVisible = true;
            this.griUsers.Layouts.Add(ultraGridLayout1);
            this.griUsers.Layouts.Add(ultraGridLayout2);
            this.griUsers.Layouts.Add(ultraGridLayout3);
            this.griUsers.Name = "griUsers";
            // 
            // tpUserRoleAuthors
            // 
            resources.ApplyResources(this.tpUserRoleAuthors, "tpUserRoleAuthors");
            this.tpUserRoleAuthors.Name = "tpUserRoleAuthors";
            // 
            // tpUserRoleTypists
            // 
            resources.ApplyResources(this.tpUserRoleTypists, "tpUserRoleTypists");
            this.tpUserRoleTypists.Name = "tpUserRoleTypists";
            // 
            // tpUserSel
            // 
            this.tpUserSel.Controls.Add(this.panDummy04);
            resources.ApplyResources(this.tpUserSel, "tpUserSel");
            this.tpUserSel.Name = "tpUserSel";
            // 
            // panDummy04
            // 
            this.panDummy04.Controls.Add(this.grpUserSelection);
            resources.ApplyResources(this.panDummy04, "panDummy04");
            this.panDummy04.Name = "panDummy04";
            // 
            // grpUserSelection
            // 
            resources.ApplyResources(this.grpUserSelection, "grpUserSelection");
            this.grpUserSelection.Controls.Add(this.txtGroupDefinitionFilePath);
            this.grpUserSelection.Controls.Add(this.cmbUserConfigFilesPath);
            this.grpUserSelection.Controls.Add(this.btnDeleteUser);
            this.grpUserSelection.Controls.Add(this.lblGroupDefinitionFilePath);
            this.grpUserSelection.Controls.Add(this.txtSystemDefaultSettingsFilePath);
            this.grpUserSelection.Controls.Add(this.lblSystemDefaultSettingsFilePath);
            this.grpUserSelection.Controls.Add(this.llRefreshUserList);
            this.grpUserSelection.Controls.Add(this.btnUserConfigFilesPathBrowse);
            this.grpUserSelection.Controls.Add(this.lblUserConfigFilesPath);
            this.grpUserSelection.Controls.Add(this.btnCopyUserFile);
            this.grpUserSelection.Controls.Add(this.lblSelectedUserSettingsFile);
            this.grpUserSelection.Controls.Add(this.txtSelectedUserSettingsFile);
            this.grpUserSelection.Controls.Add(this.lblBrowseUserSettings);
            this.grpUserSelection.Controls.Add(this.lblSelectFromDefaultLocation);
            this.grpUserSelection.Controls.Add(this.btnBrowseUser);
            this.grpUserSelection.Controls.Add(this.btnNewUser);
            this.grpUserSelection.Controls.Add(this.tcUserCategories);
            this.grpUserSelection.Name = "grpUserSelection";
            this.grpUserSelection.TabStop = false;
            // 
            // txtGroupDefinitionFilePath
            // 
            resources.ApplyResources(this.txtGroupDefinitionFilePath, "txtGroupDefinitionFilePath");
            this.txtGroupDefinitionFilePath.Name = "txtGroupDefinitionFilePath";
            this.txtGroupDefinitionFilePath.ReadOnly = true;
            // 
            // cmbUserConfigFilesPath
            // 
            resources.ApplyResources(this.cmbUserConfigFilesPath, "cmbUserConfigFilesPath");
            this.cmbUserConfigFilesPath.FormattingEnabled = true;
            this.cmbUserConfigFilesPath.Name = "cmbUserConfigFilesPath";
            // 
            // btnDeleteUser
            // 
            resources.ApplyResources(this.btnDeleteUser, "btnDeleteUser");
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.UseVisualStyleBackColor = true;
            // 
            // lblGroupDefinitionFilePath
            // 
            resources.ApplyResources(this.lblGroupDefinitionFilePath, "lblGroupDefinitionFilePath");
            this.lblGroupDefinitionFilePath.Name = "lblGroupDefinitionFilePath";
            // 
            // txtSystemDefaultSettingsFilePath
            // 
            resources.ApplyResources(this.txtSystemDefaultSettingsFilePath, "txtSystemDefaultSettingsFilePath");
            this.txtSystemDefaultSettingsFilePath.Name = "txtSystemDefaultSettingsFilePath";
            this.txtSystemDefaultSettingsFilePath.ReadOnly = true;
            // 
            // lblSystemDefaultSettingsFilePath
            // 
            resources.ApplyResources(this.lblSystemDefaultSettingsFilePath, "lblSystemDefaultSettingsFilePath");
            this.lblSystemDefaultSettingsFilePath.Name = "lblSystemDefaultSettingsFilePath";
            // 
            // llRefreshUserList
            // 
            resources.ApplyResources(this.llRefreshUserList, "llRefreshUserList");
            this.llRefreshUserList.Name = "llRefreshUserList";
            this.llRefreshUserList.TabStop = true;
            // 
            // btnUserConfigFilesPathBrowse
            // 
            resources.ApplyResources(this.btnUserConfigFilesPathBrowse, "btnUserConfigFilesPathBrowse");
            this.btnUserConfigFilesPathBrowse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUserConfigFilesPathBrowse.Name = "btnUserConfigFilesPathBrowse";
            // 
            // lblUserConfigFilesPath
            // 
            resources.ApplyResources(this.lblUserConfigFilesPath, "lblUserConfigFilesPath");
            this.lblUserConfigFilesPath.Name = "lblUserConfigFilesPath";
            // 
            // btnCopyUserFile
            // 
            resources.ApplyResources(this.btnCopyUserFile, "btnCopyUserFile");
            this.btnCopyUserFile.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCopyUserFile.Name = "btnCopyUserFile";
            // 
            // lblSelectedUserSettingsFile
            // 
            resources.ApplyResources(this.lblSelectedUserSettingsFile, "lblSelectedUserSettingsFile");
            this.lblSelectedUserSettingsFile.Name = "lblSelectedUserSettingsFile";
            // 
            // txtSelectedUserSettingsFile
            // 
            resources.ApplyResources(this.txtSelectedUserSettingsFile, "txtSelectedUserSettingsFile");
            this.txtSelectedUserSettingsFile.Name = "txtSelectedUserSettingsFile";
            // 
            // lblBrowseUserSettings
            // 
            resources.ApplyResources(this.lblBrowseUserSettings, "lblBrowseUserSettings");
            this.lblBrowseUserSettings.Name = "lblBrowseUserSettings";
            // 
            // lblSelectFromDefaultLocation
            // 
            resources.ApplyResources(this.lblSelectFromDefaultLocation, "lblSelectFromDefaultLocation");
            this.lblSelectFromDefaultLocation.Name = "lblSelectFromDefaultLocation";
            // 
            // btnBrowseUser
            // 
            resources.ApplyResources(this.btnBrowseUser, "btnBrowseUser");
            this.btnBrowseUser.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBrowseUser.Name = "btnBrowseUser";
            // 
            // btnNewUser
            // 
            resources.ApplyResources(this.btnNewUser, "btnNewUser");
            this.btnNewUser.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNewUser.Name = "btnNewUser";
            // 
            // tcUserCategories
            // 
            resources.ApplyResources(this.tcUserCategories, "tcUserCategories");
            this.tcUserCategories.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcUserCategories.Controls.Add(this.tpUserRoleAll);
            this.tcUserCategories.Controls.Add(this.tpUserRoleAuthors);
            this.tcUserCategories.Controls.Add(this.tpUserRoleTypists);
            this.tcUserCategories.Name = "tcUserCategories";
            this.tcUserCategories.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.griUsers});
            this.tcUserCategories.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "tpUserRoleAll";
            ultraTab1.TabPage = this.tpUserRoleAll;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "tpUserRoleAuthors";
            ultraTab2.TabPage = this.tpUserRoleAuthors;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "tpUserRoleTypists";
            ultraTab3.TabPage = this.tpUserRoleTypists;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.tcUserCategories.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.griUsers);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // tpSysSettFileSel
            // 
            this.tpSysSettFileSel.Controls.Add(this.panDummy02);
            resources.ApplyResources(this.tpSysSettFileSel, "tpSysSettFileSel");
            this.tpSysSettFileSel.Name = "tpSysSettFileSel";
            // 
            // panDummy02
            // 
            this.panDummy02.Controls.Add(this.txtSelGlobalSettFile);
            this.panDummy02.Controls.Add(this.lblSelGlobalSettFile);
            this.panDummy02.Controls.Add(this.btnBrowseSystemFile);
            resources.ApplyResources(this.panDummy02, "panDummy02");
            this.panDummy02.Name = "panDummy02";
            // 
            // txtSelGlobalSettFile
            // 
            resources.ApplyResources(this.txtSelGlobalSettFile, "txtSelGlobalSettFile");
            this.txtSelGlobalSettFile.Name = "txtSelGlobalSettFile";
            // 
            // lblSelGlobalSettFile
            // 
            resources.ApplyResources(this.lblSelGlobalSettFile, "lblSelGlobalSettFile");
            this.lblSelGlobalSettFile.Name = "lblSelGlobalSettFile";
            // 
            // btnBrowseSystemFile
            // 
            resources.ApplyResources(this.btnBrowseSystemFile, "btnBrowseSystemFile");
            this.btnBrowseSystemFile.Name = "btnBrowseSystemFile";
            // 
            // tpUserRole
            // 
            this.tpUserRole.Controls.Add(this.panDummy03);
            resources.ApplyResources(this.tpUserRole, "tpUserRole");
            this.tpUserRole.Name = "tpUserRole";
            // 
            // panDummy03
            // 
            this.panDummy03.Controls.Add(this.panRoleRadioButtons);
            this.panDummy03.Controls.Add(this.lblRoles);
            resources.ApplyResources(this.panDummy03, "panDummy03");
            this.panDummy03.Name = "panDummy03";
            // 
            // panRoleRadioButtons
            // 
            resources.ApplyResources(this.panRoleRadioButtons, "panRoleRadioButtons");
            this.panRoleRadioButtons.Controls.Add(this.grpRootPath);
            this.panRoleRadioButtons.Controls.Add(this.radTransRole);
            this.panRoleRadioButtons.Controls.Add(this.radAuthorRole);
            this.panRoleRadioButtons.Name = "panRoleRadioButtons";
            // 
            // grpRootPath
            // 
            resources.ApplyResources(this.grpRootPath, "grpRootPath");
            this.grpRootPath.Controls.Add(this.radUseCustomPath);
            this.grpRootPath.Controls.Add(this.radUseSECentralDictRoot);
            this.grpRootPath.Controls.Add(this.lblCustomFolderPathExplanation);
            this.grpRootPath.Controls.Add(this.radUseSELocalDictRoot);
            this.grpRootPath.Controls.Add(this.chkIsCustomFolderPathUsed);
            this.grpRootPath.Controls.Add(this.txtCustomRootFolderPath);
            this.grpRootPath.Name = "grpRootPath";
            this.grpRootPath.TabStop = false;
            // 
            // radUseCustomPath
            // 
            resources.ApplyResources(this.radUseCustomPath, "radUseCustomPath");
            this.radUseCustomPath.Name = "radUseCustomPath";
            this.radUseCustomPath.TabStop = true;
            this.radUseCustomPath.UseVisualStyleBackColor = true;
            this.radUseCustomPath.CheckedChanged += new System.EventHandler(this.radUseCustomPath_CheckedChanged);
            // 
            // radUseSECentralDictRoot
            // 
            resources.ApplyResources(this.radUseSECentralDictRoot, "radUseSECentralDictRoot");
            this.radUseSECentralDictRoot.Name = "radUseSECentralDictRoot";
            this.radUseSECentralDictRoot.UseVisualStyleBackColor = true;
            // 
            // lblCustomFolderPathExplanation
            // 
            resources.ApplyResources(this.lblCustomFolderPathExplanation, "lblCustomFolderPathExplanation");
            this.lblCustomFolderPathExplanation.Name = "lblCustomFolderPathExplanation";
            // 
            // radUseSELocalDictRoot
            // 
            resources.ApplyResources(this.radUseSELocalDictRoot, "radUseSELocalDictRoot");
            this.radUseSELocalDictRoot.Checked = true;
            this.radUseSELocalDictRoot.Name = "radUseSELocalDictRoot";
            this.radUseSELocalDictRoot.TabStop = true;
            this.radUseSELocalDictRoot.UseVisualStyleBackColor = true;
            // 
            // chkIsCustomFolderPathUsed
            // 
            resources.ApplyResources(this.chkIsCustomFolderPathUsed, "chkIsCustomFolderPathUsed");
            this.chkIsCustomFolderPathUsed.Name = "chkIsCustomFolderPathUsed";
            this.chkIsCustomFolderPathUsed.CheckedChanged += new System.EventHandler(this.chkIsCustomFolderPathUsed_CheckedChanged);
            // 
            // txtCustomRootFolderPath
            // 
            resources.ApplyResources(this.txtCustomRootFolderPath, "txtCustomRootFolderPath");
            this.txtCustomRootFolderPath.Name = "txtCustomRootFolderPath";
            this.txtCustomRootFolderPath.TextChanged += new System.EventHandler(this.txtCustomRootFolderPath_TextChanged);
            // 
            // radTransRole
            // 
            resources.ApplyResources(this.radTransRole, "radTransRole");
            this.radTransRole.Name = "radTransRole";
            this.radTransRole.CheckedChanged += new System.EventHandler(this.radRole_CheckedChanged);
            // 
            // radAuthorRole
            // 
            resources.ApplyResources(this.radAuthorRole, "radAuthorRole");
            this.radAuthorRole.Name = "radAuthorRole";
            this.radAuthorRole.CheckedChanged += new System.EventHandler(this.radRole_CheckedChanged);
            // 
            // lblRoles
            // 
            resources.ApplyResources(this.lblRoles, "lblRoles");
            this.lblRoles.Name = "lblRoles";
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.lblErrDesc);
            this.tpSettings.Controls.Add(this.sett);
            resources.ApplyResources(this.tpSettings, "tpSettings");
            this.tpSettings.Name = "tpSettings";
            // 
            // lblErrDesc
            // 
            resources.ApplyResources(this.lblErrDesc, "lblErrDesc");
            this.errDescription.SetError(this.lblErrDesc, resources.GetString("lblErrDesc.Error"));
            this.errDescription.SetIconAlignment(this.lblErrDesc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblErrDesc.IconAlignment"))));
            this.lblErrDesc.Name = "lblErrDesc";
            // 
            // sett
            // 
            this.sett.ActiveRecognizerType = default(global::SpeechExec.Recognition.Common.Enums.RecognizerType);
            resources.ApplyResources(this.sett, "sett");
            this.sett.AppType = default(WorklistAppType);
            this.sett.DefaultEnterpriseBackendServerPort = 0;
            this.sett.DefaultEnterpriseLicenseServerPort = 0;
            this.sett.DpmConnectionStatus = null;
            this.sett.EnabledCriteriaPropIdsForDpmSr = null;
            this.sett.IsDpmConnected = false;
            this.sett.IsSRLicenseAvailable = false;
            this.sett.Name = "sett";
            this.sett.OperatingMode = enOperatingMode.UNKNOWN;
            this.sett.SelectedTabPageInNode = default(SettingsPanel.SelectableTabPage);
            this.sett.SelectedTreeNodeKey = "";
            this.sett.SettingsObject = null;
            this.sett.ToolbarCustomizingControl = null;
            this.sett.UserRole = enWorklistUserRoleEnum.Undefined;
            this.sett.WorkingStyle = default(SettingsWorkingStyleEnum);
            this.sett.WorklistFunctionality = null;
            // 
            // tpCompletion
            // 
            this.tpCompletion.Controls.Add(this.panDummy05);
            resources.ApplyResources(this.tpCompletion, "tpCompletion");
            this.tpCompletion.Name = "tpCompletion";
            // 
            // panDummy05
            // 
            this.panDummy05.Controls.Add(this.lblCompletionText);
            resources.ApplyResources(this.panDummy05, "panDummy05");
            this.panDummy05.Name = "panDummy05";
            // 
            // lblCompletionText
            // 
            resources.ApplyResources(this.lblCompletionText, "lblCompletionText");
            this.lblCompletionText.Name = "lblCompletionText";
            // 
            // llBottom
            // 
            resources.ApplyResources(this.llBottom, "llBottom");
            this.llBottom.Name = "llBottom";
            this.llBottom.TabStop = false;
            // 
            // tab
            // 
            resources.ApplyResources(this.tab, "tab");
            this.tab.Controls.Add(this.tpSharedControls);
            this.tab.Controls.Add(this.tpUserRole);
            this.tab.Controls.Add(this.tpUserSel);
            this.tab.Controls.Add(this.tpSettings);
            this.tab.Controls.Add(this.tpCompletion);
            this.tab.Controls.Add(this.tpSysSettFileSel);
            this.tab.Name = "tab";
            this.tab.SharedControlsPage = this.tpSharedControls;
            this.tab.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab4.Key = "tpUserSel";
            ultraTab4.TabPage = this.tpUserSel;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab5.Key = "tpSysSettFileSel";
            ultraTab5.TabPage = this.tpSysSettFileSel;
            ultraTab6.Key = "tpUserRole";
            ultraTab6.TabPage = this.tpUserRole;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab7.Key = "tpSettings";
            ultraTab7.TabPage = this.tpSettings;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            ultraTab8.Key = "tpCompletion";
            ultraTab8.TabPage = this.tpCompletion;
            resources.ApplyResources(ultraTab8, "ultraTab8");
            ultraTab8.ForceApplyResources = "";
            this.tab.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
            this.tab.TabStop = false;
            // 
            // tpSharedControls
            // 
            resources.ApplyResources(this.tpSharedControls, "tpSharedControls");
            this.tpSharedControls.Name = "tpSharedControls";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errDescription
            // 
            this.errDescription.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errDescription.ContainerControl = this;
            resources.ApplyResources(this.errDescription, "errDescription");
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // menuChooseCreationType
            // 
            this.menuChooseCreationType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateNewUser,
            this.miUseExistingADUser});
            this.menuChooseCreationType.Name = "menuChooseCreationType";
            this.menuChooseCreationType.ShowImageMargin = false;
            resources.ApplyResources(this.menuChooseCreationType, "menuChooseCreationType");
            // 
            // miCreateNewUser
            // 
            this.miCreateNewUser.Name = "miCreateNewUser";
            resources.ApplyResources(this.miCreateNewUser, "miCreateNewUser");
            // 
            // miUseExistingADUser
            // 
            this.miUseExistingADUser.Name = "miUseExistingADUser";
            resources.ApplyResources(this.miUseExistingADUser, "miUseExistingADUser");
            // 
            // btnLockAllSettings
            // 
            resources.ApplyResources(this.btnLockAllSettings, "btnLockAllSettings");
            this.btnLockAllSettings.Name = "btnLockAllSettings";
            this.btnLockAllSettings.Click += new System.EventHandler(this.btnLockAllSettings_Click);
            // 
            // FrmAdminWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.Controls.Add(this.btnLockAllSettings);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.llBottom);
            this.Name = "FrmAdminWizard";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FrmAdminWizard_Load);
            this.tpUserRoleAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.griUsers)).EndInit();
            this.tpUserSel.ResumeLayout(false);
            this.panDummy04.ResumeLayout(false);
            this.grpUserSelection.ResumeLayout(false);
            this.grpUserSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcUserCategories)).EndInit();
            this.tcUserCategories.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.tpSysSettFileSel.ResumeLayout(false);
            this.panDummy02.ResumeLayout(false);
            this.panDummy02.PerformLayout();
            this.tpUserRole.ResumeLayout(false);
            this.panDummy03.ResumeLayout(false);
            this.panRoleRadioButtons.ResumeLayout(false);
            this.grpRootPath.ResumeLayout(false);
            this.grpRootPath.PerformLayout();
            this.tpSettings.ResumeLayout(false);
            this.tpCompletion.ResumeLayout(false);
            this.panDummy05.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab)).EndInit();
            this.tab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errDescription)).EndInit();
            this.menuChooseCreationType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCopyUserFile;
        private System.Windows.Forms.Button btnUserConfigFilesPathBrowse;
        private System.Windows.Forms.Label lblUserConfigFilesPath;
        private System.Windows.Forms.ContextMenuStrip menuChooseCreationType;
        private System.Windows.Forms.ToolStripMenuItem miCreateNewUser;
        private System.Windows.Forms.ToolStripMenuItem miUseExistingADUser;
        private System.Windows.Forms.LinkLabel llRefreshUserList;
        private System.Windows.Forms.TextBox txtSystemDefaultSettingsFilePath;
        private System.Windows.Forms.Label lblSystemDefaultSettingsFilePath;
        private System.Windows.Forms.Button btnDeleteUser;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcUserCategories;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpUserRoleAll;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpUserRoleAuthors;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpUserRoleTypists;
        private System.Windows.Forms.ComboBox cmbUserConfigFilesPath;
        private System.Windows.Forms.GroupBox grpRootPath;
        private System.Windows.Forms.RadioButton radUseSECentralDictRoot;
        private System.Windows.Forms.RadioButton radUseSELocalDictRoot;
        private System.Windows.Forms.RadioButton radUseCustomPath;
        private System.Windows.Forms.TextBox txtGroupDefinitionFilePath;
        private System.Windows.Forms.Label lblGroupDefinitionFilePath;
        private System.Windows.Forms.Label lblCustomFolderPathExplanation;
        /// <summary>
        /// Wizard-style tab control; navigation uses only its visible tabs, ordered by index.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tab;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpUserSel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpSettings;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpSharedControls;
        private ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid griUsers;
        private System.Windows.Forms.Button btnBrowseUser;
        private System.Windows.Forms.ErrorProvider errDescription;
        private System.Windows.Forms.Label lblErrDesc;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpUserRole;
        private System.Windows.Forms.RadioButton radTransRole;
        private System.Windows.Forms.RadioButton radAuthorRole;
        private System.Windows.Forms.Label lblRoles;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpCompletion;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblSelGlobalSettFile;
        private System.Windows.Forms.Button btnBrowseSystemFile;
        private System.Windows.Forms.TextBox txtSelGlobalSettFile;
        private System.Windows.Forms.Label lblCompletionText;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.GroupBox grpUserSelection;
        private System.Windows.Forms.Button btnNewUser;
        private System.Windows.Forms.Panel panRoleRadioButtons;
        /// <summary>
        /// Settings panel holding the loaded settings object; refillSettControl fills it, and
        /// btnFinish_Click reads it back before saving.
        /// </summary>
        private ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel sett;
        private System.Windows.Forms.Label lblSelectFromDefaultLocation;
        private System.Windows.Forms.Label lblBrowseUserSettings;
        private System.Windows.Forms.TextBox txtSelectedUserSettingsFile;
        private System.Windows.Forms.Label lblSelectedUserSettingsFile;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpSysSettFileSel;
        private System.Windows.Forms.Panel panDummy02;
        private System.Windows.Forms.Panel panDummy03;
        private System.Windows.Forms.Panel panDummy04;
        private System.Windows.Forms.Panel panDummy05;
        private ValdeZa.SpeechExec.UICommon.Controls.LabeledLine llBottom;
        private System.Windows.Forms.CheckBox chkIsCustomFolderPathUsed;
        private System.Windows.Forms.TextBox txtCustomRootFolderPath;
        private Infragistics.Win.Misc.UltraButton btnLockAllSettings;

        #endregion
    }
}
