/*
 * Routes the management console's menu and explorer-bar keys to the matching tools and dialogs,
 * through one shared instance reached via I. StartTool is the entry point. It switches on the key,
 * runs the license-login or root-directory checks a tool needs, marks that tool's explorer-bar
 * group active and then opens the tool. It shows CannotStartEMToolException as a warning and
 * rethrows any other exception. State kept between calls is two login flags, a lazily created
 * ADController that Deinitialize releases, and a cached save dialog. The settings, backup and
 * management-center paths all depend on the configured root directory path. Settings edits and
 * validates it, backup zips it with a checksum file, and the management center validates it and
 * then initializes on a background thread behind a modal progress form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.Common.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Exceptions;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpExec.Enterprise.ADSync.Common;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Performer;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.RestoreSystemConfig;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.DictationPropertyConfigUpgrade;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.MobileServiceLicensing;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Exceptions;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ICSharpCode.SharpZipLib.Zip;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality
{
    /// <summary>
    /// Single shared instance: the constructor is private and the static constructor creates the
    /// only object, so every caller works on the same login flags and AD controller.
    /// </summary>
    class EMFunctionalityHelper
    {
        /// <summary>
        /// StartTool compares the incoming key against these values with ordinal string equality. A
        /// key that matches none of them falls through the switch and does nothing.
        /// </summary>
        internal const string MNU_TOOL_STATISTICS = "MNU_TOOL_STATISTICS";
        internal const string MNU_TOOL_LICENSE_ADMIN = "MNU_TOOL_LICENSE_ADMIN";
        internal const string MNU_TOOL_WORKFLOW_MANAGER = "MNU_TOOL_WORKFLOW_MANAGER";
        internal const string MNU_TOOL_USER_ADMIN = "MNU_TOOL_USER_ADMIN"; // not used anymore (EMS)
        internal const string MNU_TOOL_SYSTEM_ADMIN = "MNU_TOOL_SYSTEM_ADMIN";
        internal const string MNU_FILE_EM_SETTINGS = "MNU_FILE_EM_SETTINGS";
        internal const string MNU_FILE_BACKUP_SYSTEM = "MNU_FILE_BACKUP_SYSTEM";
        internal const string MNU_FILE_RESTORE_SYSTEM = "MNU_FILE_RESTORE_SYSTEM";
        internal const string MNU_FILE_EXIT = "MNU_FILE_EXIT";
        internal const string MNU_HELP_CONTENTS = "MNU_HELP_CONTENTS";
        internal const string MNU_HELP_ABOUT = "MNU_HELP_ABOUT";

        public const string ZIP_FILE_EXTENSION = ".zip";
        /// <summary>
        /// CreateZIPFromSEERoot appends this when the backup path does not already end with it. The
        /// check is case-sensitive, so "sys.SEEROOTZIP" becomes "sys.SEEROOTZIP.seerootzip".
        /// </summary>
        public const string SEEROOT_ZIP_FILE_EXTENSION = ".seerootzip";
        /// <summary>
        /// Written into the root directory just before zipping and deleted afterwards in a finally
        /// block, so it exists in the backup archive and not in the live directory.
        /// </summary>
        public const string SEEROOT_CHECKSUM_FILE_NAME = "seeroot.checksum";
        /// <summary>
        /// Written as the entire text of the checksum file; nothing in this class reads it back.
        /// </summary>
        public const string SEEROOT_CHECKSUM_FILE_CONTENT = "v1:";

        static EMFunctionalityHelper m_Inst;

        /// <summary>
        /// Backing field for DPMConnectFilePath; this class only stores it and never reads it
        /// itself.
        /// </summary>
        string m_DPMConnectFilePath = null;

        /// <summary>
        /// Set after a successful license-server login from either the license admin or the
        /// statistics path. Nothing in this class clears it, so the statistics login dialog appears
        /// only until one login succeeds.
        /// </summary>
        bool _validLicenseServerSpecified = false;
        /// <summary>
        /// Set only by the license admin login. An admin login therefore also satisfies the
        /// statistics check, but a statistics login still requires a later admin login.
        /// </summary>
        bool _validLicenseServerPasswordSpecified = false;

        /// <summary>
        /// Created on first use by InitADController and reused by every later management-center
        /// start until Deinitialize closes it and resets it to null.
        /// </summary>
        ADController m_ADController;

        /// <summary>
        /// Runs once, before the first access to any static member, which makes the lazily created
        /// singleton available through I.
        /// </summary>
        static EMFunctionalityHelper()
        {
            m_Inst = new EMFunctionalityHelper();
        }

        /// <summary>
        /// Accessor for the single instance; all callers share its state.
        /// </summary>
        internal static EMFunctionalityHelper I
        {
            get { return m_Inst; }
        }

        //-------------------------------------------------------------------
        //hidden constructor for singleton implementation
        EMFunctionalityHelper()
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "EMFunctionalityHelper");
        }

        /// <summary>
        /// Dispatches one menu key. authenticatedUser may be null, and tool-specific checks treat
        /// null as "no login". autoLoginForStatisticsUser only reaches the statistics login dialog.
        /// </summary>
        internal void StartTool(string toolKey, ADUser authenticatedUser, bool autoLoginForStatisticsUser = false)
        {
            Trace.LogEnter("EMFunctionalityHelper", "StartTool", "{0}", toolKey);
            try
            {
                // Null or empty keys return without changing the active explorer-bar group.
                if (string.IsNullOrEmpty(toolKey))
                {
                    return;
                }

                switch (toolKey)
                {
                    case MNU_TOOL_SYSTEM_ADMIN:

                        // Two-stage check: the root directory is validated first, and only a valid
                        // root leads to the group-admin rights check. Each failure raises
                        // CannotStartEMToolException with a different localized message, which the
                        // catch block below shows as a warning.
                        if (SystemManagementCenterCanBeStarted())
                        {
                            // Only group administrators are restricted here; a null user or any
                            // other role passes the rights check.
                            if (!SystemManagementCenterCanBeStartedByAdmin(authenticatedUser))
                            {
                                throw new CannotStartEMToolException("The tool 'System Management Center' cannot be started.",
                                    string.Format(EMStrings.MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_GROUP_ADMIN_HAS_RIGHTS, Program.I.MainForm.GetToolDisplayName(toolKey), authenticatedUser.Name, ConfigurationManager.Instance.SEERootDirPath));
                            }

                            // The explorer-bar group is switched before the tool opens, so the
                            // sidebar already shows the tool while its startup progress runs.
                            Program.I.MainForm.SetActiveExplorerBarGroup(MNU_TOOL_SYSTEM_ADMIN);

                            ShowSystemManagementCenter(authenticatedUser, EMSysAdminStartupMode.InitialStartup);
                        }
                        else
                        {
                            throw new CannotStartEMToolException("The tool 'System Management Center' cannot be started.",
                                    string.Format(EMStrings.MESSAGE_ERROR_TOOL_CANNOT_BE_STARTED_INVALID_SEE_ROOT, Program.I.MainForm.GetToolDisplayName(toolKey), ConfigurationManager.Instance.SEERootDirPath));
                        }

                        break;

                    case MNU_TOOL_LICENSE_ADMIN:

                        //If an authenticated user is present, the connection to the licenseserver will be done from the license manager, otherwise try for auto login
                        if (authenticatedUser != null && !_validLicenseServerPasswordSpecified)
                        {
                            ADUser user;
                            // The login dialog is shown only for a logged-in user who has not yet
                            // completed an admin login. Cancel leaves both flags and the active
                            // group unchanged.
                            if (DialogResult.Cancel == EMLicenseHelper.I.ShowLicenceRequestForm(isModal: false, isLicenseAdmin: true, autoLogin: false, usr: out user))
                            {
                                return;
                            }

                            // Both flags are set because a successful admin login also counts for
                            // statistics access.
                            _validLicenseServerSpecified = true;
                            _validLicenseServerPasswordSpecified = true;
                        }

                        Program.I.MainForm.SetActiveExplorerBarGroup(MNU_TOOL_LICENSE_ADMIN);

                        ShowLicenseManager();

                        break;

                    case MNU_TOOL_STATISTICS:

                        //If an authenticated user is present, the connection to the licenseserver will be done from the license manager, otherwise try for auto login
                        if (authenticatedUser != null && !_validLicenseServerSpecified)
                        {
                            ADUser user;
                            // The statistics login checks only the weaker flag, so any earlier
                            // successful login skips this dialog. autoLogin passes the caller's
                            // auto-login choice through.
                            if (DialogResult.Cancel == EMLicenseHelper.I.ShowLicenceRequestForm(isModal: false, isLicenseAdmin: false, autoLogin: autoLoginForStatisticsUser, usr: out user))
                            {
                                return;
                            }
                            _validLicenseServerSpecified = true;
                        }

                        Program.I.MainForm.SetActiveExplorerBarGroup(MNU_TOOL_STATISTICS);

                        // Without an authenticated user, the Windows account name of the current
                        // process is used as the administrator name.
                        ShowDictationStatistics(authenticatedUser != null ? authenticatedUser.Name : Environment.UserName);

                        break;

                    case MNU_TOOL_WORKFLOW_MANAGER:

                        Program.I.MainForm.SetActiveExplorerBarGroup(MNU_TOOL_WORKFLOW_MANAGER);

                        ShowWorkflowManager();

                        break;

                    case MNU_FILE_EM_SETTINGS:
                        // The file, help and exit entries below need no license or root-directory
                        // check and do not change the explorer-bar group.
                        ShowEMSettings();
                        break;

                    case MNU_FILE_BACKUP_SYSTEM:
                        ShowBackupSystemConfiguration();
                        break;

                    case MNU_FILE_RESTORE_SYSTEM:
                        ShowRestoreSystemConfiguration();
                        break;

                    case MNU_HELP_CONTENTS:
                        Program.I.MainForm.ShowHelp();
                        break;

                    case MNU_HELP_ABOUT:
                        ShowAboutBox();
                        break;

                    case MNU_FILE_EXIT:
                        Program.I.MainForm.Close();
                        break;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);

                // Only CannotStartEMToolException is handled here, shown through its
                // LocalizedMessage. Every other exception is logged and then rethrown to the
                // caller.
                var exportError = e as CannotStartEMToolException;
                if (exportError != null)
                {
                    MessageBox.Show(Program.I.MainForm, exportError.LocalizedMessage, EMStrings.MESSAGE_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Lets the user change the root directory path. The form is prefilled with the current
        /// path, offers a folder picker link and validates the path on OK. Errors are only logged,
        /// so no message appears if anything here fails.
        /// </summary>
        internal void ShowEMSettings()
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ShowEMSettings");

            try
            {
                using (FrmGeneralStringInput frm = new FrmGeneralStringInput(EMStrings.TEXT_SETTINGS, EMStrings.TEXT_SYSTEM_CONFIGURATION_PATH))
                {
                    // The current path is prefilled only when it exists within the helper's
                    // timeout, so an unreachable share opens the form empty.
                    if (DirectoryHelper.directoryExistsWithTimeout(ConfigurationManager.Instance.SEERootDirPath))
                    {
                        frm.UserInput = ConfigurationManager.Instance.SEERootDirPath;
                    }

                    frm.SetLink(EMStrings.TEXT_CHANGE_SYSTEM_CONFIGURATION_PATH, SEERootDirSelectCallback);
                    // SEERootDirValidatorCallback runs on OK; it fills the error texts and returns
                    // false for a path that fails root validation.
                    frm.SetOKButtonClickHandler(SEERootDirValidatorCallback);

                    if (frm.ShowDialog(Program.I.MainForm) == DialogResult.OK)
                    {
                        // The new path is stored in the configuration file first, then in the
                        // registry, and only then are the main form labels refreshed.
                        // SystemManagementCenterCanBeStarted later reads the refreshed label text.
                        ConfigurationManager.Instance.SEERootDirPath = frm.UserInput;
                        ConfigurationManager.Instance.SaveConfig();
                        EMRegistryManager.SetSEERootDirPath(frm.UserInput);

                        Program.I.MainForm.SetSysAdmExplanationLabel(true);
                        Program.I.MainForm.SystemConfigPathLabelText = ConfigurationManager.Instance.SEERootDirPath;

                        // The dictation property upgrade runs only after the new path has been
                        // saved and shown.
                        DictPropConfigUpgradeHelper.UpgradeDictPropConfigWithProgress(Program.I.MainForm);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Asks for a backup file path and zips the root directory into it. The success message
        /// appears only when CreateZIPFromSEERoot returns without throwing; any exception is shown
        /// to the user.
        /// </summary>
        internal void ShowBackupSystemConfiguration()
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ShowBackupSystemConfiguration");

            try
            {
                using (FrmFileSave frmSave = new FrmFileSave(EMStrings.TEXT_BACKUP_SYSTEM_CONFIGURATION, EMStrings.TEXT_BACKUP_FILE_PATH))
                {
                    frmSave.Filter = EMStrings.SEEROOT_ZIP_FILE_EXTENSION_FILTER_NAME;

                    if (frmSave.ShowDialog(Program.I.MainForm) == DialogResult.OK)
                    {
                        // The chosen path may gain the .seerootzip extension inside
                        // CreateZIPFromSEERoot.
                        CreateZIPFromSEERoot(frmSave.FilePath);

                        MessageBox.Show(Program.I.MainForm, EMStrings.MESSAGE_SUCCESSFUL_SYSTEM_SETTING_BACKUP,
                                    EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
            }
        }

        /// <summary>
        /// Shows the restore dialog. Its nullable result is null for cancel, true for success and
        /// false for failure. All three end the method quietly, so only exceptions produce a
        /// message here.
        /// </summary>
        internal void ShowRestoreSystemConfiguration()
        {
            Trace.LogEnter("EMFunctionalityHelper", "ShowRestoreSystemConfiguration");
            try
            {
                var restoreViewModel = new RestoreSystemConfigVM();
                var dlgRestoreSystemConfig = new WndRestoreSysConf(restoreViewModel);
                var result = dlgRestoreSystemConfig.ShowDialog(Program.I.MainForm);
                if (result == null)
                {
                    // canceled.
                    return;
                }

                if (result.Value)
                {
                    // successful.
                    return;
                }

                // failed.
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, ex);
            }
        }

        /// <summary>
        /// Starts the system management center. The AD controller is ensured, initialization and
        /// the dictation property upgrade run on a worker thread behind a modal progress form, and
        /// then the license manager is created and the center shown. startupMode is passed through
        /// to Initialize.
        /// </summary>
        internal void ShowSystemManagementCenter(ADUser authenticatedUser, EMSysAdminStartupMode startupMode)
        {
            Trace.LogEnter("EMFunctionalityHelper", "ShowSystemManagementCenter");

            try
            {
                // Reuses the existing controller if a previous start already created it.
                InitADController();

                // Executing the EM Initialize operation on a separate thread
                // to avoid the UI freezing (while the File Server is unreachable)
                var ex = default(Exception);
                using (var frmProgress = new FrmProgress())
                {
                    frmProgress.Text = EMStrings.MESSAGE_CAPTION;
                    frmProgress.ProgressText = string.Format(EMStrings.STARTING_MODULE_PLEASE_WAIT, EMStrings.SYSTEM_CONFIGURATION_CENTER);
                    frmProgress.IsProgressTextVisible = true;
                    frmProgress.IsProgressVisible = true;
                    frmProgress.IsProgressMarquee = true;
                    frmProgress.IsCancelVisible = false;
                    // can not use the Shown event here:
                    frmProgress.SecondPaint += (se, ea) =>
                    {
                        // A new worker is created inside the paint handler, so the background work
                        // begins only once the progress form is on screen.
                        BackgroundWorker w = new BackgroundWorker();
                        w.DoWork += (s, e) =>
                        {
                            // Initialize runs before the upgrade. If Initialize throws, the
                            // upgrade is skipped and the exception reaches RunWorkerCompleted
                            // through e.Error.
                            EMSystemManagementCenter.Initialize(false, m_ADController, startupMode);

                            DictPropConfigUpgradeHelper.UpgradeDictPropConfig();
                        };
                        w.RunWorkerCompleted += (s, e) =>
                        {
                            // catch any exception occurred in the worker thread:
                            ex = e.Error;
                            // RunWorkerCompleted is raised on the UI thread that started the
                            // worker, so the form can be closed directly. Closing it ends the
                            // ShowDialog call below.
                            frmProgress.Close();
                        };
                        w.RunWorkerAsync();
                    };
                    // Blocks until the completion handler closes the form; the modal message loop
                    // keeps the UI responsive meanwhile.
                    frmProgress.ShowDialog(Program.I.MainForm);
                }
                // throw any exception occurred in the worker thread:
                if (ex != null)
                {
                    throw ex;
                }

                // May be null when the mobile service is disabled or its manager cannot be
                // constructed; the center receives whatever is returned.
                MobileServiceLicenseManager mslm = CreateMobileServiceLicenseManager();

                //Start up the USC
                EMSystemManagementCenter.I.ShowSystemManagerCenter(authenticatedUser, mslm);
            }
            catch (ADGroupNameValidationException ex)
            {
                // Group-name conflicts raised during initialization are handled here, before the
                // general catch, so they get their own confirmation or error dialogs.
                switch (ex.Error)
                {
                    case ADGroupNameValidationError.GroupNameOverrideSwitchedOnOrNamesDontMatch:
                        if 		(
                            MessageBox.Show(Program.I.MainForm, string.Format(EMStrings.MESSAGE_CONFIRM_OVERRIDE_AD_GROUP_NAMES, ADFunctionality.ADGroupNames),
                                            EMStrings.MESSAGE_CAPTION,MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK
                        )

                        {
                            // On confirmation the whole start is repeated in the accepted-override
                            // mode, including a fresh progress form and worker.
                            ShowSystemManagementCenter(authenticatedUser, EMSysAdminStartupMode.GroupNameOverrideConfirmationAlreadyAccepted);
                        }
                    else
                        {
                            ErrorHelper.ShowError(Program.I.MainForm, EMStrings.MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_REJECTED);
                        }
                        break;
                    case ADGroupNameValidationError.GroupNameOverrideSwitchedOff:
                        ErrorHelper.ShowError(Program.I.MainForm, EMStrings.MESSAGE_ERROR_AD_GROUP_NAME_OVERRIDES_SWITCHED_OFF);
                        break;
                    default:
                        // This exception is thrown from inside a catch clause, so the general
                        // catch below does not handle it and it propagates to the caller.
                        throw new Exception("Unknown ADGroupNameValidationError type");
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // A root-directory validation failure gets a detailed dialog naming the configured
                // path; every other exception gets the generic error display.
                var seerootdirLocalizationError = e as SEERootDirValidationException;
                if (seerootdirLocalizationError != null)
                {
                    var details = string.Format(CommonStrings.MESSAGE_ERROR_INVALID_ROOT_FOLDER_PATH, ConfigurationManager.Instance.SEERootDirPath);
                    ErrorHelper.ShowDetailedErrorMessage(Program.I.MainForm,
                                                            EMStrings.MESSAGE_CAPTION,
                                                            details,
                                                            seerootdirLocalizationError.LocalizedMessage);
                }
                else
                {
                    ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
                }
            }
        }

        /// <summary>
        /// Returns null when the mobile service is disabled. Exceptions are only logged. If the
        /// constructor throws, the result is null. If only the license-info query throws, the
        /// constructed manager is still returned.
        /// </summary>
        private MobileServiceLicenseManager CreateMobileServiceLicenseManager()
        {
            Trace.LogEnter("EMFunctionalityHelper", "InitializeMobileServiceLicenseManager");
            if (!EMSystemManagementCenter.I.Settings.EMSEnabled)
            {
                return null;
            }

            string licenseServerAddress = EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress;
            int licenseServerPort = EMSystemManagementCenter.I.Settings.EMSLicenseServerPort;
            MobileServiceLicenseManager mobileServiceLicenseManager = null;
            try
            {
                mobileServiceLicenseManager = new MobileServiceLicenseManager(licenseServerAddress, licenseServerPort);
                // The license info is fetched with a progress display owned by the main form
                // before the manager is handed to the center.
                mobileServiceLicenseManager.GetEMSLicenseInfoWithProgress(Program.I.MainForm, true);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            return mobileServiceLicenseManager;
        }

        /// <summary>
        /// Lazy creation; repeated management-center starts share one controller.
        /// </summary>
        private void InitADController()
        {
            if (m_ADController == null)
            {
                m_ADController = new ADController();
            }
        }

        /// <summary>
        /// Closes and clears the controller, so the next InitADController creates a fresh one.
        /// </summary>
        private void DeinitADController()
        {
            if (m_ADController != null)
            {
                m_ADController.Close();
                m_ADController = null;
            }
        }

        /// <summary>
        /// Shutdown hook: errors from closing the AD controller are logged and swallowed so they
        /// cannot stop the caller.
        /// </summary>
        internal void Deinitialize()
        {
            try
            {
                DeinitADController();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        //-------------------------------------------------------------------
        private static bool SystemManagementCenterCanBeStartedByAdmin(ADUser authenticatedUser)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "SystemManagementCenterCanBeStartedByAdmin");

            // A missing user or any role other than group admin is allowed without further checks.
            if (authenticatedUser == null || authenticatedUser.Role != ADUserRole.GroupAdmin)
                return true;

            bool groupValid = false;
            try
            {
                // The group definitions come from a fixed path under the configured root. A null
                // result leaves groupValid false, so a group admin is refused.
                var sysConfPath = SEERootDirHelper.CreateGroupDefinitionInstance(Path.Combine(ConfigurationManager.Instance.SEERootDirPath, "SystemConfiguration", "SpeechExecEnterprise.groups"));
                if (sysConfPath != null)
                {
                    foreach (DSGROUPSETT.GROUPRow group in sysConfPath.GROUP.Rows)
                    {
                        // Succeeds at the first group the user administers whose system definition
                        // file validates. For example, with groups A and B where A's file fails
                        // and B's passes, the result is true. Any exception in this block yields
                        // false.
                        if (authenticatedUser.IsAdminOfGroup(group.GRP_NAME) && SettingsValidator.validateFile(Path.Combine(ConfigurationManager.Instance.SEERootDirPath, "SystemConfiguration", group.GRP_SYSDEFFILENAME)))
                        {
                            groupValid = true;
                            break;
                        }
                    }
                }
            }
            catch { }
            return groupValid;
        }

        /// <summary>
        /// Validates the path shown in the main form's label rather than reading the configuration
        /// directly. ShowEMSettings keeps the two equal after a change. Any validation exception is
        /// logged and turned into false.
        /// </summary>
        internal bool SystemManagementCenterCanBeStarted()
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "SystemManagementCenterCanBeStarted");

            try
            {
                SEERootDirHelper.ValidateSEERootDirectoryElement(Program.I.MainForm.SystemConfigPathLabelText,
                    SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 15);
                return true;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return false;
        }

        /// <summary>
        /// Returns null when the form is null; otherwise searches all of its nested controls.
        /// </summary>
        private System.Windows.Forms.Label findLabelOnAboutBoxForm(FrmAboutBoxBase aboutBoxForm, string sLabelNameToFind)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "findLabelOnAboutBoxForm", "{0}", sLabelNameToFind);


            System.Windows.Forms.Label foundLabel = null;
            if (aboutBoxForm != null)
            {
                System.Windows.Forms.Control.ControlCollection controlsToInspect = aboutBoxForm.Controls;

                foundLabel = findLabelInControlCollection(controlsToInspect, sLabelNameToFind);
            }
            return foundLabel;
        }

        /// <summary>
        /// Depth-first search in control order that returns the first Label whose Name equals the
        /// given name (case-sensitive). Children of non-matching controls, including other Labels,
        /// are searched too. Any exception is swallowed, and the result is whatever was found by
        /// then, usually null.
        /// </summary>
        private System.Windows.Forms.Label findLabelInControlCollection(System.Windows.Forms.Control.ControlCollection controls, string sLabelNameToFind)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "findLabelInControlCollection", "{0}", sLabelNameToFind);

            System.Windows.Forms.Label foundLabel = null;
            try
            {
                if (controls != null)
                {
                    System.Windows.Forms.Label tmpLabel = null;
                    foreach (System.Windows.Forms.Control tmpControl in controls)
                    {
                        tmpLabel = tmpControl as System.Windows.Forms.Label;

                        if ((tmpLabel != null) && (tmpLabel.Name == sLabelNameToFind))
                        {
                            foundLabel = tmpLabel;
                            break;
                        }
                        else
                        {
                            if (tmpControl.Controls != null)
                            {
                                foundLabel = findLabelInControlCollection(tmpControl.Controls, sLabelNameToFind);
                                if (foundLabel != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return foundLabel;
        }

        /// <summary>
        /// shows the about box form e.g. when info is selected from the start form main menu
        /// the version is adapted to build that is started
        /// </summary>
        private void ShowAboutBox()
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ShowAboutBox");

            try
            {
                using (FrmAboutBoxBase frmAboutBox = new FrmAboutBoxBase())
                {
                    // The window title and the product name both copy the main form's title, so
                    // the two always match. Failures while building or showing the box are only
                    // logged.
                    frmAboutBox.Text = frmAboutBox.GALNENIAProdName = Program.I.MainForm.Text;
                    frmAboutBox.Icon = Program.I.MainForm.Icon;
                    frmAboutBox.Picture = ValdeZa.SpeechExec.Worklist.Properties.AppSpecificResources.AboutBoxImage;
                    frmAboutBox.SupportedOperatingSystems = CommonStrings.SUPPORTED_OPERATING_SYSTEMS_ENTERPRISE;

                    frmAboutBox.ShowDialog(Program.I.MainForm);
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        private void ShowDictationStatistics(string adminName)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ShowDictationStatistics", "{0}", adminName);
            // Declared outside the try so the finally block can tell whether a statistics license
            // must be released.
            bool licenseObtained = false;
            try
            {
                Program.I.MainForm.Cursor = Cursors.WaitCursor;

                licenseObtained = EMLicenseHelper.I.RequestStatisticsCALLicense();

                // Returning here still runs the finally block. The cursor is reset, but
                // FreeLicense is skipped because no license was taken.
                if (!licenseObtained)
                {
                    return;
                }

                // The license is released in the finally block only after Start returns or throws.
                StatisticsConfigManager.Start(Program.I.MainForm, adminName);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
            }
            finally
            {
                Program.I.MainForm.Cursor = Cursors.Default;

                if (licenseObtained)
                {
                    EMLicenseHelper.I.FreeLicense();
                }
            }
        }

        /// <summary>
        /// Unlike the other Show methods this one has no catch, so a failure reaches StartTool's
        /// handler and is rethrown from there. The finally block still restores the cursor.
        /// </summary>
        private void ShowLicenseManager()
        {
            Trace.LogEnter("EMFunctionalityHelper", "ShowLicenseManager");
            try
            {
                Program.I.MainForm.Cursor = Cursors.WaitCursor;

                // A refused admin license returns quietly; the finally block resets the cursor.
                if (!EMLicenseHelper.I.RequestAdminLicense())
                {
                    return;
                }

                new LicenseManagerPerformer().ShowLicenseManager(Program.I.MainForm, EMLicenseHelper.I.LicenseClientMain);

                EMLicenseHelper.I.FreeAdminLicense();
            }
            finally
            {
                Program.I.MainForm.Cursor = Cursors.Default;
            }
        }

        private void ShowWorkflowManager()
        {
            Trace.LogEnter("EMFunctionalityHelper", "ShowWorkflowManager");
            try
            {
                Program.I.MainForm.Cursor = Cursors.WaitCursor;

                // A null client ends the method quietly. Otherwise the form is disposed by the
                // using block after its modal session.
                FrmTaskManMain frmTaskManager = RouterAdmin.RouterAdmin.CreateTaskManagerClient(false);

                if (frmTaskManager == null)
                {
                    return;
                }

                using (frmTaskManager)
                {
                    frmTaskManager.ShowInTaskbar = false;
                    frmTaskManager.ShowDialog(Program.I.MainForm);
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
            }
            finally
            {
                Program.I.MainForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts the given file as a process when it exists. A missing file raises
        /// FileNotFoundException, which the catch block shows like any start failure.
        /// </summary>
        private void StartProcessByFileName(string filename)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "StartProcessByFileName", "{0}", filename);

            try
            {
                if (File.Exists(filename))
                {
                    Process process = new Process();
                    process.StartInfo.FileName = filename;
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();
                }
                else
                    throw new FileNotFoundException();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
            }
        }

        /// <summary>
        /// Created once by ShowZIPFileSaveDialog; the filter and path options are set only at that
        /// creation.
        /// </summary>
        private SaveFileDialog m_saveFileDialog = null;

        /// <summary>
        /// Opens a save dialog for a zip file and writes the chosen file name into the calling
        /// form's input. Cancel leaves the input unchanged, and exceptions are logged and rethrown.
        /// </summary>
        private void ShowZIPFileSaveDialog(FrmGeneralStringInput caller)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ShowZIPFileSaveDialog");

            try
            {
                if (m_saveFileDialog == null)
                {
                    m_saveFileDialog = new SaveFileDialog();
                    m_saveFileDialog.CheckFileExists = false;
                    m_saveFileDialog.CheckPathExists = false;
                    m_saveFileDialog.RestoreDirectory = true;
                    m_saveFileDialog.Filter = EMStrings.ZIP_FILE_EXTENSION_FILTER_NAME;
                }

                using (m_saveFileDialog)
                {
                    if (m_saveFileDialog.ShowDialog(Program.I.MainForm) == DialogResult.OK)
                    {
                        caller.UserInput = m_saveFileDialog.FileName;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        /// <summary>
        /// Validation callback for a zip path. The checks run in order: null caller, empty input,
        /// invalid path characters, empty file name, invalid file-name characters, then
        /// well-formedness. The first failure throws, and the catch turns it into sErrorMessage and
        /// the caption. sErrorMessageDetails is never assigned.
        /// </summary>
        private bool ValidZIPFilePath(FrmGeneralStringInput caller, ref string sErrorMessage, ref string sErrorMessageDetails, ref string sErrorMessageCaption)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "ValidZIPFilePath", "{0}, {1}, {2}", sErrorMessage, sErrorMessageDetails, sErrorMessageCaption);

            try
            {
                // A null caller is reported with a fixed English message instead of an exception,
                // and no localized text is used.
                if (caller == null)
                {
                    sErrorMessage = "Error: FrmGeneralStringInput type caller is null!";
                    sErrorMessageCaption = "SpeechExec Enterprise Manager";

                    return false;
                }

                string sFile = caller.UserInput;
                if (string.IsNullOrEmpty(sFile))
                {
                    // An empty input fails here first, so its message is formatted with an empty
                    // path.
                    throw new InvalidFilePathException("Invalid file path: " + sFile, string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, sFile));
                }

                char[] invalidPathChars = Path.GetInvalidPathChars();
                if (invalidPathChars != null)
                {
                    foreach (char invalidPathChar in invalidPathChars)
                    {
                        if (sFile.Contains(invalidPathChar.ToString() ?? ""))
                        {
                            throw new InvalidFilePathException("Invalid file path: " + sFile, string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, sFile));
                        }
                    }
                }

                // Path characters are checked first on the full input; file-name characters are
                // then checked only on the extracted name, which allows directory separators in
                // the rest of the path.
                string fileName = DirectoryHelper.getFileName(sFile);
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new InvalidFilePathException("Invalid file name: " + fileName, string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, sFile));
                }

                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                if (invalidFileNameChars != null)
                {
                    foreach (char invalidFileNameChar in invalidFileNameChars)
                    {
                        if (fileName.Contains(invalidFileNameChar.ToString() ?? ""))
                        {
                            throw new InvalidFilePathException("Invalid file name: " + fileName, string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, sFile));
                        }
                    }
                }

                if (!DirectoryHelper.isPathWellFormed(sFile))
                {
                    throw new InvalidFilePathException("Invalid file name: " + fileName, string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, sFile));
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.LogError(e);

                // Localized exceptions provide their translated text; other exceptions fall back
                // to their raw Message.
                var seeException = e as SpeechExecLocalizedException;
                if (seeException != null)
                {
                    sErrorMessage = seeException.LocalizedMessage;
                }
                else
                {
                    sErrorMessage = e.Message;
                }

                sErrorMessageCaption = EMCommonStrings.MESSAGE_CAPTION;
            }

            return false;
        }

        /// <summary>
        /// Does nothing for a null or empty destination. Otherwise it validates the root, writes
        /// the checksum file into it, fixes up the extension and parent directory, and zips the
        /// whole root recursively. The checksum file is always deleted afterwards. Errors are
        /// logged and rethrown.
        /// </summary>
        private void CreateZIPFromSEERoot(string destFilePath)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "CreateZIPFromSEERoot", "{0}", destFilePath);

            try
            {
                if (!string.IsNullOrEmpty(destFilePath))
                {
                    string sSEERoot = ConfigurationManager.Instance.SEERootDirPath;

                    // Validation happens before any file is written, so an invalid root fails
                    // without leaving a checksum file behind.
                    SEERootDirHelper.ValidateSEERootDirectoryElement(sSEERoot, SEERootDirElementEnum.SEE_ROOT_DIRECTORY,
                        15);

                    string checkSumFilename = Path.Combine(sSEERoot, SEEROOT_CHECKSUM_FILE_NAME);
                    try
                    {
                        // Written into the source directory before CreateZip, so the archive
                        // contains the checksum file.
                        File.WriteAllText(checkSumFilename, SEEROOT_CHECKSUM_FILE_CONTENT);

                        if (!destFilePath.EndsWith(SEEROOT_ZIP_FILE_EXTENSION))
                        {
                            // For example "D:\bak\sys" becomes "D:\bak\sys.seerootzip".
                            destFilePath += SEEROOT_ZIP_FILE_EXTENSION;
                        }

                        string destParentPath = DirectoryHelper.getDirectory(destFilePath);
                        if (!DirectoryHelper.directoryExistsWithTimeout(destParentPath))
                        {
                            try
                            {
                                // A creation failure is only logged; the existence check that
                                // follows decides whether the backup can go ahead.
                                DirectoryHelper.createDirectory(destParentPath);
                            }
                            catch (Exception ex)
                            {
                                Trace.LogError(ex);
                            }
                        }
                        // A directory that still does not exist after the attempt becomes
                        // CannotCreateBackupFileException with the full backup path in its
                        // localized message.
                        if (!DirectoryHelper.directoryExistsWithTimeout(destParentPath))
                        {
                            throw new CannotCreateBackupFileException("Cannot create directory for backup file: " + destParentPath, string.Format(EMStrings.MESSAGE_CANNOT_CREATE_BACKUP_FILE, destFilePath));
                        }

                        FastZip lZIP = new FastZip();
                        lZIP.CreateEmptyDirectories = true;
                        // The third argument enables recursion, so every subdirectory of the root
                        // is included; CreateEmptyDirectories keeps empty folders in the archive.
                        lZIP.CreateZip(destFilePath, sSEERoot, true, "");
                    }
                    finally
                    {
                        //clean checksum file in any case:
                        try
                        {
                            // The delete uses the helper's retry arguments, and its failure is
                            // only logged so that it cannot hide the zip result or exception.
                            DirectoryHelper.deleteFile(checkSumFilename, 20, 50);
                        }
                        catch (Exception ex)
                        {
                            Trace.LogErrorC(ex, "CreateZIPFromSEERoot");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        /// <summary>
        /// OK-button validator for the settings form. It returns true when the input is a valid
        /// root. On failure it fills the caption, a message naming the entered path, and details
        /// taken from the exception.
        /// </summary>
        private bool SEERootDirValidatorCallback(FrmGeneralStringInput caller, ref string sErrorMessage, ref string sErrorDetails, ref string sErrorMessageCaption)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "SEERootDirValidatorCallback", "{0}, {1}, {2}", sErrorMessage, sErrorDetails, sErrorMessageCaption);

            Exception exc = null;

            try
            {
                SEERootDirHelper.ValidateSEERootDirectoryElement(caller.UserInput, SEERootDirElementEnum.SEE_ROOT_DIRECTORY,
                    15);

                return true;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                exc = e;
            }

            // Reached only after an exception, because success returns from inside the try, so exc
            // is never null below.
            sErrorMessageCaption = EMStrings.MESSAGE_CAPTION;
            sErrorMessage = string.Format(CommonStrings.MESSAGE_ERROR_INVALID_ROOT_FOLDER_PATH, caller.UserInput);

            var sEx = exc as SEERootDirValidationException;
            if (sEx != null)
            {
                sErrorDetails = sEx.LocalizedMessage;
            }
            else
            {
                sErrorDetails = exc.Message;
            }

            return false;
        }

        /// <summary>
        /// Folder picker for the settings form. It starts in the current input when that exists,
        /// otherwise on the Desktop. It writes back the trimmed selection, and an empty selection
        /// leaves the input unchanged. Errors are shown to the user.
        /// </summary>
        private void SEERootDirSelectCallback(FrmGeneralStringInput caller)
        {
            //---- trace -----
            Trace.LogEnter("EMFunctionalityHelper", "SEERootDirSelectCallback");

            try
            {
                FolderSelectDialog fbd = FolderDialogHelper.getFolderBrowserdialog();
                if (!string.IsNullOrEmpty(caller.UserInput) && DirectoryHelper.directoryExistsWithTimeout(caller.UserInput))
                {
                    fbd.InitialDirectory = caller.UserInput;
                }
                else
                {
                    fbd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }

                // The dialog returned by the helper is disposed after this single use.
                using (fbd)
                {
                    if (fbd.ShowDialog(Program.I.MainForm))
                    {
                        string sSelectedPath = fbd.SelectedPath.Trim();
                        if (sSelectedPath != "")
                        {
                            caller.UserInput = sSelectedPath;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                ErrorHelper.ShowAndLogErrorMessage(Program.I.MainForm, e);
            }
        }

        /// <summary>
        /// Plain stored value with no validation; null is accepted and is also the initial value.
        /// </summary>
        internal string DPMConnectFilePath
        {
            get { return m_DPMConnectFilePath; }
            set
            {
                m_DPMConnectFilePath = value;
            }
        }
    }
}
