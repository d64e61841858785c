using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Worklist;
using ValdeZa.SpeechExec.Worklist.Forms.Admin;
using ValdeZa.SpeechExec.Worklist.Helpers;

using SpeechExec.Core.UI.WinForms.Forms;

using SpExec.Common.Profiles;
using SpExec.Enterprise.ConfigurationRoot.Interfaces;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

namespace EMConfigTool
{
    /// <summary>
    /// The class represents a public API for the functions provided by the EMConfigTool to Enterprise Manager.
    /// </summary>
    public class EpmConfigToolManager
    {

        /// <summary>
        /// The event is triggered on demand of EMConfigTool, when it needs to figure out if a current group/user name is valid.
        /// </summary>
        public event Func<string, SettingsType, bool> CheckTargetGroupOrUserExistence;

        private ArrayList _activeUserAdminFormList = new ArrayList();

        /// <summary>
        /// Constructor.
        /// </summary>
        public EpmConfigToolManager()
        {
            Trace.LogEnter("EpmConfigToolManager", "EpmConfigToolManager");

            // A null configuration manager instance passes an empty audio formats path.
            WorklistMainClass.initializeInstanceEMA(ConfigurationManager.Instance == null ? "" : ConfigurationManager.Instance.SupportAudioFormatsPath);
        }

        /// <summary>
        /// Creates a new user configuration file with defined role(s) and (optionally) a display name.
        /// </summary>
        /// <param name="sysDefSettFile">The path of the system default settings file.</param>
        /// <param name="newUserFile">The path for the new user configuration file.</param>
        /// <param name="rolesToCreate">The list of the roles to be created.</param>
        /// <param name="folderList">The list of the folders to be created for the user.</param>
        /// <param name="groupID">The group ID which the user is a member of.</param>
        /// <param name="displayedUserName">The new default name of the created author.</param>
        public void CreateNewUser(String sysDefSettFile, String newUserFile,
                                  List<enWorklistUserRoleEnum> rolesToCreate,
                                  List<FolderItem> folderList, int groupID, string displayedUserName, ReadOnlyRepositorySettings repositorySettings)
        {
            Trace.LogEnter("EpmConfigToolManager", "CreateNewUser", "{0}, {1}", sysDefSettFile, newUserFile);
            try
            {
                // Nothing is written, and no error is given, when either path is null or empty.
                if (String.IsNullOrEmpty(newUserFile) || String.IsNullOrEmpty(sysDefSettFile))
                    return;

                // The admin environment must be set up before the system settings are read below.
                WorklistMainClass.initializeAdminEMA(
                    null, 
                    ConfigurationManager.Instance.PropertyConfigPath,
                    sysDefSettFile,
                    ConfigurationManager.Instance.GroupDefinitionFile,
                    groupID, repositorySettings);

                // The Admin display name and the profile's file name prefix come from the file
                // name. For example, "C:\Users\jdoe.xml" gives "jdoe".
                String displayedName = DirectoryHelper.getFileNameWithoutExtension(newUserFile);

                    //create new user file
                    UserSettings userSettings = new UserSettings();
                    // Folder paths for both Admin and Author are turned into placeholder paths
                    // based on %SE_LOCAL_DICT_ROOT%, which keeps the saved file independent of any
                    // one machine.
                    userSettings.PutPlaceholderPathsInFolderItemsPaths(SysSettingsController.GetSystemSettings(false), "%SE_LOCAL_DICT_ROOT%", enWorklistUserRoleEnum.Undefined, false);
                    userSettings.PutPlaceholderPathsInFolderItemsPaths(SysSettingsController.GetSystemSettings(false), "%SE_LOCAL_DICT_ROOT%", enWorklistUserRoleEnum.Author, false);

                    // Create ADMIN settings
                    //+ name of the user
                    userSettings.setItem(SettingIDs.User_DisplayedName, displayedName, (int)enWorklistUserRoleEnum.Undefined);

                    // The new user wizard is turned off for both roles, so the file that is
                    // created here does not start that wizard.
                    userSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Undefined);

                    // Create AUTHOR settings
                    //name of the user
                    userSettings.setItem(SettingIDs.User_DisplayedName,
                        ((String.IsNullOrWhiteSpace(displayedUserName)) ? displayedName : displayedUserName), (int)enWorklistUserRoleEnum.Author);
                    userSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Author);

                    //roles which should be created
                    if (rolesToCreate != null)
                    {
                        // Only the roles in the list are marked as created. A null list marks
                        // none.
                        foreach (enWorklistUserRoleEnum roleToCreate in rolesToCreate)
                            userSettings.setItem(SettingIDs.User_RolesCreated, "true", (int)roleToCreate);
                    }

                    //default folders to be created
                    if (folderList != null)
                    {
                        foreach (FolderItem folderItem in folderList)
                        {
                            // Null entries in the folder list are skipped. Folders are added only
                            // to the Author role.
                            if (folderItem != null)
                            {
                                userSettings.setFolderItem(folderItem, (int)enWorklistUserRoleEnum.Author);
                            }
                        }
                    }

                    // A blank displayedUserName, whether null, empty or whitespace only, falls
                    // back to the name taken from the file.
                    AuthorProfile authorProfile = new AuthorProfile((String.IsNullOrWhiteSpace(displayedUserName)) ? displayedName : displayedUserName);

                    authorProfile.FileNamePrefix = displayedName;
                    UserDefaultPropertiesHelper.I.setProperty(authorProfile, "Author", (String.IsNullOrWhiteSpace(displayedUserName) ? displayedName : displayedUserName));
                    // The same profile is added to Admin and to Author and made active in each.
                    FrmADUserSelector.addNewAuthorProfileAndSetActive(userSettings, authorProfile,
                        ((String.IsNullOrWhiteSpace(displayedUserName)) ? displayedName : displayedUserName), enWorklistUserRoleEnum.Undefined);
                    FrmADUserSelector.addNewAuthorProfileAndSetActive(userSettings, authorProfile,
                        ((String.IsNullOrWhiteSpace(displayedUserName)) ? displayedName : displayedUserName), enWorklistUserRoleEnum.Author);

                    //save user file
                    userSettings.saveAllRolesToFile(newUserFile);
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                // "throw exc" resets the exception's stack trace to this method, so the log
                // written just above holds the original trace.
                throw exc;
            }
        }

        /// <summary>
        /// Creates the user configuration files for the selected AD users
        /// </summary>
        /// <param name="owner">The dialog owner</param>
        /// <param name="sysDefSettFile">The path of the system default settings file.</param>
        /// <param name="groupName">The name of the group which is selected.</param>
        /// <param name="groupMembers">The list of group members in the selected group.</param>
        /// <param name="userFilesDir">The path of the user files directory.</param>
        /// <param name="groupID">The group ID which the user is member of.</param>
        /// <param name="overwriteSpExecUserSettings">OUT. Indicates whether the user selected "Overwrite existing SpExec user settings" check box.</param>
        /// <param name="templateFilePath">OUT. Indicates whether the user selected a template user configuration file, or left it empty.</param>
        /// <returns>The dictionary of non-existing users in the user configuration file directory.</returns>
        public Dictionary<String, String> CreateExistingADUsers(IWin32Window owner, String sysDefSettFile, String groupName, String[] groupMembers,
            String userFilesDir, int groupID, ref bool overwriteSpExecUserSettings, ref string templateFilePath, ReadOnlyRepositorySettings repositorySettings)
        {
            Trace.LogEnter("EpmConfigToolManager", "CreateExistingADUsers", "{0}, {1}, {2}", sysDefSettFile, groupName, userFilesDir);
            try
            {
                // With either path null or empty, the method returns null before any dialog is
                // shown.
                if (String.IsNullOrEmpty(userFilesDir) || String.IsNullOrEmpty(sysDefSettFile))
                    return null;

                WorklistMainClass.initializeAdminEMA(
                    null,
                    ConfigurationManager.Instance.PropertyConfigPath,
                    sysDefSettFile,
                    ConfigurationManager.Instance.GroupDefinitionFile,
                    groupID, repositorySettings);

                Dictionary<String, String> selectedUsers = null;
                using (FrmADUserSelector frmADUserSelector = new FrmADUserSelector(false, groupName))
                {
                    frmADUserSelector.GroupMembers = groupMembers;
                    frmADUserSelector.UserConfigFilesDir = userFilesDir;

                    // Unless the dialog returns OK, the method returns null and the ref outputs
                    // keep their incoming values.
                    DialogResult result = frmADUserSelector.ShowDialog(owner);
                    if (result != DialogResult.OK)
                        return null;

                    selectedUsers = frmADUserSelector.SelectedUsers;
                    overwriteSpExecUserSettings = frmADUserSelector.OverwriteSpExecUserSettings;
                    templateFilePath = frmADUserSelector.TemplateFilePath;

                    Form parentForm = owner as Form;
                    if (parentForm != null)
                    {
                        // The wait cursor set here is reset to the default in the finally block,
                        // so the caller sees it only briefly after the selector closes.
                        parentForm.Cursor = Cursors.WaitCursor;
                    }
                }
                return selectedUsers;
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                throw exc;
            }
            finally
            {
                Form parentForm = owner as Form;
                if (parentForm != null)
                {
                    parentForm.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Creates the user configuration files for the selected AD users
        /// </summary>
        /// <param name="userFilesDir">The path of the user files directory.</param>
        /// <param name="folderList">The list of the folders to be created for the user.</param>
        /// <param name="useDisplayedUserName">Indicates whether the displayed user name should be used as initial author name.</param>
        /// <param name="newUserNames">The dictionary of selected AD user names.</param>
        /// <param name="rolesToCreate">The roles to be created for the new user configuration file.</param>
        /// <param name="overwriteSpExecUserSettings">Indicates whether the user selected "Overwrite existing SpExec user settings" check box.</param>
        /// <param name="templateFilePath">Indicates whether the user selected a template user configuration file, or left the template field empty</param>
        public void CreateSettingsForSelectedADUsers(String userFilesDir,
            List<FolderItem> folderList, bool useDisplayedUserName, Dictionary<String, String> newUserNames,
            List<enWorklistUserRoleEnum> rolesToCreate, bool overwriteSpExecUserSettings, string templateFilePath)
        {
            Trace.LogEnter("EpmConfigToolManager", "CreateSettingsForSelectedADUsers");
            String newUserFile = "";

            if (newUserNames != null)
            {
                foreach (KeyValuePair<string, string> newUser in newUserNames)
                {
                    string userAccount = newUser.Key;
                    string userDisplayedName = newUser.Value;
                    // The file name is the account name plus the lower-cased settings extension.
                    // For example, an account "jdoe" gives "<dir>\jdoe" followed by that
                    // extension.
                    newUserFile = DirectoryHelper.addMissingBackslash(userFilesDir) + userAccount + StringConstants.SETTINGS_FILE_EXTENSION.ToLower();
                    // An existing file is skipped unless overwrite was chosen. In that case it is
                    // first moved to "<name>.bkp", so an older backup of the same name may get in
                    // the way of the move.
                    if (DirectoryHelper.CommonFastFileExists(newUserFile, FileExistsCheckMethod.FileExists))
                    {
                        if (!overwriteSpExecUserSettings)
                        {
                            continue;
                        }
                        else
                        {
                            DirectoryHelper.moveFile(newUserFile, newUserFile + ".bkp");
                        }
                    }

                    //create new user file
                    UserSettings userSettings = null;

                    //if a template user file is provided, new user file will be created from the template user file
                    //Otherwise, new user file is created with default settings.
                    string templateFile = templateFilePath;
                    // Only the empty string means no template. A null templateFilePath is not
                    // equal to "", so it goes into the template branch.
                    if (templateFile != "")
                    {
                        userSettings = new UserSettings(/*loadFromFile*/false, enWorklistUserRoleEnum.Undefined, false, false, /*mainSettings*/ null);
                        userSettings.initFromFile(templateFile);

                        //master password should be reset in template user configuration files before initializing new users
                        userSettings.setItem(SettingIDs.Encr_MasterPassword, "", (int)enWorklistUserRoleEnum.Undefined);
                        // With useDisplayedUserName false, the Author display name is set to empty
                        // here, while the author profile below is named after the account.
                        userSettings.setItem(SettingIDs.User_DisplayedName, (!useDisplayedUserName) ? "" : userDisplayedName, (int)enWorklistUserRoleEnum.Author);
                        userSettings.setItem(SettingIDs.Encr_MasterPassword, "", (int)enWorklistUserRoleEnum.Author);

                        //roles which should be created
                        foreach (enWorklistUserRoleEnum roleToCreate in rolesToCreate)
                            userSettings.setItem(SettingIDs.User_RolesCreated, "true", (int)roleToCreate);

                        //default folders to be created
                        if (folderList != null)
                        {
                            foreach (FolderItem folderItem in folderList)
                            {
                                if (folderItem != null)
                                {
                                    userSettings.setFolderItem(folderItem, (int)enWorklistUserRoleEnum.Author);
                                }
                            }
                        }

                        AuthorProfile authorProfile = new AuthorProfile((!useDisplayedUserName) ? userAccount : userDisplayedName);

                        // The profile's file name prefix is always the account, whatever display
                        // name is chosen.
                        authorProfile.FileNamePrefix = userAccount;
                        UserDefaultPropertiesHelper.I.setProperty(authorProfile, "Author", ((!useDisplayedUserName) ? userAccount : userDisplayedName));
                        // The profile is added to Admin and to Author, beside the template's profiles.
                        userSettings.AddAuthorProfile(authorProfile, ((!useDisplayedUserName) ? userAccount : userDisplayedName), enWorklistUserRoleEnum.Undefined, true);
                        userSettings.AddAuthorProfile(authorProfile, ((!useDisplayedUserName) ? userAccount : userDisplayedName), enWorklistUserRoleEnum.Author, true);
                        userSettings.saveAllRolesToFile(newUserFile);
                    }
                    else
                    {
                        //create new user file
                        userSettings = new UserSettings();

                        userSettings.PutPlaceholderPathsInFolderItemsPaths(SysSettingsController.GetSystemSettings(false), "%SE_LOCAL_DICT_ROOT%", enWorklistUserRoleEnum.Undefined, false);
                        userSettings.PutPlaceholderPathsInFolderItemsPaths(SysSettingsController.GetSystemSettings(false), "%SE_LOCAL_DICT_ROOT%", enWorklistUserRoleEnum.Author, false);

                            // Create ADMIN settings
                            //+ name of the user
                            userSettings.setItem(SettingIDs.User_DisplayedName, userAccount, (int)enWorklistUserRoleEnum.Undefined);

                            userSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Undefined);

                            // Create AUTHOR settings
                            //name of the user
                            userSettings.setItem(SettingIDs.User_DisplayedName, ((!useDisplayedUserName) ? userAccount : userDisplayedName), (int)enWorklistUserRoleEnum.Author);
                            userSettings.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)enWorklistUserRoleEnum.Author);

                            //roles which should be created
                            foreach (enWorklistUserRoleEnum roleToCreate in rolesToCreate)
                                userSettings.setItem(SettingIDs.User_RolesCreated, "true", (int)roleToCreate);

                            //default folders to be created
                            if (folderList != null)
                            {
                                foreach (FolderItem folderItem in folderList)
                                {
                                    if (folderItem != null)
                                    {
                                        userSettings.setFolderItem(folderItem, (int)enWorklistUserRoleEnum.Author);
                                    }
                                }
                            }

                            AuthorProfile authorProfile = new AuthorProfile((!useDisplayedUserName) ? userAccount : userDisplayedName);

                            authorProfile.FileNamePrefix = userAccount;
                            UserDefaultPropertiesHelper.I.setProperty(authorProfile, "Author", ((!useDisplayedUserName) ? userAccount : userDisplayedName));
                            userSettings.AddAuthorProfile(authorProfile, ((!useDisplayedUserName) ? userAccount : userDisplayedName), enWorklistUserRoleEnum.Undefined, true);
                            // The same profile object is added to both roles, as in CreateNewUser.
                            userSettings.AddAuthorProfile(authorProfile, ((!useDisplayedUserName) ? userAccount : userDisplayedName), enWorklistUserRoleEnum.Author, true);

                            //save user file
                            userSettings.saveAllRolesToFile(newUserFile);
                        }
                }
            }
        }
        /// <summary>
        /// Shows the GUI for user administration.
        /// </summary>
        /// <param name="parent">The main Speech Exec window.</param>
        /// <param name="sysDefFilePath">The system default settings file path.</param>
        /// <param name="userConfigFile">The current user configuration file.</param>
        /// <param name="operatingMode">Indicates what settings reading/saving mechanism should be used during the communication with worklist.</param>
        /// <param name="preSelectedRole">The role which should be automatically selected. May be used to limit the possible options if only one of two possible roles should be used for editing</param>
        /// <param name="relationshipFolderIDs">A collection of IDs of folders which are to be shown under the "Users in system" column. Used to create relationship between user IDs and folder IDs without switching off the source/destination verification for folders</param>
        /// <param name="groupID">The group id to which the user rolw belongs.</param>
        /// <returns>An user's choice (OK or Cancel).</returns>
        public DialogResult ShowUserAdmin(IWin32Window parent,
                                          string sysDefFilePath,
                                          String userConfigFile,
                                          enOperatingMode operatingMode,
                                          enWorklistUserRoleEnum preSelectedRole,
                                          StringCollection relationshipFolderIDs,
                                          int groupID, string userOrGroupDisplayedName, ReadOnlyRepositorySettings repositorySettings)
        {
            Trace.LogEnter("EpmConfigToolManager", "ShowUserAdmin", "{0}, {1}", sysDefFilePath, userConfigFile);

            // Check File access before calling Common.dll.
            if (!DirectoryHelper.isFileAccessible(sysDefFilePath))
            {
                // The first argument is a fixed English text; the second is the localized message
                // for display.
                throw new FileAccessDeniedException(String.Format("Access to the '{0}' path is denied.", sysDefFilePath),
                    String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, sysDefFilePath));
            }

            if (!DirectoryHelper.isFileAccessible(userConfigFile))
            {
                throw new FileAccessDeniedException(String.Format("Access to the '{0}' path is denied.", userConfigFile),
                    String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, userConfigFile));
            }

            // A missing parent or a file that fails validation returns Cancel silently. Access
            // problems were already raised as exceptions above.
            if ( (parent == null) ||
                !SettingsValidator.validateFile(sysDefFilePath) ||
                !SettingsValidator.isValidCfgFile(userConfigFile, SettingsType.USER))
            {
                return DialogResult.Cancel;
            }

            using (FrmAdminWizard adminForm = new FrmAdminWizard(SettingsWorkingStyleEnum.SINGLE_USER_ADMIN, userConfigFile, userOrGroupDisplayedName))
            {
                try
                {
                    adminForm.OperatingMode = operatingMode;
                    adminForm.PreSelectedRole = preSelectedRole;
                    adminForm.RelationshipFolderIDs = relationshipFolderIDs;
                    adminForm.RepositoryAccessProvider = RepositoryAccessProvider;
                    // The file's write time is taken before the dialog opens, so the wizard can
                    // compare it with the file on disk.
                    adminForm.SettingsFileLastModificationTimeStamp = File.GetLastWriteTime(userConfigFile);
                    adminForm.CheckTargetGroupOrUserExistence += AdminWizard_CheckTargetGroupOrUserExistence;
                    // The roles selector page is hidden when directory synchronization is on. A
                    // null repositorySettings throws here, after the file checks have passed.
                    adminForm.ShowRolesSelectorPage = !repositorySettings.IsADSynchronizationEnabled;

                    try
                    {
                        Form parentForm = parent as Form;

                        if (parentForm != null)
                        {
                            adminForm.Icon = parentForm.Icon;
                        }
                    }
                    catch  { }

                    // The admin environment is set up only when no user admin wizard is visible.
                    // If another wizard is still open, its state is kept and the new form is not
                    // passed to the initializer.
                    if (!isUserAdminVisible())
                    {
                        WorklistMainClass.initializeAdminEMA(adminForm,
                            ConfigurationManager.Instance.PropertyConfigPath,
                            sysDefFilePath,
                            ConfigurationManager.Instance.GroupDefinitionFile,
                            groupID, repositorySettings);
                    }

                    adminForm.ShowInTaskbar = true;

                    // The form is registered before ShowDialog so that isUserAdminVisible sees it
                    // while the dialog is open. The finally block always removes it again, even
                    // when ShowDialog throws.
                    _activeUserAdminFormList.Add(adminForm);

                    return adminForm.ShowDialog(parent);
                }
                finally
                {
                    try
                    {
                        _activeUserAdminFormList.Remove(adminForm);
                    }
                    catch  { }

                    try
                    {
                        // The handler is removed before the using block disposes the form, so the
                        // form keeps no reference back to this manager.
                        adminForm.CheckTargetGroupOrUserExistence -= AdminWizard_CheckTargetGroupOrUserExistence;
                    }
                    catch  { }
                }
            }
        }

        /// <summary>
        /// Shows the GUI for system administration.
        /// </summary>
        /// <param name="parent">The main Speech Exec window.</param>
        /// <param name="sysDefFilePath">The system default settings file path.</param>
        /// <param name="preSetRole">(Users who are able to perform user and system administration) Role to preselect when starting System Administrtion tool</param>
        /// <param name="operatingMode">Indicates what settings reading/saving mechanism should be used during the communication with worklist.</param>
        /// <param name="groupID">The group id to which the user rolw belongs.</param>
        /// <returns>An user's choice (OK or Cancel).</returns>
        public DialogResult ShowSystemAdmin(IWin32Window parent, string sysDefFilePath, enOperatingMode operatingMode,
                                            int groupID, string userOrGroupDisplayedName, enWorklistUserRoleEnum preSetRole, ReadOnlyRepositorySettings repositorySettings)
        {
            Trace.LogEnter("EpmConfigToolManager", "ShowSystemAdmin", "{0}", sysDefFilePath);

            // Check File access before calling Common.dll.
            if (!DirectoryHelper.isFileAccessible(sysDefFilePath))
            {
                throw new FileAccessDeniedException(String.Format("Access to the '{0}' path is denied.", sysDefFilePath),
                    String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, sysDefFilePath));
            }

            if (parent == null)
            {
                return DialogResult.Cancel;
            }

            // Unlike ShowUserAdmin, a bad system defaults file raises an exception from the
            // validator instead of returning Cancel.
            SettingsValidator.validateFileWithExceptions(sysDefFilePath);

            using (FrmAdminWizard adminForm = new FrmAdminWizard(SettingsWorkingStyleEnum.SYSTEM_ADMIN, sysDefFilePath, userOrGroupDisplayedName))
            {
                try
                {
                    adminForm.OperatingMode = operatingMode;
                    adminForm.RepositoryAccessProvider = RepositoryAccessProvider;
                    adminForm.SettingsFileLastModificationTimeStamp = File.GetLastWriteTime(sysDefFilePath);
                    adminForm.CheckTargetGroupOrUserExistence += AdminWizard_CheckTargetGroupOrUserExistence;

                    // With a preset role the wizard skips role selection and opens on that role.
                    // With None the user picks the role on the selector page.
                    if (preSetRole != enWorklistUserRoleEnum.Undefined)
                    {
                        adminForm.PreSelectedRole = preSetRole;
                        adminForm.ShowRolesSelectorPage = false;
                    }
                    else
                    {
                        adminForm.ShowRolesSelectorPage = true;
                    }

                    try
                    {
                        Form parentForm = parent as Form;
                        if (parentForm != null)
                        {
                            adminForm.Icon = parentForm.Icon;
                        }
                    }
                    catch  { }

                    WorklistMainClass.initializeAdminEMA(adminForm,
                            ConfigurationManager.Instance.PropertyConfigPath,
                            sysDefFilePath,
                            ConfigurationManager.Instance.GroupDefinitionFile,
                            groupID, repositorySettings);

                    // Unlike the user admin wizard, the system admin wizard does not get its own
                    // taskbar entry.
                    adminForm.ShowInTaskbar = false;

                    return adminForm.ShowDialog(parent);
                }
                finally
                {
                    try
                    {
                        // The handler is removed before the form is disposed, the same as in
                        // ShowUserAdmin.
                        adminForm.CheckTargetGroupOrUserExistence -= AdminWizard_CheckTargetGroupOrUserExistence;
                    }
                    catch  { }
                }
            }
        }

        /// <summary>
        /// If any user admin form (FrmADUserSelector and/or FrmAdminWizard) is still visible, to avoid getting query from the user to continue.
        /// </summary>
        public bool isUserAdminVisible()
        {
            Trace.LogEnter("EpmConfigToolManager", "isUserAdminVisible");

            bool userAdminVisibleFlg = false;
            ArrayList newActiveUserAdminFormList = new ArrayList();
            foreach (FrmAdminWizard activeUserAdminForm in _activeUserAdminFormList)
            {
                if (activeUserAdminForm.Visible)
                {
                    userAdminVisibleFlg = true;
                    newActiveUserAdminFormList.Add(activeUserAdminForm);
                }
            }
            // The list is rebuilt with only the forms still visible, so hidden or closed wizards
            // drop out each time this is asked; the return value is true only if at least one form
            // is visible.
            _activeUserAdminFormList = newActiveUserAdminFormList;
            return userAdminVisibleFlg;
        }

        /// <summary>
        /// The method which invokes the OnCheckTargetGroupOrUserExistence method.
        /// </summary>
        /// <param name="groupOrUserName">Group or user name to be checked for existence.</param>
        /// <param name="editType">Editing type which was selected for editing. Will be used for output error message.</param>    
        /// <returns>True if group or user with the name specified in <i>groupOrUserName</i> is existing. Otherwise returns false.</returns>
        private bool AdminWizard_CheckTargetGroupOrUserExistence(string groupOrUserName, SettingsType editType)
        {
            Trace.LogEnter("EpmConfigToolManager", "AdminWizard_CheckTargetGroupOrUserExistence");

            return OnCheckTargetGroupOrUserExistence(groupOrUserName, editType);
        }

        /// <summary>
        /// Triggers the CheckTargetGroupOrUserExistence event.
        /// </summary>
        /// <param name="groupOrUserName">Group or user name to be checked for existence.</param>
        /// <param name="editType">Editing type which was selected for editing. Will be used for output error message.</param>    
        /// <returns>True if group or user with the name specified in <i>groupOrUserName</i> is existing. Otherwise returns false.</returns>
        private bool OnCheckTargetGroupOrUserExistence(string groupOrUserName, SettingsType editType)
        {
            Trace.LogEnter("EpmConfigToolManager", "OnCheckTargetGroupOrUserExistence");
            // With no subscriber the check passes, so every group or user name counts as existing;
            // only a subscribed handler can reject a name.
            return ((CheckTargetGroupOrUserExistence == null) || CheckTargetGroupOrUserExistence(groupOrUserName, editType));
        }



        /// <summary>
        /// Gets or sets an instance of a <see cref="IRepositoryAccessProvider"/>.
        /// </summary>
        public IRepositoryAccessProvider RepositoryAccessProvider { get; set; }
    }
}
