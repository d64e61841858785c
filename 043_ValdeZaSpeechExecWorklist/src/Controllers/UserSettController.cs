/*
 * Keeps one in-memory user settings object for the worklist application and routes reads and
 * writes of it through typed getters and setters. initialize must run before I, QuickAccess or any
 * getter is used. It first brings the local user file in line with a central copy, or asks the
 * user what to do when that fails. It then loads the file, repairs the author profile list and
 * fixes the recognizer type for the session. Setters change items in the shared object and can
 * save to disk, which also pushes the file back to the central location, and can raise the static
 * UserSettingsChanged event. showGeneralSettingsDialog hands the live object to the preferences
 * form, wires its events to handlers here, and after OK or Apply reapplies grid columns, filters,
 * hotkeys and other dependent state; deinitialize syncs once more and drops the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Xml.Serialization;

using SpExec.Common.Profiles;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.AudioManager.Enums;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.EventHandling;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.PriorityList;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using ValdeZa.SpeechExec.Worklist.Controls.Panels.Filter;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Helpers.Extensions;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.SR.SpeechMagic;
using ValdeZa.SpeechExec.Worklist.Workflow;

using SpeechExec.Core.UI.WinForms.Forms;
using SrEnums = SpeechExec.Recognition.Common.Enums;
using IDs = ValdeZa.SpeechExec.Common.IDs;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Core.UI.Wpf.Forms;
using SpeechExec.Core.UI.Wpf.Models;
using System.Threading.Tasks;
using TreeNodeKeysEnum = ValdeZa.SpeechExec.UICommon.Controls.SettingsPanel.TreeNodeKeysEnum;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Provides interface to access and modify user settings.
    /// </summary>
    public sealed class UserSettController
    {
        # region Static data

        private static UserSettController m_Instance = null;

        /// <summary>
        /// Returns the only instance of this class.
        /// </summary>
        public static UserSettController I
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Created in initialize right after m_Instance and nulled in deinitialize, so its lifetime
        /// follows the instance. Several members of this class, such as GetCurrentMasterPassword
        /// and save, dereference it without a null check.
        /// </summary>
        private static UserSettingQuickAccessClass m_quickAccess = null;

        /// <summary>
        /// Gets the user settings quick access class instance.
        /// </summary>
        internal static UserSettingQuickAccessClass QuickAccess
        {
            get
            {
                return m_quickAccess;
            }
        }

        private static bool m_bFireUserSettingsChangedEvent = true;

        /// <summary>
        /// Use this switch to prevent events to fire up.
        /// Events are enable by default.
        /// </summary>
        internal static bool FireUserSettingsChangedEventEnabled
        {
            get 
            { 
                return m_bFireUserSettingsChangedEvent; 
            }

            set 
            { 
                m_bFireUserSettingsChangedEvent = value; 
            }
        }

        /// <summary>
        /// This event will fire when the user settings change.
        /// </summary>
        internal static event DelUserSettingsChanged UserSettingsChanged;
        #endregion

        /// <summary>
        /// Full path of the local user settings file, set in initInstance. deinitInstance resets it
        /// to an empty string, and save writes the local file only while it is not empty.
        /// </summary>
        private string m_sSettingsFileSpec; // user settings file
        /// <summary>
        /// The live settings object that every getter reads from. showGeneralSettingsDialog passes
        /// this same reference to the preferences form through SettingsObject.
        /// </summary>
        private UserSettings m_sett; // in memory bind for itself
        /// <summary>
        /// Reset to false each time the preferences dialog opens. It becomes true when OK saves or
        /// when Apply is clicked, and it decides whether the refresh work after the dialog runs.
        /// </summary>
        private bool m_bSettingsChangedInDialog = false; // will be set to true only if the settings have been changed in the dialog
        /// <summary>
        /// Gate checked by OnUserSettingsChanged. save(frmPref, bool) sets it to the caller's
        /// fireUserSettingsChanged value for the length of the call and restores true in its
        /// finally block. Any OnUserSettingsChanged call made while such a save runs is therefore
        /// silenced when the caller passed false.
        /// </summary>
        private static bool _fireUserSettingsChanged = true;
        /// <summary>
        /// Starts as the local path on each sync attempt. It is replaced by the central file path
        /// once that file is found, so it names the file the settings actually came from.
        /// </summary>
        private static string m_originalUserConfigFilePath = null;

        /// <summary>
        /// Gets the in-memory user settings object.
        /// </summary>
        internal UserSettings SettingsObject
        {
            get { return m_sett; }
        }

        /// <summary>
        /// Gets the path of the user configuration file the settings were loaded from.
        /// </summary>
        internal static string OriginalUserConfigFilePath
        {
            get { return m_originalUserConfigFilePath; }
        }

        /// <summary>
        /// Gets the recognizer type determined at startup.
        /// </summary>
        internal SrEnums.RecognizerType RecognizerTypeAtStartup { get; private set; }
        /// <summary>
        /// True only when initialize found an author whose AllowDragon flag was off and whose
        /// AllowSpeechMagic flag was on. In that case the AllowSpeechMagic flag was switched off
        /// and DisableAll switched on.
        /// </summary>
        internal bool SpeechMagicWasSwitchedOffAtStartup { get; private set; }

        /// <summary>
        /// Lower-cased active author profile name taken when the preferences dialog opens. save
        /// compares it case-insensitively with the current name to detect a change of author.
        /// </summary>
        private string m_sUserNameBefore = null;
        /// <summary>
        /// Static and lazily created, so one list is shared by every instance and survives
        /// deinitialize and initialize. InitializePriorityList refills it from the
        /// List_DictationPriorityList setting.
        /// </summary>
        private static readonly Lazy<PriorityList> _priorityList = new Lazy<PriorityList>(() => new PriorityList());

        /// <summary>
        /// CopyFile is used when the destination file does not exist yet and copies the whole file.
        /// CopyOneByOne is used when both files exist and merges items, folders and hotkeys into
        /// the destination.
        /// </summary>
        private enum enSynchronizationType { CopyFile, CopyOneByOne };

        /// <summary>
        /// Non-null only while showGeneralSettingsDialog is running. The password getters prefer
        /// values still unsaved in this form, and the device connect and disconnect handlers write
        /// their status into it.
        /// </summary>
        private ValdeZa.SpeechExec.UICommon.Forms.FrmPreferences m_actFrmPreferences = null;

        /// <summary>
        /// Serializes synchronizeToRemoteUserConfigFile, so two uploads or file merges to the
        /// central location cannot overlap when saves come from several threads.
        /// </summary>
        private static readonly object m_syncToRemoteLockObj = new object();

        /// <summary>
        /// Separates the id from the weight inside one vocal command entry. With
        /// MultipleItemsSeparator the stored text has the form "Id,Weight;Id,Weight".
        /// </summary>
        private const string OneItemSeparator = ",";
        private const string MultipleItemsSeparator = ";";

        /// <summary>
        /// Kept with a leading space, but the autorun code trims it to "/w" before searching for it
        /// and before appending it. A delay of 7 seconds is therefore written as "/w7".
        /// </summary>
        private const string AutorunDelaySecondsFlag = " /w";
        /// <summary>
        /// Used when delayed autostart is on but WL_StartupDelaySeconds is missing, zero or
        /// negative.
        /// </summary>
        private const int DefaultAutorunDelaySeconds = 5;

        /// <summary>
        /// Private, so the only way to get an instance is initialize, which stores it in
        /// m_Instance.
        /// </summary>
        private UserSettController()
        {
            Trace.LogEnter();
        }

        #region Public methods
        /// <summary>
        /// Initializes this instance by loading the user settings.
        /// </summary>
        /// <param name="sLocalPath"></param>
        /// <param name="sUserFileName"></param>
        /// <param name="role"></param>
        public static void initialize(string sLocalPath, string sUserFileName, enWorklistUserRoleEnum role)
        {
            Trace.LogEnter(sLocalPath, sUserFileName, role);

            // Tears down any previous instance first. A repeated call therefore syncs the old file
            // to the central location and detaches its event handler before a new instance
            // replaces it.
            deinitialize();

            var userConfigFilePath = Path.Combine(sLocalPath, sUserFileName);

            // Repeats until the sync from the central file succeeds or the user picks a way out.
            // ExitApplication aborts startup with OperationCanceledException. Retry loops again.
            // CreateNewUserXml and UseLocalUserXml leave the loop.
            bool bRetrySynchronize = true;
            var createNewDefaultSettings = false;
            while (bRetrySynchronize)
            {
                bRetrySynchronize = !synchronizeFromRemoteUserConfigFile(sLocalPath, sUserFileName);
                var localFileExists = DirectoryHelper.CommonFastFileExists(userConfigFilePath, FileExistsCheckMethod.FileExists);

                // Recomputed on every pass. When the sync succeeds the loop ends with this value,
                // which is true only if the local file is still missing.
                createNewDefaultSettings = !localFileExists;

                if (bRetrySynchronize)
                {
                    UserSyncErrorResolution syncError;
                    // With the missing-profile warning suppressed on the command line, a failed
                    // sync always leads to fresh default settings without asking. This happens
                    // even when a local file exists.
                    if (WorklistMainClass.CommandLineInfo.SuppressProfileMissingWarning)
                    {
                        syncError = UserSyncErrorResolution.CreateNewUserXml;
                    }
                    else
                    {
                        syncError = DisplaySyncFailedDialog(localFileExists);
                    }

                    if (syncError == UserSyncErrorResolution.ExitApplication)
                    {
                        throw new OperationCanceledException();
                    }

                    if (syncError == UserSyncErrorResolution.CreateNewUserXml || syncError == UserSyncErrorResolution.UseLocalUserXml)
                    {
                        // UseLocalUserXml keeps the local file (false), while CreateNewUserXml
                        // makes initInstance write system defaults to the local path first (true).
                        createNewDefaultSettings = syncError == UserSyncErrorResolution.CreateNewUserXml;
                        break;
                    }
                }
            }

            // The instance must be stored before initInstance and the author profile repair run,
            // because both reach it through m_Instance or I. QuickAccess is built only after the
            // file has been loaded.
            m_Instance = new UserSettController();
            m_Instance.initInstance(userConfigFilePath, role, createNewDefaultSettings);
            m_quickAccess = new UserSettingQuickAccessClass();

            if (RoleInfo.IsAuthor)
            {
                // Only authors need an active author profile. createDefaultAuthorProfileIfNeeded
                // may add one and store the profile list, which saves the file.
                createDefaultAuthorProfileIfNeeded();
            }

            #region set run-time flag RecognizerTypeAtStartup

            // Fixes the recognizer for the whole session. Non-authors get SpeechKit when
            // AllowSpeechKit is set, otherwise Dragon. Authors are checked in the order Dragon,
            // SpeechMagic, SpeechKit, else None.
            if (!RoleInfo.IsAuthor)
            {
                if (m_Instance.getBoolItem(SettingIDs.SR_Master_AllowSpeechKit).BoolValue)
                {
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.SpeechKit;
                }
                else
                {
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.Dragon;
                }
            }
            else
            {
                if (m_Instance.getBoolItem(SettingIDs.SR_Master_AllowDragon).BoolValue)
                {
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.Dragon;
                }
                else if (m_Instance.getBoolItem(SettingIDs.SR_Master_AllowSpeechMagic).BoolValue)
                {
                    // An author with AllowSpeechMagic on and AllowDragon off ends up with None.
                    // AllowSpeechMagic is turned off and DisableAll turned on; both calls save the
                    // file and raise no event. The switch is recorded in
                    // SpeechMagicWasSwitchedOffAtStartup for later use.
                    m_Instance.setBoolItemValue(SettingIDs.SR_Master_AllowSpeechMagic, false, false);
                    m_Instance.setBoolItemValue(SettingIDs.SR_Master_DisableAll, true, false);
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.None;
                    m_Instance.SpeechMagicWasSwitchedOffAtStartup = true;
                }
                else if (m_Instance.getBoolItem(SettingIDs.SR_Master_AllowSpeechKit).BoolValue)
                {
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.SpeechKit;
                }
                else
                {
                    m_Instance.RecognizerTypeAtStartup = SrEnums.RecognizerType.None;
                }
            }

            #endregion

            // Custom strings are loaded before RegisterEvents attaches the change handler. Any
            // change notification raised while loading them therefore does not reach
            // OnUserCustomStringPropertiesChanged and is not written back to the settings.
            m_Instance.initUserCustomStrings();
            m_Instance.RegisterEvents();

            // This static method ensures that these replacements are initialized only once per application
            DirectoryHelper.FolderVariables = m_Instance.getSystemVariableList().ToArray();
        }

        private static UserSyncErrorResolution DisplaySyncFailedDialog(bool localFileExists)
        {
            // Returns the user's choice as a UserSyncErrorResolution. When called off the UI
            // thread, it re-runs itself on the top-most form's thread through Invoke and returns
            // that result.
            Trace.LogEnter();

            if (FormManager.I.TopMostForm is not null && FormManager.I.TopMostForm.IsInvokeRequired)
            {
                return (UserSyncErrorResolution)FormManager.I.TopMostForm.Invoke(new Func<bool, UserSyncErrorResolution>(DisplaySyncFailedDialog), localFileExists);
            }

            using var dialog = new FrmAdvancedMessageBox();

            dialog.Title = CommonStrings.WARNING;
            dialog.Message = WLStrings.MESSAGE_USER_XML_COULD_NOT_SYNCHRONIZED;
            dialog.Icon = SystemIcons.Warning;

            // The last argument of SetButtonOptions is the value ShowDialog returns for that
            // button. That value is cast straight to UserSyncErrorResolution: 1 for exit, 2 for
            // retry and 3 for create new.
            var i = 0;
            dialog.SetButtonOptions(i++, WLStrings.USER_XML_SYNC_ERROR_EXIT_SPEECHEXEC, "", 1);
            dialog.SetButtonOptions(i++, WLStrings.USER_XML_SYNC_ERROR_RETRY, "", 2);

            // When a local file exists the method returns UseLocalUserXml at once. initialize then
            // continues with the local file without prompting the user.
            if (localFileExists)
            {
                return UserSyncErrorResolution.UseLocalUserXml;
            }

            // Creating new settings is offered only when no local file exists, so it cannot
            // overwrite one through this dialog.
            dialog.SetButtonOptions(i++, WLStrings.USER_XML_SYNC_ERROR_CREATE_NEW, WLStrings.USER_XML_SYNC_ERROR_CREATE_NEW_DESCRIPTION, 3);

            // Not cancelable, so the dialog can only end through one of the buttons added above.
            dialog.IsCancelable = false;
            dialog.NeedAdminPrivileges = false;

            // Preselects button index 1, the retry option.
            dialog.SelectButton(1);

            return (UserSyncErrorResolution)dialog.ShowDialog(FormManager.I.TopMostForm);
        }

        /// <summary>
        /// Register all the events of this instance.
        /// </summary>
        private void RegisterEvents()
        {
            Trace.LogEnter();

            // Keeps the UserCustomStrings setting current whenever the controller's strings
            // change. UnregisterEvents removes this handler in deinitInstance.
            UserCustomStringsController.I.UserCustomStringPropertiesChanged += m_Instance.OnUserCustomStringPropertiesChanged;
        }

        private static void createDefaultAuthorProfileIfNeeded()
        {
            Trace.LogEnter();

            // When no active profile can be resolved and the profile list is empty, a default
            // profile is built. It is named after the lower-cased Windows user name and takes its
            // defaults from the settings. The active name is then set to the user name if such a
            // profile exists, otherwise to the first profile's key.
            AuthorProfile actAuthorProf = I.getActiveAuthorProfile();
            if (actAuthorProf == null)
            {
                // check if the collection is empty and if we have to create a new default author profile
                ProfileCollection authPrfCol = I.getAllAuthorProfiles();
                if (authPrfCol == null)
                {
                    authPrfCol = new ProfileCollection();
                }

                if (authPrfCol.Count == 0)
                {
                    AuthorProfile defAuthPrf = new AuthorProfile(SpeechExecEnvironment.I.UserName.ToLower());
                    defAuthPrf.DefaultDictationProperties = I.getStringItem(SettingIDs.User_DefaultDictationProperties).Value;

                    defAuthPrf.FileNamePrefix = I.getStringItem(SettingIDs.NewDict_FilenamePrefix).Value;
                    defAuthPrf.FileCounterWidth = I.getIntItem(SettingIDs.NewDict_FileCounterWidth).IntValue;

                    // An empty prefix setting falls back to the profile's author name. For user
                    // "User1" the profile is built with the name "user1", so the prefix becomes
                    // that name.
                    if (defAuthPrf.FileNamePrefix == "")
                        defAuthPrf.FileNamePrefix = defAuthPrf.AuthorName;

                    authPrfCol.Add(defAuthPrf);

                    // The whole collection is serialized to Base64 and stored in
                    // Rules_AuthorProfiles. setStringItemValue saves by default and is told not to
                    // raise the change event.
                    string sAuthPrfConv = XMLProfileListHelper.toBase64(authPrfCol);

                    I.setStringItemValue(SettingIDs.Rules_AuthorProfiles, sAuthPrfConv, false);
                }

                string sActualAuthorName = SpeechExecEnvironment.I.UserName;
                if (authPrfCol.Exists(sActualAuthorName))
                {
                    sActualAuthorName = SpeechExecEnvironment.I.UserName;
                }
                else
                {
                    sActualAuthorName = authPrfCol[0].CollectionKey;
                }

                I.setStringItemValue(SettingIDs.Rules_ActiveAuthorProfileName, sActualAuthorName, false);

                actAuthorProf = I.getActiveAuthorProfile();
            }
            // An active profile with an empty file name prefix gets the lower-cased Windows user
            // name as its prefix. The first entry matching its author name case-insensitively is
            // removed, and the updated profile is appended at the end of the list.
            if (actAuthorProf.FileNamePrefix == "")
            {
                ProfileCollection profColl = I.getAllAuthorProfiles();
                int removeIndex = -1;
                for (int i = 0; i < profColl.Count; i++)
                {
                    if (StringHelper.compare((profColl[i] as AuthorProfile).AuthorName, actAuthorProf.AuthorName, true))
                    {
                        removeIndex = i;
                        break;
                    }
                }

                if (removeIndex > -1)
                    profColl.RemoveAt(removeIndex);

                actAuthorProf.FileNamePrefix = SpeechExecEnvironment.I.UserName.ToLower();
                profColl.Add(actAuthorProf);

                string sAuthPrfConv = XMLProfileListHelper.toBase64(profColl);

                I.setStringItemValue(SettingIDs.Rules_AuthorProfiles, sAuthPrfConv, false);
            }
        }


        /// <summary>
        /// Checks if another instance of SpeechExec is connected to the same transcription server.
        /// In this case the user settings file has to be copied (synchronized) from the server directory 
        /// to the local application directory. After successful synchronization the local settings file can
        /// safely be used until the next logout/shutdown when synchronization is done again.
        /// </summary>
        /// <param name="sLocalPath"></param>
        /// <param name="sUserFileName"></param>
        static private bool synchronizeFromRemoteUserConfigFile(string sLocalPath, string sUserFileName)
        {
            Trace.LogEnter(sLocalPath, sUserFileName);
            // Defaults to the local path so the value is set even when the central file is never
            // reached.
            m_originalUserConfigFilePath = System.IO.Path.Combine(sLocalPath, sUserFileName);

            // Returns false when no config service is used and the root share cannot be reached.
            // initialize reads false as a failed sync and falls back to its retry prompt or to
            // defaults.
            if (!GroupSettingsManager.UseConfigService && !DirectoryHelper.directoryExistsWithTimeout(CommonRegistrySettings.CommonInstance.SEERoot))
            {
                return false;
            }

            string sCentralConfigPath = SpeechExecEnvironment.I.CentralUserConfigDirPath;

            // A missing central directory or a missing central user file also returns false. For a
            // brand-new user with no central copy this sends initialize into the sync-failed
            // handling.
            if (!DirectoryHelper.directoryExistsWithTimeout(sCentralConfigPath))
            {
                return false;
            }

            string sCentralUserConfFile = System.IO.Path.Combine(sCentralConfigPath, sUserFileName);

            if (!DirectoryHelper.CommonFastFileExists(sCentralUserConfFile, FileExistsCheckMethod.FileExists))
            {
                return false;
            }

            string sLoginUserConfFile = System.IO.Path.Combine(sLocalPath, sUserFileName);

            m_originalUserConfigFilePath = sCentralUserConfFile; //this is neccessary for the User Config Dump

            // Both paths are lower-cased so synchronizeSettingFile can spot that they name the
            // same file. The central file is the source here, which makes downloaded items
            // overwrite local ones.
            return synchronizeSettingFile(sCentralUserConfFile.ToLower(), sLoginUserConfFile.ToLower(), true);
        }


        /// <summary>
        /// Synchronize settings to central share, if available
        /// </summary>
        internal static void synchronizeToRemoteUserConfigFile()
        {
            lock (m_syncToRemoteLockObj)
            {
                // With the config service the raw local file is uploaded, and any exception is
                // only logged. Otherwise the item-level file share merge below runs. Both paths
                // read m_Instance, so an instance must exist when this is called.
                if (GroupSettingsManager.UseConfigService)
                {
                    try
                    {
                        var configServerManager = new ConfigServerManager();
                        configServerManager.UploadUserConfig(m_Instance.m_sSettingsFileSpec);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                }
                else
                {
                    synchronizeToRemoteUserConfigFileInner();
                }
            }
        }

        static private void synchronizeToRemoteUserConfigFileInner()
        {
            Trace.LogEnter();
            // The root check comes first; without the share no central directory is created or
            // written.
            if (!GroupSettingsManager.UseConfigService && !DirectoryHelper.directoryExistsWithTimeout(CommonRegistrySettings.CommonInstance.SEERoot)) return;

            string sCentralConfigPath = "";
            try
            {
                // Creates the central directory on demand. Errors are only logged, and the
                // existence check that follows decides whether to go on.
                sCentralConfigPath = SpeechExecEnvironment.I.CentralUserConfigDirPath;
                if (sCentralConfigPath != "")
                {
                    // create dir if not exists.
                    if (!DirectoryHelper.directoryExistsWithTimeout(sCentralConfigPath))
                    {
                        DirectoryHelper.createDirectory(sCentralConfigPath);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            if (!DirectoryHelper.directoryExistsWithTimeout(sCentralConfigPath))
            {
                return;
            }

            // The local file's name is reused under the central directory, so both copies share a
            // name.
            string sLoginUserConfFile = DirectoryHelper.getFileName(m_Instance.m_sSettingsFileSpec, true);
            string sCentralUserConfFile = System.IO.Path.Combine(sCentralConfigPath, sLoginUserConfFile);

            // The local file is the source and the central file the destination. Only unlocked
            // central items take local values, and the boolean result is ignored here.
            synchronizeSettingFile(m_Instance.m_sSettingsFileSpec.ToLower(), sCentralUserConfFile.ToLower(), false);
        }
        /// <summary>
        /// Checks if another instance of SpeechExec is connected to the same transcription server.
        /// In this case the user settings file has to be copied (synchronized) from the server directory 
        /// to the local application directory. After successful synchronization the local settings file can
        /// safely be used until the next logout/shutdown when synchronization is done again.
        /// </summary>
        /// <param name="sSourceFile"></param>
        /// <param name="sDestFile"></param>
        /// <param name="sourceIsTheRemoteFile"></param>
        static private bool synchronizeSettingFile(string sSourceFile, string sDestFile, bool sourceIsTheRemoteFile)
        {
            // Returns false when the source file is missing or the merge throws. Returns true when
            // both paths are the same, when the source fails validation (nothing is copied), or
            // after a successful copy or merge. initialize treats true as synced.
            Trace.LogEnter(sSourceFile, sDestFile, sourceIsTheRemoteFile);

            // if no settings file present -> continue with default settings.
            if (!DirectoryHelper.CommonFastFileExists(sSourceFile, FileExistsCheckMethod.FileExists))
            {
                return false;
            }

            enSynchronizationType syncType;

            // When a destination exists the files are merged item by item. When it does not, the
            // source file is copied as a whole.
            if (DirectoryHelper.CommonFastFileExists(sDestFile, FileExistsCheckMethod.FileExists))
            {
                var localSettingsFileInfo = new FileInfo(sDestFile);
                var remoteSettingsFileInfo = new FileInfo(sSourceFile);

                // Callers pass lower-cased paths, so identical strings mean one file and there is
                // nothing to do.
                if (sDestFile.Trim() == sSourceFile.Trim())
                {
                    return true;
                }
                syncType = enSynchronizationType.CopyOneByOne;
            }
            else
            {
                syncType = enSynchronizationType.CopyFile;
            }

            try
            {
                // A source that fails validation is not copied, yet the method still reports
                // success so the caller goes on with the existing destination.
                if (!SettingsValidator.validateFile(sSourceFile))
                {
                    return true;
                }

                switch (syncType)
                {
                    case enSynchronizationType.CopyFile:
                        DirectoryHelper.copyFile(sSourceFile, sDestFile);
                        break;

                    case enSynchronizationType.CopyOneByOne:

                        // userSettings holds the source file and oldUserSettings the destination.
                        // Only oldUserSettings is changed and written back to sDestFile at the end
                        // of the merge.
                        var userSettings = new UserSettings(true, RoleInfo.UserRole, false, RoleInfo.IsTranscriptionist);
                        userSettings.initFromFile(sSourceFile);

                        var oldUserSettings = new UserSettings(true, RoleInfo.UserRole, false, RoleInfo.IsTranscriptionist);
                        oldUserSettings.initFromFile(sDestFile);

                        // In both directions this is the object loaded from the central file. When
                        // downloading it is the source, and when uploading it is the destination.
                        // Its Locked flags decide which values a user may override.
                        var activeSettingsObject = sourceIsTheRemoteFile ? userSettings : oldUserSettings;


                        // The deleted folders lists are merged, and the folders they name are
                        // removed, before any items are copied. A folder deleted on either side
                        // therefore cannot come back through the folder merge below.
                        MergeAndRemoveDeletedFoldersList(userSettings, oldUserSettings);

                        #region Setting Items

                        // sync the setting items one by one:
                        SettingItemBase[] setItm = userSettings.getItemArray((int)RoleInfo.UserRole);
                        if (setItm != null)
                        {
                            foreach (SettingItemBase itm in setItm)
                            {
                                // The deleted folders list was already merged above, so it is
                                // skipped here.
                                if (itm == null || itm.ID == SettingIDs.DeletedFoldersList)
                                {
                                    continue;
                                }

                                // The filter lock item is copied only when downloading, so a lock
                                // set centrally reaches the local file but a local lock never
                                // reaches the central one.
                                if (itm.ID == SettingIDs.DeletedFoldersList || itm.ID == SettingIDs.WL_FiltersLock)
                                {
                                    // DO NOT ALLOW TO SYNCHRONIZE:
                                    // - DeletedFolderList, because it will be reviewed and synchronized in the another place
                                    // - filter lock, because it will controlled by export/import the settings from device

                                    // just copy the loaded settings to the local configuration file
                                    // there is a problem that DPM download be not called on the logout => deliberate change changed the filter lock will stay changed also in the local file

                                    if (itm.ID == SettingIDs.WL_FiltersLock && sourceIsTheRemoteFile)
                                        oldUserSettings.setItem(itm);

                                    continue;
                                }

                                // merging Filter collections
                                // (because orders are changed actually and Default Filter can become wrong)
                                if (itm.ID == SettingIDs.WL_Filters)
                                {
                                    // Filters are replaced wholesale when downloading or when the
                                    // destination has none. Downloading copies the whole item;
                                    // uploading copies only its value, so the central item keeps
                                    // its own flags.
                                    SettingItemBase filtersItemToThisUser = oldUserSettings.getItem(SettingIDs.WL_Filters);

                                    // In case of possible errors:
                                    // just override the settings in the local configuration file
                                    if (filtersItemToThisUser == null || sourceIsTheRemoteFile)
                                    {
                                        if (sourceIsTheRemoteFile)
                                            oldUserSettings.setItem(itm);
                                        else
                                            oldUserSettings.setItem(SettingIDs.WL_Filters, itm.Value);
                                        continue;
                                    }

                                    var allUserFiltersItem = activeSettingsObject.getItem(SettingIDs.WL_Filters);
                                    var filterLockItem = oldUserSettings.getItem(SettingIDs.WL_FiltersLock);

                                    // When uploading, the lock type is read from the central copy.
                                    // A missing or unparseable lock leaves the central filters
                                    // untouched.
                                    if (filterLockItem == null || !Enum.TryParse(filterLockItem.Value, out FilterLockType lockType))
                                    {
                                        //not expected
                                        continue;
                                    }

                                    switch (lockType)
                                    {
                                        // Unlocked: the user's filter list replaces the central
                                        // one.
                                        case FilterLockType.Unlocked:

                                            oldUserSettings.setItem(SettingIDs.WL_Filters, itm.Value);
                                            //just override the settings in the local configuration file
                                            break;

                                        // Locked list: only the default filter choice moves up,
                                        // and only when the new default is not the quick filter,
                                        // differs from the central default, and exists in the
                                        // central list. For example, a default changed from filter
                                        // A to filter B, where B exists centrally, updates only
                                        // the central default to B.
                                        case FilterLockType.LockFilterListAndDefaultFilter:
                                        case FilterLockType.LockFilterList:

                                            var newSettingToThisUserFiltersList = new FilterList();
                                            var filtersLockedToUserFilterList = new FilterList();

                                            if (string.IsNullOrEmpty(itm.Value) || string.IsNullOrEmpty(filtersItemToThisUser.Value))
                                            {
                                                // just override the settings in the local configuration file
                                                continue;
                                            }

                                            newSettingToThisUserFiltersList.FromBase64(itm.Value);
                                            filtersLockedToUserFilterList.FromBase64(filtersItemToThisUser.Value);

                                            // need check of updating the default filter
                                            // the next is checks must to work the same as in RegisterFiltersToDialog function of ettingsPanel.cs

                                            if (newSettingToThisUserFiltersList.DefaultFilter == newSettingToThisUserFiltersList.QuickFilter)
                                                continue;

                                            if (newSettingToThisUserFiltersList.DefaultFilterGuid == filtersLockedToUserFilterList.DefaultFilterGuid)
                                                continue;

                                            if (filtersLockedToUserFilterList.GetFilterByGuid(newSettingToThisUserFiltersList.DefaultFilterGuid) == null)
                                                continue;

                                            filtersLockedToUserFilterList.DefaultFilterGuid = newSettingToThisUserFiltersList.DefaultFilterGuid;
                                            oldUserSettings.setItem(SettingIDs.WL_Filters, filtersLockedToUserFilterList.ToBase64());

                                            break;

                                        default:
                                            //not expected
                                            break;
                                    }
                                    continue;
                                }

                                // For ordinary items the source value is copied when the
                                // destination lacks the item, when downloading, or when the
                                // central item is not Locked. Downloading copies the whole item
                                // including its flags, while uploading copies only the value.
                                var settingItemToThisUser = oldUserSettings.getItem(itm.ID);
                                var settingItemAllUsers = activeSettingsObject.getItem(itm.ID);

                                // Settings does not exist in local settings file OR 
                                //    this is new settings file from remote source => settings are overrided, otherwise:
                                //           setting exists for this user but NOT locked for this user
                                if (settingItemToThisUser == null || sourceIsTheRemoteFile ||
                                    (settingItemAllUsers != null && !settingItemAllUsers.Locked))
                                {
                                    if (sourceIsTheRemoteFile)
                                        oldUserSettings.setItem(itm);
                                    else
                                        oldUserSettings.setItem(itm.ID, itm.Value);
                                }
                            }
                        }

                        #endregion

                        #region Folder Items

                        // now synchronize all folder items one by one
                        if (!sourceIsTheRemoteFile && DeleteRemovedFolders(userSettings, activeSettingsObject))
                        {
                            if (!string.IsNullOrWhiteSpace(m_Instance.m_sSettingsFileSpec))
                            {
                                try
                                {
                                    userSettings.saveToFile(m_Instance.m_sSettingsFileSpec);
                                }
                                catch (Exception ex)
                                {
                                    Trace.LogError(ex);
                                }
                            }
                        }

                        // A folder is copied when the destination lacks it, when downloading, or
                        // when the central folder is not locked for this user or was created by
                        // the system administrator.
                        FolderItem[] folderItems = userSettings.getFolderItems();
                        if (folderItems != null)
                        {
                            foreach (FolderItem itm in folderItems)
                            {
                                if (itm == null)
                                {
                                    continue;
                                }

                                FolderItem settingItemToThisUser = oldUserSettings.getFolderItem(itm.ID);
                                FolderItem settingItemAllUsers = activeSettingsObject.getFolderItem(itm.ID);

                                // Settings does not exist in local settings file OR 
                                //    this is new settings file from remote source => settings are overrided, otherwise:
                                //           setting exists for this user
                                //           AND  [is not locked for this user or created by Admin (independence of lock option) ]
                                if (settingItemToThisUser == null || sourceIsTheRemoteFile ||
                                    (settingItemAllUsers != null && (!settingItemAllUsers.LockedForCurrentUser || settingItemAllUsers.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_SYSADMIN))
                                )
                                {
                                    oldUserSettings.setFolderItem(itm);
                                }
                            }
                        }

                        if (sourceIsTheRemoteFile)
                        {
                            // After a download, user-made folders that the central file does not
                            // list are removed from the local copy as well.
                            DeleteRemovedFolders(oldUserSettings, activeSettingsObject);
                        }
                        else
                        {
                            // load after sync-ed remote settings 
                            if (m_Instance != null && m_Instance.m_sett != null)
                            {
                                // When uploading, folders named in the in-memory deleted list are
                                // dropped from the central copy. Those locked for the current user
                                // are kept.
                                List<string> removedFolderList = m_Instance.m_sett.DeletedFoldersList;

                                if (removedFolderList != null && removedFolderList.Count > 0)
                                {
                                    FolderItem[] allOldUserSettFolders = oldUserSettings.getFolderItems();

                                    if (allOldUserSettFolders != null)
                                    {
                                        var foldersToStay = new List<FolderItem>();
                                        foreach (FolderItem fi in allOldUserSettFolders)
                                        {
                                            if (fi == null) { continue; }
                                            if (!removedFolderList.Contains(fi.ID) || fi.LockedForCurrentUser)
                                            {
                                                // keep not found foldes and locked poll folders.
                                                foldersToStay.Add(fi);
                                            }
                                        }

                                        // remove all and insert the new collection
                                        oldUserSettings.setAllFolderItems(foldersToStay.ToArray(), true);
                                    }
                                }
                            }

                        }

                        #endregion

                        #region Hotkeys

                        // hotkeyItems mantadory => only override.
                        SettingItemBase localHotkeyItem = oldUserSettings.getItem(SettingIDs.WL_HotkeyOverrideSettingsItem);
                        SettingItemBase remoteHotkeyItem = activeSettingsObject.getItem(SettingIDs.WL_HotkeyOverrideSettingsItem);

                        // Settings does not exist in local settings file OR 
                        //    this is new settings file from remote source => settings are overrided, otherwise:
                        //           setting exists for this user but NOT locked for this user
                        if (localHotkeyItem == null || sourceIsTheRemoteFile ||
                            (remoteHotkeyItem != null && !remoteHotkeyItem.Locked))
                        {
                            HotkeyItem[] hotkeyItems = userSettings.getAllHotkeyItems();
                            oldUserSettings.setAllHotkeyItems(hotkeyItems, true, (int)RoleInfo.UserRole);
                        }

                        #endregion

                        // Only the destination object is written. The source file on disk is left
                        // as it was.
                        oldUserSettings.saveToFile(sDestFile);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure during the copy or merge is logged and reported as false. During
                // initialize, false leads to the sync-failed prompt.
                Trace.LogError(string.Format("Can't sync. user cfg. file from {0} to {1}", sSourceFile, sDestFile));
                Trace.LogError(ex.Message);
                return false;
            }

            return true;
        }

        private static bool DeleteRemovedFolders(UserSettings localSett, UserSettings remoteSett)
        {
            // Removes from localSett the folders created by a user administrator or not by an
            // administrator whose ID, trimmed and case-insensitive, is missing from remoteSett.
            // Folders created by the system administrator are kept. Returns true when the count
            // changed: five local folders with one unmatched user folder leave four, giving true.
            Trace.LogEnter();
            FolderItem[] allLocalUserSettFolders = localSett.getFolderItems();
            FolderItem[] allRemoteUserSettFolders = remoteSett.getFolderItems();

            // When either side has no folder array nothing is removed and the result is false.
            if (allLocalUserSettFolders == null || allRemoteUserSettFolders == null) { return false; }

            int allLocalUserSettFoldersCnt = allLocalUserSettFolders.Length;
            var foldersToStay = new List<FolderItem>();

            bool tobeRemoved = false;
            foreach (FolderItem fi in allLocalUserSettFolders)
            {
                // Null entries are not carried into foldersToStay, so they also lower the final
                // count.
                if (fi == null) { continue; }

                // remove only folders with CreatedByAdmin == (int)enFolderCreatedByAdmin.CREATED_BY_USERADMIN
                // or folders with CreatedByAdmin == (int)enFolderCreatedByAdmin.CREATED_NOT_BY_ADMIN

                tobeRemoved = false;

                if (fi.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_BY_USERADMIN || fi.CreatedByAdmin == enFolderCreatedByAdmin.CREATED_NOT_BY_ADMIN) // remove COMBINED folders also.
                {
                    tobeRemoved = true; // remove it, if it will be hold in the "foldersToStay" list, it will removed.
                    foreach (FolderItem actRemFld in allRemoteUserSettFolders)
                    {
                        if (actRemFld == null) { continue; }
                        if (actRemFld.ID.Trim().ToLower() == fi.ID.Trim().ToLower())
                        {
                            tobeRemoved = false; // folder was found in the remote settings, SO no sync delete is allowed
                            break;
                        }
                    }
                }

                if (!tobeRemoved) // no delete
                {
                    foldersToStay.Add(fi);
                }
            }


            // remove all and insert the new collection  (it's DUPLICATION in the system!!!)
            localSett.setAllFolderItems(foldersToStay.ToArray(), true);

            return (allLocalUserSettFoldersCnt != foldersToStay.Count);
        }

        private static void MergeAndRemoveDeletedFoldersList(UserSettings sourceSett, UserSettings destSett)
        {
            // Both objects end up with the same deleted folders list. It is the union of the two
            // comma-separated lists and of the live instance's in-memory list, for example "a,b",
            // "b,c" and d giving the set a, b, c, d. Each object then removes the folders that
            // list marks.
            Trace.LogEnter();
            if (sourceSett == null || destSett == null) return;

            SettingItemBase srcRemoveFolderListItem = sourceSett.getItem(SettingIDs.DeletedFoldersList);
            SettingItemBase destRemoveFolderListItem = destSett.getItem(SettingIDs.DeletedFoldersList);

            string srcListStr = srcRemoveFolderListItem == null ? "" : srcRemoveFolderListItem.Value;
            string dstListStr = destRemoveFolderListItem == null ? "" : destRemoveFolderListItem.Value;

            List<string> removeFolderList = StringHelper.MergeStringLists(srcListStr, dstListStr, ",", false);

            if (m_Instance != null && m_Instance.m_sett != null && m_Instance.m_sett.DeletedFoldersList != null
                && m_Instance.m_sett.DeletedFoldersList.Count > 0)
            {
                removeFolderList = StringHelper.MergeStringLists(removeFolderList.ToArray(), m_Instance.m_sett.DeletedFoldersList.ToArray(), false);
            }

            string removeFolderListStr = string.Join(",", removeFolderList.ToArray());
            sourceSett.setItem(SettingIDs.DeletedFoldersList, removeFolderListStr);
            destSett.setItem(SettingIDs.DeletedFoldersList, removeFolderListStr);

            sourceSett.RemoveFoldersMarkedForDelete();
            destSett.RemoveFoldersMarkedForDelete();
        }


        /// <summary>
        /// Uninitializes this instance and save the settings.
        /// </summary>
        internal static void deinitialize()
        {
            // Does nothing without an instance. Otherwise deinitInstance syncs to the central
            // location and detaches the handler, and the static references are cleared afterwards.
            Trace.LogEnter();

            if (m_Instance == null)
            {
                return;
            }

            m_Instance.deinitInstance();
            m_quickAccess = null;
            m_Instance = null;
        }

        /// <summary>
        /// Called when user settings changed to fire event
        /// </summary>
        static private void OnUserSettingsChanged(UserSettingsChangedEventArgs e)
        {
            // When the gate is open, delivery transfer is first disabled and then re-enabled if
            // possible, so it picks up the new settings before subscribers hear of the change.
            Trace.LogEnter();

            if (_fireUserSettingsChanged)
            {
                DeliveryController.disableDeliveryTransfer();
                DeliveryController.enableDeliverySendNowIfPossible();

                if (UserSettingsChanged != null)
                {
                    UserSettingsChanged(e);
                }
            }
        }

        /// <summary>
        /// Update all settings related to the user name (storages, file name prefix, settings in USB port (DPM)...).
        /// </summary>
        internal void UpdateUserNameRelatedSettings()
        {
            // Runs only with one of the application's own devices connected, and only after the
            // user agrees. Device settings are downloaded, keyword string 1 is set to the active
            // author profile name, and the settings are uploaded back. Errors are logged and shown
            // in a message box.
            Trace.LogEnter();

            // Update user name in UsbDisplayText.

            if (!DPMController.I.IsConnected || DPMController.I.IsThirdPartyDeviceConnected)
                return;

            // Ask user for permission to update keyword fields DPM.

            if (DialogResult.Yes ==
                FrmAskQuestion.showDialog(WLStrings.MESSAGE_TRANSFER_USER_NAME_TO_DPM))
            {
                try
                {
                    DPMController.I.DPM.TransferSettingsFromDevice(); // copy DPM settings to user settings
                    // replace the user name in the appropriate strings - in this case, only in the first string (author profile name)
                    DPMController.I.DPM.setKeywordContentString(0/*keyword string 1 index*/, 0/*keyword instructionID*/, DPMController.I.Rules_ActiveAuthorProfileName);

                    DPMController.I.DPM.TransferSettingsToDevice(); // copy user settings to DPM settings

                }
                catch (Exception excp)
                {
                    Trace.LogError(excp);
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_TRANSFERRING_USER_NAME_TO_DPM,
                                       WLStrings.MESSAGE_TITLE_DOWNLOAD_SETT_FROM_DPM,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Gets the current effective master password.
        /// </summary>
        public string GetCurrentMasterPassword()
        {
            // While the preferences form is open its not-yet-saved value wins over the stored one.
            Trace.LogEnter();

            // Try to get the value enetered by the user in the settings dialog,
            // or retreive it from the user settings directly.
            return m_actFrmPreferences == null
                ? QuickAccess.Encr_MasterPassword
                : m_actFrmPreferences.MasterPassword;
        }

        public string GetAuthorProfilePassword(string authorProfileName)
        {
            // Returns an empty string when no dialog is open and no profile with that name exists.
            Trace.LogEnter();
            // Try to get the value enetered by the user in the settings dialog,
            // or retrieve it from the user settings directly.
            if (m_actFrmPreferences != null)
            {
                return m_actFrmPreferences.GetAuthorProfilePassword(authorProfileName);
            }

            var authorProfile = I.getAuthorProfile(authorProfileName);
            return authorProfile != null ? authorProfile.Password : string.Empty;
        }

        internal void showGeneralSettingsDialog()
        {
            Trace.LogEnter();
            // Opens the dialog at its default node.
            showGeneralSettingsDialog(enGeneralSettingsNode.Default);
        }

        /// <summary>
        /// Shows a dialog where the user can edit its settings.
        /// </summary>
        internal void showGeneralSettingsDialog(enGeneralSettingsNode genSettingsNode)
        {
            Trace.LogEnter();

            // The dialog must be built on the main form's thread, so calls from other threads are
            // marshalled there and return at once.
            if (FormManager.I.WLMain.InvokeRequired)
            {
                FormManager.I.WLMain.Invoke(new TemplatedVoidDelegate<enGeneralSettingsNode>(showGeneralSettingsDialog), genSettingsNode);
                return;
            }

            // Snapshots taken before the dialog opens let the code after it tell what changed.
            // These are the active author name, the column order, the hidden column list and the
            // edit-properties flag.
            m_bSettingsChangedInDialog = false;
            FrmPreferences frmPref = null;
            m_sUserNameBefore = QuickAccess.Rules_ActiveAuthorProfileName.ToLower();
            var oldWLDictListColumnsOrder = QuickAccess.WL_DictationListColumnsOrder;
            var oldWLDictListHiddenColumnIDs = QuickAccess.WL_HiddenDictationListColumnIDs;
            var oldWLDictListColumnEditPropertiesEnabled = QuickAccess.WL_DictationListColumnEditPropertiesEnabled;

            var fmDragonConnected = QuickAccess.SR_UseDragonRecognition
                ? SingletonManager.DragonEnvironment.IsDragonAvailable
                : false;

            try
            {
                WorklistMainClass.I.MainForm.Cursor = Cursors.WaitCursor;

                // The form is stored before the handlers are attached, because the password
                // getters and the device connect handlers read m_actFrmPreferences.
                frmPref = new FrmPreferences();
                m_actFrmPreferences = frmPref;

                // The using block disposes the form on exit. The finally block below still
                // detaches its handlers and clears m_actFrmPreferences.
                using (frmPref)
                {
                    registerSettingsDialogEvents(frmPref);
                    frmPref.ActiveRecognizerType = RecognizerTypeAtStartup;
                    frmPref.IsSRLicenseAvailable = QuickAccess.IsSrLicenseAvailable;
                    frmPref.DPMConfigLocked = WorklistMainClass.CommandLineInfo.DPMProtected;
                    frmPref.AppType = WorklistMainClass.AppType;
                    frmPref.UserRole = RoleInfo.UserRole;
                    frmPref.EnabledCriteriaPropIdsForDpmSr = new List<string> { "Author", "Worktype", "Comments", "Transcriptionist" };
#pragma warning disable CA1508 // CA1508 Vs Resharper here gives different results. We must keep "Author" string.
                    frmPref.ActiveAuthorProfileText = WLStrings.LABEL_ACTIVE_AUTHOR_PROFILE.TrimEnd(':');
#pragma warning restore CA1508 // CA1508 Vs Resharper here gives different results. We must keep "Author" string.
                    frmPref.SelectableColumns = FileListController.Instance.FilterableGridColumns;
                    // Chooses the tree node the form shows first. For the SR node the target
                    // depends on the recognizer.
                    switch (genSettingsNode)
                    {
                        case enGeneralSettingsNode.Folders:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.WL_FOLDERS);
                            break;
                        case enGeneralSettingsNode.DPM:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.DPM_TOP);
                            break;
                        case enGeneralSettingsNode.DPMAdvSettings:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.DPM_DEVICE_CONFIG);
                            break;
                        case enGeneralSettingsNode.FootControl:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.FOOTC_TOP);
                            break;
                        case enGeneralSettingsNode.SpeechMike:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.MIKE_TOP);
                            break;
                        case enGeneralSettingsNode.Filters:
                            frmPref.selectFiltersAtNextShow();
                            break;
                        case enGeneralSettingsNode.SoundsAndAudioDevices:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.PR_AUDIO_DEVICE_SETTINGS);
                            break;
                        case enGeneralSettingsNode.SR:
                            var nodeToSelect = DecideSRProfileNodeBySelectedSREngine();
                            frmPref.SelectNodeAtNextShow(nodeToSelect);
                            break;
                        case enGeneralSettingsNode.SR_Troubleshooting:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.SR_TROUBLESHOOTING);
                            break;
                        case enGeneralSettingsNode.SpeechAirDownload:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.SPAIR_DOWNLOAD);
                            break;
                        case enGeneralSettingsNode.SpeechOneDeviceConfig:
                            frmPref.SelectNodeAtNextShow(TreeNodeKeysEnum.SPONE_DEVICE_CONFIG);
                            break;
                    }

                    // Every dictation property becomes a visibility check item. Delivery also adds
                    // the WL_HASDELIVERYINFO column under the same caption. Only ENUM and BOOL
                    // properties not on the unsupported list may be picked for command lines.
                    var selectableDictPropsForCommandLine = new List<string>();
                    var visDictationProperties = new List<VisPropCheckItem>();
                    foreach (IDictationPropertyInformation prop in DictContWrapper.AllDictPropInfos)
                    {
                        visDictationProperties.Add(new VisPropCheckItem(prop.PropertyIdentifier, prop.DisplayName));
                        if (prop.PropertyIdentifier == "Delivery")
                        {
                            visDictationProperties.Add(new VisPropCheckItem("WL_HASDELIVERYINFO", prop.DisplayName));
                        }
                        if (!WorkflowManager.NotSupportedDictPropsForCommandLine.Contains(prop.PropertyIdentifier))
                        {
                            if (prop.Type == enBasicTypes.ENUM || prop.Type == enBasicTypes.BOOL)
                            {
                                selectableDictPropsForCommandLine.Add(prop.PropertyIdentifier);
                            }
                        }
                    }

                    // Add additional items:
                    visDictationProperties.Add(new VisPropCheckItem("WL_LOCKED", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_LOCKED")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_HASSPECINSTR", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_HASSPECINSTR")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_EXTENSION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_EXTENSION")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_FILENAME", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_FILENAME")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_FILEPATH", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_FILEPATH")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_DICTLENGTHSECONDS", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_DICTLENGTHSECONDS")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_MAIN_DOCUMENT_EXTENSION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_MAIN_DOCUMENT_EXTENSION")));
                    visDictationProperties.Add(new VisPropCheckItem("WL_RESTRICTION", GridHelper.getGridDBColumnCaption(WLStrings.ResourceManager, "WL_RESTRICTION")));

                    frmPref.VisDictationProperties = visDictationProperties.ToArray();
                    frmPref.SettingsObject = I.SettingsObject;
                    frmPref.SelectableDictPropsForCommandLine = selectableDictPropsForCommandLine.ToArray();

                    // Purge Now is enabled when the purge setting exists and is not locked, or
                    // when it is already switched on.
                    var purgeManuallyEnabledItem = I.SettingsObject.getItem(SettingIDs.WL_PurgeManuallyEnabled);
                    frmPref.PurgeNowEnabled =
                        (purgeManuallyEnabledItem != null && !purgeManuallyEnabledItem.Locked) ||
                            UserSettController.QuickAccess.WL_PurgeManuallyEnabled;

                    frmPref.DialupProfiles = DeliveryUIHelper.I.SystemDialupProfiles;
                    if (WorklistMainClass.CommandLineInfo.ViewProtected)
                    {
                        frmPref.FolderConfigLocked = true;
                    }

                    frmPref.FolderIcons = FolderTreeController.getFolderIcons();

                    var currentDeviceButtonReleasedBehavior = PlayRecController.I;

                    //Closing the previous keyboard processing, to avoid hotkeys executed during the preferences view modification.
                    HotkeyController.I.DeinitializeCommonSpMikeRelatedHotkeys();

                    // Deinitialize hotkeys to allow settings
                    HotkeyController.I.unregisterAllUserHotkeys();

                    // Remembered so that a Cancel which still changed the adaptation warning flag
                    // can save it. That save raises no event.
                    var oldDragonAdaptionWarning = I.getBoolItem(SettingIDs.SR_ShowDragonAAWarning).BoolValue;
                    frmPref.IsDpmConnected = DPMController.I.DPM.IsConnected;
                    frmPref.DpmConnectionStatus = DPMController.I;

                    if (RoleInfo.IsTranscriptionist && TypistTrayManager.I != null)
                    {
                        TypistTrayManager.I.CloseNotificationWindow();
                    }

                    // OK saves with events allowed and marks the settings as changed. Cancel
                    // normally keeps the dialog's edits out of the file.
                    if (frmPref.ShowDialog(FormManager.I.TopMostForm) == DialogResult.OK)
                    {
                        save(frmPref, /*fireChanged*/true);
                        m_bSettingsChangedInDialog = true;
                    }
                    else
                    {
                        var newDragonAdaptionWarning = ((BoolSettingItem)frmPref.SettingsObject.getItem(SettingIDs.SR_ShowDragonAAWarning)).BoolValue;
                        if (oldDragonAdaptionWarning != newDragonAdaptionWarning)
                        {
                            I.save(false);
                        }
                    }

                    // Also runs after Cancel if Apply was clicked earlier, since Apply sets the
                    // same flag.
                    if (m_bSettingsChangedInDialog)
                    {
                        // update the custom strings
                        UserCustomStringsController.I.Enabled = getBoolItem(SettingIDs.Dict_CustomStringPropValuesEnabled).BoolValue;

                        // Columns are re-placed only when the order or hidden list string changed.
                        // Visible positions start at 1 and count only visible columns: order
                        // "A,B,C" with "B" hidden puts A at 1 and C at 2. Watching is off
                        // meanwhile, so these moves are not stored back.
                        if (oldWLDictListColumnsOrder != QuickAccess.WL_DictationListColumnsOrder ||
                            oldWLDictListHiddenColumnIDs != QuickAccess.WL_HiddenDictationListColumnIDs)
                        {
                            var ctrl = MainGridController.ActiveController;
                            if (ctrl != null)
                            {
                                ctrl.watchColPosChanges(false);

                                var newVisibleOrder = new List<string>();
                                var hiddenOrder = new List<string>();

                                newVisibleOrder.AddRange(QuickAccess.WL_DictationListColumnsOrder.Split(','));
                                hiddenOrder.AddRange(QuickAccess.WL_HiddenDictationListColumnIDs.Split(','));

                                int colPos = 1;
                                foreach (string col in newVisibleOrder)
                                {
                                    ctrl.setColumnVisibility(col, !hiddenOrder.Contains(col));
                                    if (!hiddenOrder.Contains(col))
                                    {
                                        ctrl.setColumnVisiblePosition(col, colPos);
                                        colPos++;
                                    }
                                }

                                ctrl.watchColPosChanges(true);
                            }
                        }

                        // Update the mainform filter if a filter lock is enabled
#pragma warning disable IDE0220 // Add explicit cast
                        GridFilter filterToUse = null;
                        // With filters unlocked the default filter is applied to the file list,
                        // filter panel, menu and toolbar text. Without a default the list filter
                        // is cleared and the filtered view is disabled.
                        if (GetFilterLockType() == FilterLockType.Unlocked)
                        {
                            filterToUse = getDefaultFilter();
                            if (filterToUse != null)
                            {
                                var missingColumnIds = new System.Collections.Specialized.StringCollection();
                                var gridFilterString = GridFilterStringFactory.createGridFilterString(
                                                                                    filterToUse,
                                                                                    FileListController.Instance.FilterableGridColumns,
                                                                                    ref missingColumnIds);
                                FolderDSManager.I.setFileListFilter(filterToUse, gridFilterString);

                                FilterPanel filterPanel = FormManager.I.WLMain.FilterPanel;
                                if (filterPanel != null)
                                {
                                    filterPanel.SelectedFilter = filterToUse;
                                }

                                FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                                MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW, filterToUse.Name, true);
                            }
                            else
                            {
                                FolderDSManager.I.setFileListFilter(filterToUse, "");
                                FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_FILTERED_VIEW);
                                MainToolbarController.setStateToolAdditionalText(FunctionalityID.MNU_VIEW_FILTERED_VIEW, "", false);
                            }
                            FormManager.I.WLMain.UpdateFilterPanel();
                        }
#pragma warning restore IDE0220 // Add explicit cast

                        // getNotificationFilterIfEnabled returns null, so the tray notification
                        // filter is set to empty strings here.
                        if (TypistTrayManager.I != null)
                        {
                            // apply notification filter settings
                            filterToUse = getNotificationFilterIfEnabled();
                            if (filterToUse != null)
                            {
                                var missingColumnIds = new System.Collections.Specialized.StringCollection();
                                var notifactionFilterString = GridFilterStringFactory.createGridFilterString(
                                                                                        filterToUse,
                                                                                        FileListController.Instance.FilterableGridColumns,
                                                                                        ref missingColumnIds);

                                var notifactionDisplayedFilterString = GridFilterStringFactory.createGridFilterLocalizedDisplayedString(
                                                                                        filterToUse,
                                                                                        FileListController.Instance.FilterableGridColumns);

                                TypistTrayManager.I.setNotificationFilter(
                                                                            notifactionFilterString,
                                                                            notifactionDisplayedFilterString);
                            }
                            else
                            {
                                TypistTrayManager.I.setNotificationFilter("", "");
                            }
                        }

                        // apply active role specific settings
                        if (RoleInfo.IsAuthor)
                        {
                            // Adjust the author profile combo selection if necessary.
                            WorklistMainClass.I.NormalMainForm.UpdateAuthorProfileCombo();
                        }

                        // For transcriptionists in a virtual folder, the locked-by state is
                        // reapplied to the tray's dataset and the edit column refreshed. Otherwise
                        // all folder datasets recompute it.
                        if (RoleInfo.IsTranscriptionist)
                        {
                            // Observing the fact that visibility can be disable for dictation lists, we have to mark these lists to have to be updated at the next visibility
                            // the folder properties must to be applyed after apply of the filter

                            FolderNodeBase folder = FolderTreeController.getActiveNode();
                            if (folder != null && folder.FolderType == IDs.FolderType.VIRTUAL_FOLDER)
                            {
                                if (TypistTrayManager.I.TypistTrayDictationsDS is DSFILELIST listDS)
                                    listDS.DICTATION.reapplyLockedByStateValues();

                                FileListController.Instance.updateEditPropertiesColumn(); //must be called independent of(folder != null) case
                            }
                            else
                            {
                                FolderDSManager.I.reapplyLockedByStateValues();
                            }
                        }
                        else
                        { // recalc the locked state in all dataset regardless.
                            FolderDSManager.I.reapplyLockedByStateValues();
                        }

                        // The edit-properties column is rebuilt only when its flag changed in the
                        // dialog.
                        if (oldWLDictListColumnEditPropertiesEnabled != QuickAccess.WL_DictationListColumnEditPropertiesEnabled)
                        {
                            FileListController.Instance.updateEditPropertiesColumn();
                        }

                        // Update the audio settings observer
                        PlayRecController.I.AudioSettings_CustomRecordingFormat = QuickAccess.NewDict_WAVAudioFormatBinary.WaveFormatEX;

                        // Update the Adaptation Manager
                        WorklistMainClass.InitAdaptationManager();

                        // Restore the original Default Rendering Tier value
                        System.Windows.Media.RenderOptions.ProcessRenderMode = QuickAccess.WL_UseSoftwareRendererForWPF ? RenderMode.SoftwareOnly : RenderMode.Default;

                        // Reset SpeechKit output folder path.
                        RefreshSpeechKitOutputFolderItem();

                        // priority list update
                        InitializePriorityList();

                        // Subscribers learn whether folder or manual device path settings changed,
                        // so they can skip unrelated rebuilds.
                        OnUserSettingsChanged(new UserSettingsChangedEventArgs
                        {
                            FolderSettingsChanged = frmPref.FolderSettingsChanged,
                            DpmManualPathSettingsChanged = frmPref.DpmManualPathSettingsChanged,
                        });
                    }
                    // Reset event handlers and rewrite current hotkeys and global hotkeys.
                    HotkeyController.I.registerAllUserHotkeys();
                    HotkeyController.I.InitializeCommonSpMikeRelatedHotkeys();
                }

                WorklistMainClass.I.MainForm.Focus(); //restore focus after preferences dialog.
            }
            finally
            {
                // Handlers are detached before m_actFrmPreferences is cleared, so the connect and
                // disconnect handlers cannot run against a null form.
                if (frmPref != null)
                {
                    // unregister event handler
                    unregisterSettingsDialogEvents(frmPref);
                    frmPref = null;
                }

                m_actFrmPreferences = null;

                WorklistMainClass.forceGC();
                WorklistMainClass.I.MainForm.Cursor = Cursors.Default;
            }
        }

        private TreeNodeKeysEnum DecideSRProfileNodeBySelectedSREngine()
        {
            // Authors get the node for the recognizer fixed at startup. Others get it from the
            // current master flags, with forced SpeechKit checked before Dragon.
            Trace.LogEnter();

            if (RoleInfo.IsAuthor)
            {
                switch (RecognizerTypeAtStartup)
                {
                    case SrEnums.RecognizerType.SpeechMagic:
                        return TreeNodeKeysEnum.SR_SPEECHMAGIC_PROFILES;

                    case SrEnums.RecognizerType.SpeechKit:
                        return TreeNodeKeysEnum.SR_SPEECHKIT_PROFILE_SETTINGS;

                    case SrEnums.RecognizerType.Dragon:
                        return TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM;

                    default:
                        return TreeNodeKeysEnum.SR_TOP;
                }
            }

            var speechKitIsForced = m_Instance.getBoolItem(SettingIDs.SR_Master_AllowSpeechKit).BoolValue;

            var dragonIsAllowed = m_Instance.getBoolItem(SettingIDs.SR_Master_AllowDragon).BoolValue;

            if (speechKitIsForced)
            {
                return TreeNodeKeysEnum.SR_SPEECHKIT_PROFILE_SETTINGS;
            }
            else if (dragonIsAllowed)
            {
                return TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM;
            }
            else
            {
                return TreeNodeKeysEnum.SR_TOP;
            }
        }

        private void RefreshSpeechKitOutputFolderItem()
        {
            // The SpeechKit output folder item follows the path setting. Paths are compared
            // case-insensitively without trailing slashes, so "C:\Out\" equals "c:\out" and
            // nothing changes.
            Trace.LogEnter();

            var newValue = getStringItem(SettingIDs.SR_SpeechKit_BackgroundSROutputFolderPath).Value;

            var existingItem = getSpeechKitOutputFolderItem();

            if (existingItem != null && !StringHelper.compare(
                existingItem.Path.TrimEnd('\\', '/'),
                newValue.TrimEnd('\\', '/'), true))
            {
                existingItem.Path = newValue;
                // A different path updates the folder item, saves without the general event, and
                // then raises a folder change event.
                setFolderItem(existingItem, true, true);
            }
        }

        /// <summary>
        /// DPM must be synchronized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _frmPref_SynchronizeDpm(object sender, StringEventArg e)
        {
            // Requires exactly one connected device of the application's own kind and no author
            // PIN list. The user must also confirm before keyword 1 on the device is set to the
            // profile name passed in e.Str.
            Trace.LogEnter();

            if (!DPMController.I.isOnlyOneDPMConnected(WLStrings.ERROR_DPM_IS_NOT_CONNECTED,
                                                        WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
            {
                return;
            }

            if (DPMController.I.IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED,
                                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }

            if (DPMController.I.IsAuthorPinListUsed)
            {
                FormManager.MsgBox(WLStrings.TEXT_CANNOT_SYNC_PROFILE_AUTHOR_PIN_LIST_USED,
                                   WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                return;
            }

            try
            {
                using (var dlg = new FrmAdvancedMessageBox())
                {
                    dlg.Title = CommonStrings.WARNING;
                    dlg.Message = WLStrings.WARNING_ARE_YOU_WANT_TO_SYNC_DPM;
                    dlg.Icon = SystemIcons.Warning;

                    var iSynchronizeIndex = 0;
                    // These indices double as the values ShowDialog returns, so only the
                    // synchronize button (0) leads on. Cancel or the other button returns early.
                    var iDontSynchronizeIndex = 1;

                    dlg.SetButtonOptions(0, WLStrings.TEXT_SYNCHRONIZE, WLStrings.TEXT_DPM_WILL_SYNC_SP_RECO_PROFILE, iSynchronizeIndex);
                    dlg.SetButtonOptions(1, WLStrings.TEXT_DO_NOT_SYNCHRONIZE, WLStrings.TEXT_KEEPS_CUR_SETTINGS, iDontSynchronizeIndex);

                    dlg.IsCancelable = true;
                    dlg.NeedAdminPrivileges = false;
                    dlg.SelectButton(0);

                    if (dlg.ShowDialog() != iSynchronizeIndex)
                    {
                        return;
                    }
                }

                // Checked again after the prompt, since the device state can change while the
                // dialog is open.
                if (!DPMController.I.isOnlyOneDPMConnected(WLStrings.ERROR_DPM_IS_NOT_CONNECTED,
                                                            WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES))
                {
                    return;
                }

                var profileName = e.Str;

                DPMController.I.DPM.DeviceSettings.ModifyKeyword1(profileName,
                                                                   true,
                                                                   true);

                MessageBox.Show(WLStrings.TEXT_THE_PROFILE_HAS_BEEN_SYNCHRONIZED,
                                WLStrings.TITLE_DPM_SYNCHRONIZATION,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(WLStrings.ERROR_DURING_DPM_SYNCHRO,
                                FormManager.I.TopMostForm.Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        private void OnCreateSourceForDpm(object sender, EventArgs e)
        {
            Trace.LogEnter();

            // For third-party devices a warning is shown and the form is told through the event
            // argument. e must be an EventArg<bool> at run time or the cast throws.
            if (DPMController.I.IsThirdPartyDeviceConnected)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED,
                                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                ((EventArg<bool>)e).Value = true;
            }
        }

        private void registerSettingsDialogEvents(FrmPreferences frmPref)
        {
            // Each subscription here has a matching removal in unregisterSettingsDialogEvents. The
            // ones on PlayRecController and the device object outlive the form, so the removals
            // matter.
            Trace.LogEnter();

            #region component - FilePanelSR
            frmPref.SynchronizeDpm += _frmPref_SynchronizeDpm;
            #endregion

            #region component - FilePanelDelivery
            // register custom edit event handlers
            frmPref.CreateSourceForDpm += OnCreateSourceForDpm;

            //The delivery profile could need the server address, password and username
            //That is why we we pass a delegate and execute on the worklist level.
            frmPref.EditDeliveryProfile += DeliveryUIHelper.I.genericEditDeliveryProfile;
            // Setting the custom email contents and resending.
            frmPref.EditEmailContents += DeliveryUIHelper.I.genericEditEmailContents;
            #endregion

            #region component - FilePanelDictationProperties
            // Setting the author user defaults for dictation properties.
            frmPref.EditUserDefaultDictationProperties += UserDefaultPropertiesHelper.I.OnEditUserDefaultDictationProperties;

            #endregion

            #region component - PlayRecordPanel
            // Setting user labels
            frmPref.EditPlayRecUserLabels += PlayRecUserLabelsHelper.I.OnSelectDictationProperties;
            #endregion

            #region component - FilePanel
            // purge manually now button clicked
            frmPref.PurgeNowButtonClicked += PurgeHelper.startPurge;
            #endregion

            #region component - FilePanelSubfolder
            // Edit: Rename by dict props
            frmPref.EditRenameByDictationProperties += RenameByDictPropsHelper.I.OnEditRenameByDictationProperties;
            // Edit: Create sub-folders by dictation properties
            frmPref.EditCreateFinishedSubfolderPropertiesIDs += CreateFinishedSubfoldersByDictPropsConfigHelper.I.OnSelectDictationProperties;
            #endregion

            #region component - AutoReusedDictationPropertiesPanel
            // Edit: Auto reused dict props
            frmPref.EditAutoReusedDictationPropertiesIDs += AutoReusedDictPropsConfigHelper.I.OnSelectDictationProperties;
            #endregion

            // Device buttons pressed while the dialog is open are routed to the hotkey
            // controller's preferences handler instead of the normal hotkeys.
            PlayRecController.I.HotkeyableDeviceButtonReleased += HotkeyController.I.SpeechMikeFunctionButtonPressedInPreferences;

            // Dictation properties panel
            frmPref.EditBarcodeTargetPropertiesIDs += ScanBarcodeToDictPropsHelper.I.OnSelectDictationProperties;

            frmPref.EditDictationPropertiesVisibilityAndOrder += ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
            frmPref.EditDictationListColumnsVisibilityAndOrder += ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationListColumnsVisibilityAndOrder;

            frmPref.ApplyClicked += onPrefFormApplyClicked;
            frmPref.CheckSpeechExecUpdateNowButtonClicked += onPrefCheckSpeechExecUpdateNowButtonClicked;
            frmPref.SpeechMikeRelatedConfiguration += onPrefSpeechMikeRelatedConfiguration;
            frmPref.SoundsAndAudioDevicesPropertiesLinkLabelClicked += onPrefSoundsAndAudioDevicesPropertiesLinkLabelClicked;


            #region DPM related UI events

            frmPref.DPMDeviceReset += onPrefDPMDeviceReset;

            #endregion


            #region Dragon related UI event

            frmPref.DragonTrainProfileClick += DragonTrainProfileClick;
            frmPref.AfterDragonWrapperReset += FrmPref_AfterDragonWrapperReset;
            #endregion

            frmPref.SpeechAirRelatedConfiguration += onPrefSpeechAirRelatedConfiguration;
            frmPref.GetLanguageSettingsForPSAM += onPrefGetLanguageSettingsForPSAM;
            frmPref.SpeechOneRelatedConfiguration += onPrefSpeechOneRelatedConfiguration;
            frmPref.SpeechKitTestServerConnection += OnSpeechKitTestServerConnection;
            frmPref.CheckDPMUpdateNowButtonClicked += onPrefCheckDPMUpdateNowButtonClicked;
            frmPref.ConfigureDPMPinCodeButtonClicked += onPrefConfigureDPMPinCodeButtonClicked;
            frmPref.ConfigureDPMPukCodeButtonClicked += onPrefConfigureDPMPukCodeButtonClicked;
            frmPref.DPMRelatedConfiguration += onPrefDPMRelatedConfiguration;
            frmPref.MasterPasswordChanged += onPrefMasterPasswordChanged;
            frmPref.GetTreeNodeImage += OnPrefGetTreeNodeImage;

            #region Speech Magic-related events

            frmPref.RequestSpeechMagicFuntionality += SpeechMagicFunctionalityController.I.ExecuteFunctionality;

            #endregion

            frmPref.CheckExtensionsRequested += frmPref_CheckExtensionsRequested;
            frmPref.ExtensionEnabled += frmPref_ExtensionEnabled;
            frmPref.CheckMasterDataAssignmentsLoaded += frmPref_CheckMasterDataAssignmentsLoaded;

            // These handlers write to m_actFrmPreferences, so they must be detached before that
            // field is cleared.
            DPMController.I.DPM.DeviceConnected += OnDPMConnected;
            DPMController.I.DPM.DeviceDisconnected += OnDPMDisconnected;
        }

        void FrmPref_AfterDragonWrapperReset(System.Object sender, System.EventArgs e)
        {
            Trace.LogEnter();

            // After the recognizer wrapper is reset, the offline recognizer model attaches its
            // events again.
            OfflineSingletonManager.OfflineRecognizerModel.InitializeEvents();
        }

        private void unregisterSettingsDialogEvents(FrmPreferences frmPref)
        {
            // Each removal has its own try, so one failure does not stop the remaining handlers
            // from being detached.
            Trace.LogEnter();

            #region component - FilePanelSR

            try { frmPref.SynchronizeDpm -= _frmPref_SynchronizeDpm; }
            catch { }

            #endregion

            #region component - FilePanelDelivery

            try { frmPref.CreateSourceForDpm -= OnCreateSourceForDpm; }
            catch { }

            try { frmPref.EditDeliveryProfile -= DeliveryUIHelper.I.genericEditDeliveryProfile; }
            catch { }

            try { frmPref.EditEmailContents -= DeliveryUIHelper.I.genericEditEmailContents; }
            catch { }

            #endregion

            #region component - FilePanelDictationProperties

            try { frmPref.EditUserDefaultDictationProperties -= UserDefaultPropertiesHelper.I.OnEditUserDefaultDictationProperties; }
            catch { }

            #endregion

            #region component - FilePanelSubfolder

            #region Edit: Rename by dict props

            try { frmPref.EditRenameByDictationProperties -= RenameByDictPropsHelper.I.OnEditRenameByDictationProperties; }
            catch { }

            #endregion

            #region PlayRecordPanel

            // Setting user labels
            try { frmPref.EditPlayRecUserLabels -= PlayRecUserLabelsHelper.I.OnSelectDictationProperties; }
            catch { }

            #endregion

            #region FilePanel

            // purge manually now button clicked
            try { frmPref.PurgeNowButtonClicked -= PurgeHelper.startPurge; }
            catch { }

            #endregion

            #region Edit: Create sub-folders by dictation properties

            try { frmPref.EditCreateFinishedSubfolderPropertiesIDs -= CreateFinishedSubfoldersByDictPropsConfigHelper.I.OnSelectDictationProperties; }
            catch { }
            #endregion

            #endregion

            #region AutoReusedDictationPropertiesPanel

            #region Edit: Auto reused dict props

            try { frmPref.EditAutoReusedDictationPropertiesIDs -= AutoReusedDictPropsConfigHelper.I.OnSelectDictationProperties; }
            catch { }

            #endregion

            #endregion

            try { PlayRecController.I.HotkeyableDeviceButtonReleased -= HotkeyController.I.SpeechMikeFunctionButtonPressedInPreferences; }
            catch { }

            try { frmPref.EditBarcodeTargetPropertiesIDs -= ScanBarcodeToDictPropsHelper.I.OnSelectDictationProperties; }
            catch { }

            try { frmPref.EditDictationPropertiesVisibilityAndOrder -= ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder; }
            catch { }

            try { frmPref.EditDictationListColumnsVisibilityAndOrder -= ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationListColumnsVisibilityAndOrder; }
            catch { }

            try { frmPref.ApplyClicked -= onPrefFormApplyClicked; }
            catch { }

            try { frmPref.CheckSpeechExecUpdateNowButtonClicked -= onPrefCheckSpeechExecUpdateNowButtonClicked; }
            catch { }

            try { frmPref.SpeechMikeRelatedConfiguration -= onPrefSpeechMikeRelatedConfiguration; }
            catch { }

            try { frmPref.SoundsAndAudioDevicesPropertiesLinkLabelClicked -= onPrefSoundsAndAudioDevicesPropertiesLinkLabelClicked; }
            catch { }


            #region DPM related UI events

            try { frmPref.DPMDeviceReset -= onPrefDPMDeviceReset; }
            catch { }

            #endregion


            #region Dragon related UI event

            try { frmPref.DragonTrainProfileClick -= DragonTrainProfileClick; }
            catch { }

            try { frmPref.AfterDragonWrapperReset -= FrmPref_AfterDragonWrapperReset; }
            catch { }

            #endregion

            try { frmPref.SpeechAirRelatedConfiguration -= onPrefSpeechAirRelatedConfiguration; }
            catch { }
            try { frmPref.GetLanguageSettingsForPSAM -= onPrefGetLanguageSettingsForPSAM; }
            catch { }
            try { frmPref.CheckDPMUpdateNowButtonClicked -= onPrefCheckDPMUpdateNowButtonClicked; }
            catch { }
            try { frmPref.ConfigureDPMPinCodeButtonClicked -= onPrefConfigureDPMPinCodeButtonClicked; }
            catch { }
            try { frmPref.ConfigureDPMPukCodeButtonClicked -= onPrefConfigureDPMPukCodeButtonClicked; }
            catch { }
            try { frmPref.DPMRelatedConfiguration -= onPrefDPMRelatedConfiguration; }
            catch { }
            try { frmPref.MasterPasswordChanged -= onPrefMasterPasswordChanged; }
            catch { }
            try { frmPref.GetTreeNodeImage -= OnPrefGetTreeNodeImage; }
            catch { }

            #region Speech Magic-related events

            try { frmPref.RequestSpeechMagicFuntionality -= SpeechMagicFunctionalityController.I.ExecuteFunctionality; }
            catch { }

            #endregion

            try { frmPref.CheckExtensionsRequested -= frmPref_CheckExtensionsRequested; }
            catch { }
            try { frmPref.ExtensionEnabled -= frmPref_ExtensionEnabled; }
            catch { }
            try { frmPref.CheckMasterDataAssignmentsLoaded -= frmPref_CheckMasterDataAssignmentsLoaded; }
            catch { }

            try { DPMController.I.DPM.DeviceConnected -= OnDPMConnected; }
            catch { }

            try { DPMController.I.DPM.DeviceDisconnected -= OnDPMDisconnected; }
            catch { }
        }

        int frmPref_CheckExtensionsRequested(CheckExtensionsEventArgs e)
        {
            Trace.LogEnter();
            // A new helper is made per request and holds no state between calls.
            var helper = new CheckExtensionsHelper();
            return helper.CheckExtensions(e);
        }

        string frmPref_ExtensionEnabled(string extensionPath)
        {
            Trace.LogEnter();
            var helper = new CheckExtensionsHelper();
            return helper.RetrieveDisplayedPropertyIDs(extensionPath);
        }

        bool frmPref_CheckMasterDataAssignmentsLoaded()
        {
            Trace.LogEnter();
            // Reports the master data assignments as loaded on every call.
            return true;
        }

        public void OnDPMConnected(long id)
        {
            Trace.LogEnter();
            m_actFrmPreferences.IsDpmConnected = true;
        }

        public void OnDPMDisconnected(long id)
        {
            Trace.LogEnter();
            m_actFrmPreferences.IsDpmConnected = false;
        }

        /// <summary>
        /// Saves the settings by writing file to disk.
        /// </summary>
        internal void save()
        {
            // Saves with events allowed and no form, so the author-name check in the main overload
            // is skipped.
            Trace.LogEnter();
            save(null /*custom events handlers*/, true);
        }

        internal void save(bool fireUserSettingsChanged)
        {
            Trace.LogEnter(fireUserSettingsChanged);
            save(null /*custom events handlers*/, fireUserSettingsChanged);
        }

        internal void save(FrmPreferences frmPref)
        {
            Trace.LogEnter();
            save(frmPref, true);
        }

        internal void save(FrmPreferences frmPref, bool fireUserSettingsChanged)
        {
            // Order of steps: set the event gate, update the autorun registry entry, handle an
            // author name change (only with a form), mark roles created, write the local file,
            // then sync to the central location. The gate is reopened even if a step throws.
            Trace.LogEnter(fireUserSettingsChanged);
            try
            {
                _fireUserSettingsChanged = fireUserSettingsChanged;

                updateAutoStartSettingsInRegistry();

                if (m_sSettingsFileSpec != "")
                {
                    // - user name possibly changed => update related settings
                    if (frmPref is not null && m_sUserNameBefore != null && !StringHelper.compare(m_sUserNameBefore, QuickAccess.Rules_ActiveAuthorProfileName, true))
                    {
                        UpdateUserNameRelatedSettings();
                        //Reapplies lock state of dict/queues (current queue only if supplied to accelerate performance instead of once per dictation)
                        FolderDSManager.I.reapplyLockedByStateValues();
                        m_sUserNameBefore = QuickAccess.Rules_ActiveAuthorProfileName.ToLower();
                    }

                    m_sett.setItem(SettingIDs.User_RolesCreated, "true", m_sett.RoleID); // now needed for settings instance

                    // The local file is written before the central sync, which reads it from disk.
                    m_sett.saveToFile(m_sSettingsFileSpec); // write out the file before anybody else sees it ...
                }

                synchronizeToRemoteUserConfigFile();
            }
            finally
            {
                _fireUserSettingsChanged = true;
            }
        }

        /// <summary>
        /// Gets the folder item with the given identifier from the settings.
        /// </summary>
        /// <param name="sID">Identifier of folder item to get.</param>
        /// <returns>The folder item with given identifier.</returns>
        internal FolderItem getFolderItem(string sID)
        {
            Trace.LogEnter(sID);
            return m_sett.getFolderItem(sID);
        }

        /// <summary>
        /// Gets the first folder item belonging to given folder type.
        /// </summary>
        /// <param name="folderType">Type of folders to get folder item for..</param>
        /// <returns>The first a folder item of the given folder type.</returns>
        internal FolderItem getFolderItem(IDs.FolderType folderType)
        {
            Trace.LogEnter();
            return m_sett.getFolderItem(folderType);
        }

        internal HotkeyItem[] getAllHotkeyItems()
        {
            Trace.LogEnter();
            return m_sett.getAllHotkeyItems();
        }

        internal DragonCommandBindingDataTable getDragonCommandBindings()
        {
            Trace.LogEnter();

            DragonCommandBindingDataTable value = null;

            try
            {
                // Bindings are stored as Base64 in one setting. A value that cannot be
                // deserialized yields an empty table.
                value = Base64Helper.FromBase64(m_sett.getItem(SettingIDs.WL_DragonCommandBindings).Value) as DragonCommandBindingDataTable;
            }
            catch
            {
                value = new DragonCommandBindingDataTable();
            }

            return value;
        }

        internal HotkeyItem getHotkeyItem(HotkeyableFunctionID hotkeyID)
        {
            Trace.LogEnter();
            return m_sett.getHotkeyItem(hotkeyID);
        }

        /// <summary>
        /// Gets all folder items from the settings.
        /// </summary>
        internal FolderItem[] getFolderItems()
        {
            Trace.LogEnter();
            return m_sett.getFolderItems();
        }

        /// <summary>
        /// Gets all folder items of the given folder type from the settings.
        /// </summary>
        internal FolderItem[] getFolderItems(IDs.FolderType folderType)
        {
            Trace.LogEnter();
            return m_sett.getFolderItems(folderType);
        }

        /// <summary>
        /// Gets the setting item for the given repository id.
        /// </summary>
        /// <param name="settID">The identifier of the settings to get.</param>
        /// <returns>Returns the setting object of the given id.</returns>
        private SettingItemBase getItemBase(IDs.SettingID settID)
        {
            // The typed getters below cast with as, so asking for the wrong item type gives null
            // rather than an exception.
            Trace.LogEnter(settID?.ID ?? "settID == NULL");
            return m_sett.getItem(settID);
        }

        /// <summary>
        /// Gets an bool setting for the given id. Type must be correct.
        /// </summary>
        internal BoolSettingItem getBoolItem(IDs.SettingID settID)
        {
            return getItemBase(settID) as BoolSettingItem;
        }

        /// <summary>
        /// Gets an integer setting for the given id. Type must be correct.
        /// </summary>
        internal IntSettingItem getIntItem(IDs.SettingID settID)
        {
            return getItemBase(settID) as IntSettingItem;
        }

        /// <summary>
        /// Gets an doublle setting for the given id. Type must be correct.
        /// </summary>
        internal FloatSettingItem getFloatItem(IDs.SettingID settID)
        {
            return getItemBase(settID) as FloatSettingItem;
        }

        /// <summary>
        /// Gets an string setting for the given id. Type must be correct.
        /// </summary>
        internal StringSettingItem getStringItem(IDs.SettingID settID)
        {
            return getItemBase(settID) as StringSettingItem;
        }

        /// <summary>
        /// Gets an audio setting for the given id. Type must be correct.
        /// </summary>
        internal AudioSettingItem getAudioItem(IDs.SettingID settID)
        {
            return getItemBase(settID) as AudioSettingItem;
        }

        internal FolderItem getSpeechKitOutputFolderItem()
        {
            // SingleOrDefault returns null when no generic folder has this ID and throws when more
            // than one does.
            return getFolderItems().SingleOrDefault(fi =>
                fi.Type == IDs.FolderType.GENERIC_FOLDER &&
                fi.ID == "speechkitoutputfolderid");
        }

        /// <summary>
        /// Changes an existing folder item or creates a new one, and save the settings.
        /// </summary>
        internal void setFolderItem(FolderItem folderItem)
        {
            Trace.LogEnter();
            setFolderItem(folderItem, true, true);
        }

        /// <summary>
        /// Changes an existing folder item or creates a new one, and save the settings.
        /// </summary>
        internal void setFolderItem(FolderItem folderItem, bool fireUserSettingsChanged, bool saveChanges)
        {
            // The save passes false so it raises nothing itself. The event afterwards always
            // carries FolderSettingsChanged.
            Trace.LogEnter(fireUserSettingsChanged);
            m_sett.setFolderItem(folderItem);
            Trace.Log("UserSettController.save");
            if (saveChanges) { save(false); }
            if (fireUserSettingsChanged)
                OnUserSettingsChanged(new UserSettingsChangedEventArgs() { FolderSettingsChanged = true });
        }

        /// <summary>
        /// Sets all folder items to the settings and saves the settings.
        /// Existing folder items are overwritten.
        /// </summary>
        internal void setAllFolderItems(FolderItem[] folderItem, bool bDeleteExisting, string sDeleteSpecific)
        {
            Trace.LogEnter(bDeleteExisting, sDeleteSpecific);
            // Saves without the general event, then raises a folder change event once for the
            // whole set.
            m_sett.setAllFolderItems(folderItem, bDeleteExisting, sDeleteSpecific);
            save(null /*custom events handlers*/, false);
            OnUserSettingsChanged(new UserSettingsChangedEventArgs() { FolderSettingsChanged = true });
        }

        /// <summary>
        /// Sets a new SettingItemBase entry (by overwriting an existing item with the same repository id), and saves the settings if saveChange is true.
        /// </summary>

        internal void setItem(SettingItemBase settItem, bool fireEvent, bool saveChange)
        {
            // Skips storing, saving and the event when the value stored under the same ID already
            // equals the new one. Otherwise it stores the item, saves if asked, and then raises
            // the event if asked.
            Trace.LogEnter(fireEvent, saveChange);

            if (m_sett.getItem(settItem.ID).Value != settItem.Value)
            {
                m_sett.setItem(settItem);

                if (saveChange)
                {
                    save();
                }

                if (fireEvent)
                {
                    OnUserSettingsChanged(new UserSettingsChangedEventArgs());
                }
            }
        }

        /// <summary>
        /// Sets a new SettingItemBase entry (by overwriting an existing item with the same repository id), and saves the settings.
        /// </summary>
        internal void setItem(SettingItemBase settItem)
        {
            Trace.LogEnter();
            setItem(settItem, true, true);
        }

        /// <summary>
        /// Sets a new value for an existing SettingItemBase instance (by overwriting an existing item with the same repository id), and saves the settings.
        /// </summary>
        internal void setBoolItemValue(IDs.SettingID settID, bool bNewValue, bool fireEvent)
        {
            Trace.LogEnter(bNewValue, fireEvent);
            // Saves by default; the four-argument overload lets callers skip the save.
            setBoolItemValue(settID, bNewValue, fireEvent, /*save*/true);
        }

        /// <summary>
        /// Sets a new value for an existing SettingItemBase instance (by overwriting an existing item with the same repository id), and saves the settings if saveChange is true.
        /// </summary>
        internal void setBoolItemValue(IDs.SettingID settID, bool bNewValue, bool fireEvent, bool saveChange)
        {
            Trace.LogEnter(bNewValue, fireEvent);

            var item = getBoolItem(settID);
            // A missing item or an unchanged value leaves everything as it is.
            if (item != null && item.BoolValue != bNewValue)
            {
                item.BoolValue = bNewValue;
                setItem(item, fireEvent, saveChange);
            }
        }

        internal void setBoolItemValueIfNotLockedWOSaving(IDs.SettingID settID, bool bNewValue)
        {
            Trace.LogEnter(bNewValue);

            var item = getBoolItem(settID);
            // Locked items keep their value. Changes made here are neither saved nor announced, so
            // a later save call persists them.
            if (item != null && !item.Locked)
            {
                item.BoolValue = bNewValue;
                setItem(item, false /*fireUserSettingsChanged*/, false /*saveChange*/);
            }
        }

        internal void setStringItemValue(IDs.SettingID settID, string sNewValue, bool fireEvent, bool saveChange = true)
        {
            Trace.LogEnter(fireEvent);
            StringSettingItem item = getStringItem(settID);
            // saveChange defaults to true, so callers that do not pass it write the file.
            if (item != null && item.Value != sNewValue)
            {
                item.Value = sNewValue;
                setItem(item, fireEvent, saveChange);
            }
        }

        internal void setStringItemValueIfNotLockedWOSaving (IDs.SettingID settID, string sNewValue)
        {
            Trace.LogEnter();
            StringSettingItem item = getStringItem(settID);
            if (item != null && !item.Locked)
            {
                item.Value = sNewValue;
                setItem(item, false, false);
            }
        }

        internal void setIntItemValue(IDs.SettingID settID, int iNewValue, bool fireEvent)
        {
            Trace.LogEnter(iNewValue, fireEvent);

            var item = getIntItem(settID); //item is a referance(handle) to stored item.
            // Always saves when the value changes; only the event is optional.
            if (item != null && item.IntValue != iNewValue)
            {
                item.IntValue = iNewValue;
                setItem(item, fireEvent, true);
            }
        }

        internal void setIntItemValueIfNotLockedWOSaving(IDs.SettingID settID, int iNewValue)
        {
            Trace.LogEnter(iNewValue);

            var item = getIntItem(settID);
            if (item != null && !item.Locked)
            {
                item.IntValue = iNewValue;
                setItem(item, false /*fireUserSettingsChanged*/, false /*saveChange*/);
            }
        }

        internal void setFloatItemValueIfNotLockedWOSaving(IDs.SettingID settID, double newValue)
        {
            Trace.LogEnter(newValue);

            var item = getFloatItem(settID);
            if (item != null && !item.Locked)
            {
                item.FloatValue = newValue;
                setItem(item, false /*fireUserSettingsChanged*/, false /*saveChange*/);
            }
        }

        internal void increaseFileCounter()
        {
            Trace.LogEnter();
            // The counter has no upper limit here. The change is saved without an event.
            IntSettingItem val = getIntItem(SettingIDs.NewDict_FileCounterValue);
            if (val != null) val.IntValue++;
            setItem(val, false /*fireUserSettingsChanged*/, true /*saveChange*/);
        }

        internal void decreaseFileCounter()
        {
            Trace.LogEnter();
            IntSettingItem val = getIntItem(SettingIDs.NewDict_FileCounterValue);
            // The counter does not go below zero: 3 becomes 2, and 0 stays 0.
            if (val != null)
            {
                int v = val.IntValue;
                if (v > 0)
                    val.IntValue = v - 1;
            }
            setItem(val, false /*fireUserSettingsChanged*/, true /*saveChange*/);
        }

        internal void initUserCustomStrings()
        {
            Trace.LogEnter();

            // Runs only until the strings controller reports initialized, so a later initialize
            // leaves loaded strings alone.
            if (UserCustomStringsController.I.Initialized)
            {
                return;
            }

            //virtually not valid (read) states, because this gets called once time at app init.
            var buffStrItem = getStringItem(SettingIDs.Dict_CustomStringPropValues);

            // Enabled is set before the empty check, so it follows the setting even when no
            // strings are stored.
            UserCustomStringsController.I.Enabled = getBoolItem(SettingIDs.Dict_CustomStringPropValuesEnabled).BoolValue;
            if (buffStrItem == null || buffStrItem.Value == "")
            {
                return;
            }

            try
            {
                // A value that fails to deserialize is logged and shown to the user, and startup
                // goes on with no strings.
                UserCustomStringsController.I.FromBase64(buffStrItem.Value);
            }
            catch (Exception ex)
            {
                Trace.LogError(
                    "Unable to deserialize saved not simple strings of user from settings.\n" + ex.ToString());
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal void updateAutoStartSettingsInRegistry()
        {
            Trace.LogEnter();
            // Lower-cased so the exe name and flag searches below are case-insensitive. Arguments
            // kept from the registry therefore come out in lower case.
            string currRegAutoRunCommandLine = CommonRegistrySettings.CommonInstance.AutoRunCommandLine.ToLower();

            var message = "Auto-start command line in Registry: " + currRegAutoRunCommandLine;
            Trace.Log(message);

            var bExists = getBoolItem(SettingIDs.WL_StartupUseAutoStartup);
            if (bExists != null && bExists.BoolValue) // setting in USR file.
            {
                var currAssembledAutoRunCommandLine = new StringBuilder();

                // start from the 2-nd parameter
                currRegAutoRunCommandLine = currRegAutoRunCommandLine.Replace("\"", "");
                if (currRegAutoRunCommandLine != "" && currRegAutoRunCommandLine.IndexOf(CommonRegistrySettings.CommonInstance.AppExeName.ToLower()) != -1)
                {
                    // if the 1-st parameter is only surrounded with quotemarks
                    // then all the rest parameters start not with a space symbol => make them do that.
                    int iAllAppStartFlags = currRegAutoRunCommandLine.IndexOf(CommonRegistrySettings.CommonInstance.AppExeName.ToLower()) + CommonRegistrySettings.CommonInstance.AppExeName.Length;
                    try
                    {
                        string[] currStartupParams = currRegAutoRunCommandLine.Substring(iAllAppStartFlags).Trim().Split(' ');
                        foreach (string aParam in currStartupParams)
                        {
                            // A token is dropped when it is "/w" followed directly by a digit,
                            // which is an earlier delay value. Empty tokens are dropped too. In
                            // the example "/w10" is removed and " /a" is kept.
                            if (!aParam.StartsWith(AutorunDelaySecondsFlag.Trim()) || aParam.Length <= AutorunDelaySecondsFlag.Trim().Length || !char.IsNumber(aParam[AutorunDelaySecondsFlag.Trim().Length]))
                            {
                                if (aParam.Trim() == string.Empty)
                                {
                                    continue;
                                }
                                currAssembledAutoRunCommandLine.Append(" ");
                                currAssembledAutoRunCommandLine.Append(aParam);
                            }
                        }
                    }
                    catch
                    {
                        // just ignore the position where the autorun delay flag substring was found first
                        //   since it may also be a part of the file path.
                    }
                }

                var bExists2 = getBoolItem(SettingIDs.WL_StartupDelayAutoStartup);
                if (bExists2 != null && bExists2.BoolValue) // setting in USR file.
                {
                    var delayValue = getIntItem(SettingIDs.WL_StartupDelaySeconds);
                    var iDelayValue = (delayValue == null) ? 0 : delayValue.IntValue;
                    // A delay setting of zero, a negative one or a missing one falls back to 5
                    // seconds, giving "/w5".
                    iDelayValue = (iDelayValue <= 0) ? DefaultAutorunDelaySeconds : iDelayValue;

                    currAssembledAutoRunCommandLine.Append(" ");
                    currAssembledAutoRunCommandLine.Append(AutorunDelaySecondsFlag.Trim());
                    currAssembledAutoRunCommandLine.Append(iDelayValue.ToString());
                }

                // With no arguments left only the quoted full exe path is written. Otherwise the
                // path is followed by the rebuilt arguments, such as `"<exe path>" /a /w7`.
                if (currAssembledAutoRunCommandLine.ToString() == string.Empty)
                {
                    CommonRegistrySettings.CommonInstance.installAutoRunCommandLine("\"" + CommonRegistrySettings.CommonInstance.AppExeFullPath + "\"");
                }
                else
                {
                    CommonRegistrySettings.CommonInstance.installAutoRunCommandLine("\"" + CommonRegistrySettings.CommonInstance.AppExeFullPath + "\"" + currAssembledAutoRunCommandLine.ToString());
                }
            }
            else
            {
                // With autostart off, an existing entry is deleted when it names none of the
                // listed application executables. It is also deleted when it names one of them
                // together with this application's exe name, and kept when it names a listed one
                // but not this exe.
                bool bDeleteAutoRun = false;
                if (currRegAutoRunCommandLine != "")
                {
                    bDeleteAutoRun = true;
                    string[] ActApps = new string[] { "Transcribe", "Dictate", "ProDictate", "ProTranscribe", "EnterpriseDictate", "EnterpriseTranscribe" };
                    foreach (string aAppName in ActApps)
                    {
                        string sAppName = "." + aAppName.ToLower() + ".exe";
                        bDeleteAutoRun = (currRegAutoRunCommandLine.IndexOf(sAppName) == -1);
                        if (!bDeleteAutoRun)
                        {
                            break; // no need to more checks
                        }
                    }

                    if (!bDeleteAutoRun)
                    {
                        bDeleteAutoRun = !(currRegAutoRunCommandLine.IndexOf(CommonRegistrySettings.CommonInstance.AppExeName.ToLower()) == -1);
                    }
                }

                // change registry if SpeechExec is not default program, otherwise beware unpredictable behaviour,
                // e.g. it is unwanted that at Windows startup SpeechExec starts automatically (creating queue etc.),
                // although the user decided to use another application as the default dictation software.
                if (bDeleteAutoRun)
                    CommonRegistrySettings.CommonInstance.deleteAutoRunCommandLine();
            }
        }

        internal void addNewAuthorProfile(AuthorProfile prof)
        {
            // Replaces the first profile whose author name matches case-insensitively and appends
            // the new one at the end. The list is saved without an event, and authors also get
            // their profile combo refreshed.
            Trace.LogEnter();
            ProfileCollection colAuthor = I.getAllAuthorProfiles();
            if (colAuthor == null)
            {
                colAuthor = new ProfileCollection();
            }
            else
            {
                // remove all with the similar names and add the new
                int removeIndex = -1;
                for (int i = 0; i < colAuthor.Count; i++)
                {
                    if (StringHelper.compare((colAuthor[i] as AuthorProfile).AuthorName, prof.AuthorName, true))
                    {
                        removeIndex = i;
                        break;
                    }
                }

                if (removeIndex > -1)
                    colAuthor.RemoveAt(removeIndex);
            }
            colAuthor.Add(prof);

            // make a dict prop string
            string sNew = XMLProfileListHelper.toBase64(colAuthor);
            I.setStringItemValue(SettingIDs.Rules_AuthorProfiles, sNew, false);

            // Adjust the author profile combo.
            if (RoleInfo.IsAuthor)
            {
                WorklistMainClass.I.NormalMainForm.UpdateAuthorProfileCombo();
            }
        }

        internal void setActiveAuthorProfile(string authorName, bool refreshComboBox)
        {
            Trace.LogEnter(authorName, refreshComboBox);

            // Unknown names are ignored. A name differing only in case from the current one
            // neither saves nor updates the device.
            if (getAuthorProfile(authorName) != null)
            {
                StringSettingItem item = getStringItem(SettingIDs.Rules_ActiveAuthorProfileName);
                if (!StringHelper.compare(item.Value, authorName, true))
                {
                    item.Value = authorName;
                    setItem(item, false /*fireUserSettingsChanged*/, true /*saveChange*/);
                    UpdateUserNameRelatedSettings();
                }

                if (RoleInfo.IsAuthor && refreshComboBox)
                {
                    // Adjust the author profile combo selection if necessary.
                    WorklistMainClass.I.NormalMainForm.UpdateAuthorProfileCombo();
                }
            }
        }

        internal void setActiveAuthorProfile(string authorName)
        {
            Trace.LogEnter(authorName);
            setActiveAuthorProfile(authorName, false);
        }

        // ATTENTION: This method can return dubious results, and this is not an error! 
        //            Only the authentificated profiles are appointed, in other cases the first author profile is appointed often.
        //            It is by design TO NOT USE THIS METHOD IF AUTHENTIFICATION IS NOT MADE.
        internal AuthorProfile getActiveAuthorProfile()
        {
            Trace.LogEnter();
            StringSettingItem item = getStringItem(SettingIDs.Rules_ActiveAuthorProfileName);
            // Resolves the stored active name through getAuthorProfile, so an empty or unknown
            // name yields null.
            return getAuthorProfile(item.Value);
        }

        internal AuthorProfile getAuthorProfile(string sAuthorName)
        {
            Trace.LogEnter(sAuthorName);
            // Null or empty names return null without reading the profile list.
            if ((sAuthorName == null) || (sAuthorName == ""))
            {
                return null;
            }

            ProfileCollection col = getAllAuthorProfiles();
            if ((col != null) && col.Exists(sAuthorName))
            {
                return col[sAuthorName] as AuthorProfile;
            }

            return null;
        }

        internal string getFileNamePrefixFromActiveAuthorProfile()
        {
            Trace.LogEnter();
            // Falls back to the lower-cased Windows user name when there is no active profile.
            AuthorProfile prof = getActiveAuthorProfile();
            if (prof != null)
                return prof.FileNamePrefix;

            // Return windows logon user name as fallback.
            return SpeechExecEnvironment.I.UserName.ToLower();
        }

        internal int getFileCounterWidthFromActiveAuthorProfile()
        {
            Trace.LogEnter();
            AuthorProfile prof = getActiveAuthorProfile();
            if (prof != null)
                return prof.FileCounterWidth;

            // 3 is the counter width used when no active profile exists.
            return 3;
        }

        internal string getDefaultDictPropsFromActiveAuthorProfile()
        {
            Trace.LogEnter();
            AuthorProfile prof = getActiveAuthorProfile();
            if (prof != null)
                return prof.DefaultDictationProperties;
            return "";
        }

        internal string getPasswordFromActiveAuthorProfile()
        {
            Trace.LogEnter();
            AuthorProfile prof = getActiveAuthorProfile();
            if (prof != null)
                return prof.Password;
            return "";
        }

        internal string getDestinationFolderFromActiveAuthorProfile()
        {
            Trace.LogEnter();
            AuthorProfile prof = getActiveAuthorProfile();
            // A destination is returned only when the profile enables it. The path is trimmed and
            // its variables resolved; otherwise the result is an empty string.
            if (prof != null && prof.UseDestinationFolder)
            {
                return DirectoryHelper.resolvePath(prof.DestinationFolder.Trim());
            }
            return "";
        }

        // DEPRICATED
        internal string getDefaultDictPropsFromAuthorProfile(string sAuthorName)
        {
            Trace.LogEnter(sAuthorName);
            // Falls back to the active profile's defaults when the named profile does not exist.
            AuthorProfile prof = getAuthorProfile(sAuthorName);
            if (prof != null)
                return prof.DefaultDictationProperties;

            // if user has no profile, the default from active author profile is used.
            return getDefaultDictPropsFromActiveAuthorProfile();
        }

        // DEPRICATED
        internal string getPasswordFromAuthorProfile(string sAuthorName)
        {
            Trace.LogEnter(sAuthorName);
            // Falls back to the active profile's password when the named profile does not exist.
            AuthorProfile prof = getAuthorProfile(sAuthorName);
            if (prof != null)
                return prof.Password;

            // if user has no profile, the default from active author profile is used.
            return getPasswordFromActiveAuthorProfile();
        }

        internal string getDestinationFolderFromAuthorProfile(string sAuthorName)
        {
            Trace.LogEnter(sAuthorName);
            // A missing profile uses the active profile's folder for authors and an empty string
            // for other roles.
            AuthorProfile prof = getAuthorProfile(sAuthorName);
            if (prof == null)
                if (RoleInfo.IsAuthor)
                    return getDestinationFolderFromActiveAuthorProfile();
                else
                    return "";
            if (prof != null && prof.UseDestinationFolder)
            {
                return DirectoryHelper.resolvePath(prof.DestinationFolder.Trim());
            }

            // can replace it with getDestinationFolderFromActiveAuthorProfile,
            // if by default the destination folder must to be the same for all profiles.
            return "";
        }

        internal ProfileCollection getAllAuthorProfiles()
        {
            Trace.LogEnter();
            // Returns null, not an empty collection, when no profiles are stored.
            return getProfileColl(SettingIDs.Rules_AuthorProfiles);
        }

        internal ValdeZa.SpeechExec.Common.Filtering.GridFilter getNotificationFilterIfEnabled()
        {
            Trace.LogEnter();
            //Always disabled, PSAM-3788
            return null;
        }

        internal FilterList getFilterList()
        {
            Trace.LogEnter();

            // An empty stored value gives an empty filter list rather than null.
            string filterData = getStringItem(SettingIDs.WL_Filters).Value;

            var filterList = new FilterList();

            if (filterData != null && filterData != "")
                filterList.FromBase64(filterData);

            return filterList;
        }

        internal GridFilter getDefaultFilter()
        {
            Trace.LogEnter();
            return getFilterList().DefaultFilter;
        }

        /// <summary>
        /// Gets the filter lock type.
        /// </summary>
        internal FilterLockType GetFilterLockType()
        {
            Trace.LogEnter();
            // Starts as Unlocked, so a missing lock item leaves the list unlocked.
            FilterLockType ret = FilterLockType.Unlocked;

            IntSettingItem lockItem = getIntItem(SettingIDs.WL_FiltersLock);
            if (lockItem is not null)
            {
                Enum.TryParse(lockItem.Value, out ret);
            }

            return ret;
        }

        internal ProfileCollection getProfileColl(IDs.SettingID settID)
        {
            Trace.LogEnter();
            StringSettingItem item = getStringItem(settID);
            // Null for a missing or empty item; otherwise the Base64 XML is parsed into a new
            // collection on each call.
            if (item == null || item.Value == "")
                return null;
            return XMLProfileListHelper.fromBase64(item.Value);
        }

        // "active" because it depends on the (Master)PasswordActive flag.
        internal string getActivePasswordFromSettings()
        {
            Trace.LogEnter();
            return getActivePasswordFromSettings(null);
        }

        // "active" because it depends on the MasterPasswordActive flag,
        // which is  'true' if its value is "FALSE", in case of some error and in the case when this string is empty.
        internal string getActivePasswordFromSettings(string author)
        {
            Trace.LogEnter(author);
            return getActivePasswordFromSettings(author, false);
        }

        // "active" because it depends on the MasterPasswordActive flag.
        internal string getActivePasswordFromSettings(string author, bool isDPMDownload)
        {
            // The master password wins when enabled. Otherwise, with author profile passwords, no
            // name means the active profile. For an author outside a device download the active
            // name replaces the given one. With neither mode on the result is null.
            Trace.LogEnter(author, isDPMDownload);
            if (QuickAccess.Encr_UseMasterPwd)
                return QuickAccess.Encr_MasterPassword;
            else if (QuickAccess.Encr_UseAuthorProfilePwd)
            {
                if (author == null || author == "")
                {
                    //No author name given, must be a author profiles.
                    return getPasswordFromActiveAuthorProfile();
                }
                else
                {
                    if (RoleInfo.IsAuthor && !isDPMDownload)
                        // Note: This is NECCESSARY to fetch the active author prof password instead the "dumb" inner author name proposal
                        author = getStringItem(SettingIDs.Rules_ActiveAuthorProfileName).Value;
                    return getPasswordFromAuthorProfile(author);
                }
            }
            return null;
        }

        internal VariableList getSystemVariableList()
        {
            Trace.LogEnter();

            // Get base64 from file
            VariableList vl = new VariableList();
            // An empty value gives the default variables. Either way, Windows user name defaults
            // are refreshed before returning.
            StringSettingItem item = getStringItem(SettingIDs.Enterprise_System_Variables);
            if (item == null || item.Value == "")
                vl.InitializeDefaults();
            else
                vl.fromBase64(item.Value);

            // finally, make sure it is up to date
            vl.ReInitializeWindowsUserNamePendingDefaults();

            return vl;
        }

        private void InitializePriorityList()
        {
            // Refills the shared list in place. It is called from initInstance and after the
            // preferences dialog changes settings.
            var priorityList = _priorityList.Value;

            StringSettingItem item = getStringItem(SettingIDs.List_DictationPriorityList);
            if (item == null || item.Value == "")
            {
                priorityList.InitializeDefaults();
            }
            else
            {
                priorityList.fromBase64(item.Value);
            }
        }

        internal Color GetPriorityColor(int iPriorityValue)
        {
            Trace.LogEnter(iPriorityValue);

            // Reads the shared list filled by InitializePriorityList, so colors follow the last
            // loaded settings.
            var priorityList = _priorityList.Value;

            return priorityList == null ? PriorityList.DEFAULT_COLOR_FOR_NO_PRIORITY : priorityList.GetColor(iPriorityValue);
        }
        internal bool IsPriorityUrgent(int iPriorityValue)
        {
            Trace.LogEnter(iPriorityValue);

            var priorityList = _priorityList.Value;

            return priorityList == null ? false : priorityList.IsUrgent(iPriorityValue);
        }

        internal VocalCommand[] GetVocalCommandsOrder()
        {
            Trace.LogEnter();

            var vocalCommands = new List<VocalCommand>();
            var orderString = I.getStringItem(SettingIDs.SR_SpeechMagic_VocalCommandsOrder).Value;

            if (!string.IsNullOrEmpty(orderString))
            {
                // Entries that do not split into exactly two parts, that name an unknown id, or
                // that carry a weight that is not an unsigned number are skipped. With a valid id
                // A, "A,3" is kept while "A" and "A,-1" are dropped.
                var items = orderString.Split(new[] { MultipleItemsSeparator }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in items)
                {
                    var parts = item.Split(new[] { OneItemSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2 &&
                        Enum.TryParse<VocalCommandId>(parts[0], out var vocalCommandId) &&
                        uint.TryParse(parts[1], out var weight))
                    {
                        vocalCommands.Add(new VocalCommand(vocalCommandId, string.Empty, weight));
                    }
                }
            }

            return vocalCommands.ToArray();
        }

        internal void SetVocalCommandsOrder(VocalCommand[] vocalCommands)
        {
            Trace.LogEnter();

            if (vocalCommands != null)
            {
                // Ids are written by enum name, so GetVocalCommandsOrder can parse them back. The
                // value is stored without saving or an event.
                var orderString =
                    string.Join(MultipleItemsSeparator, vocalCommands.Select(x => x.Id + OneItemSeparator + x.Weight));
                I.setStringItemValue(SettingIDs.SR_SpeechMagic_VocalCommandsOrder, orderString, false, false);
            }
        }

        internal AutotextWithoutContext[] GetAutotexts(string context)
        {
            Trace.LogEnter();

            // User-level autotexts for the context come first. A group autotext is added unless
            // UpdateConflictedState returns a conflicting user entry; that entry then takes the
            // group entry's Conflict value. An unreadable list counts as empty.
            var allAutotextsAndGroupAutotexts =
                Base64Helper.FromBase64WithXmlSerializer<AutotextList>(getStringItem(SettingIDs.SR_SpeechMagic_GroupLevelAutotexts).Value) ??
                new AutotextList();

            var autotexts = new List<Autotext>(
                (Base64Helper.FromBase64WithXmlSerializer<AutotextList>(getStringItem(SettingIDs.SR_SpeechMagic_UserLevelAutotexts).Value) ?? new AutotextList())
                .Where(x => x.Context == context));

            foreach (var groupAutotext in allAutotextsAndGroupAutotexts.Where(x => x.Context == context))
            {
                var conflicting = groupAutotext.UpdateConflictedState(autotexts);

                if (conflicting == null)
                {
                    autotexts.Add(groupAutotext);
                }
                else
                {
                    conflicting.Conflict = groupAutotext.Conflict;
                }
            }

            return autotexts.ToArray();
        }

        internal void SetAutotextsOrder(AutotextWithoutContext[] autotexts)
        {
            Trace.LogEnter();

            if (autotexts != null)
            {
                try
                {
                    // Usage counts are matched by display name within the list of the autotext's
                    // own level. Both lists are written back without saving or an event, and any
                    // error is only logged.
                    var groupAutotexts =
                        Base64Helper.FromBase64WithXmlSerializer<AutotextList>(getStringItem(SettingIDs.SR_SpeechMagic_GroupLevelAutotexts).Value) ??
                        new AutotextList();
                    var userAutotexts =
                        Base64Helper.FromBase64WithXmlSerializer<AutotextList>(getStringItem(SettingIDs.SR_SpeechMagic_UserLevelAutotexts).Value) ??
                        new AutotextList();

                    foreach (var autotext in autotexts)
                    {
                        var foundAutotext = autotext.Level == AutotextLevel.Group
                            ? groupAutotexts.FirstOrDefault(x => x.DisplayName == autotext.DisplayName)
                            : userAutotexts.FirstOrDefault(x => x.DisplayName == autotext.DisplayName);

                        if (foundAutotext != null)
                        {
                            foundAutotext.UsageCount = autotext.Weight;
                        }
                    }

                    I.setStringItemValue(SettingIDs.SR_SpeechMagic_GroupLevelAutotexts, groupAutotexts.ToBase64(AutotextLevel.Group), false, false);
                    I.setStringItemValue(SettingIDs.SR_SpeechMagic_UserLevelAutotexts, userAutotexts.ToBase64(AutotextLevel.User), false, false);
                }
                catch (Exception ex)
                {
                    Trace.LogError("Error occured while saving SpeechMagic auto-text usage count.", ex);
                }
            }
        }

        internal static void MigrateWatchedSubfolderLevelsSettings(bool forUserAdmin, int roleID, SettingsBase settingsObject = null)
        {
            Trace.LogEnter();

            // Uses the live settings when no object is passed. Two pairs of old bool and new level
            // settings are migrated.
            settingsObject = settingsObject ?? I?.SettingsObject;

            MigrateWatchFirstLevelSubfoldersSettings(
                settingsObject,
                SettingIDs.SR_QueueForEnterpriseWatchFirstLevelSubfolders,
                SettingIDs.SR_QueueForEnterpriseWatchedSubfolderLevels,
                roleID,
                forUserAdmin);

            MigrateWatchFirstLevelSubfoldersSettings(
                settingsObject,
                SettingIDs.SR_SpeechKit_SRServerWatchFirstLevelSubfolders,
                SettingIDs.SR_SpeechKit_SRServerWatchedSubfolderLevels,
                roleID,
                forUserAdmin);
        }

        private static void MigrateWatchFirstLevelSubfoldersSettings(
            SettingsBase settingsObject, SettingID oldSetting, SettingID newSetting, int roleID, bool forUserAdmin)
        {
            Trace.LogEnter();

            try
            {
                // -1 marks a level setting not yet migrated. The old flag true becomes 1 and false
                // becomes 0, and both lock flags are copied. The file is saved unless the call is
                // for a user administrator.
                var newSettingItem = settingsObject.getItem(newSetting, roleID) as IntSettingItem;

                if (newSettingItem.IntValue == -1)
                {
                    var oldSettingItem = settingsObject.getItem(oldSetting, roleID) as BoolSettingItem;

                    newSettingItem.IntValue = oldSettingItem.BoolValue ? 1 : 0;
                    newSettingItem.setUserLocked(oldSettingItem.UserLocked);
                    newSettingItem.setSysOverride(oldSettingItem.SysOverride);

                    settingsObject.setItem(newSettingItem, roleID);

                    if (!forUserAdmin)
                    {
                        settingsObject.saveToFile();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);

                // On any error the new setting is forced to 0 so migration does not run again with
                // a broken value.
                settingsObject?.setItem(newSetting, NumberHelper.intToInnerString(0), roleID);
            }
        }

        #endregion

        # region Private methods

        private void deinitInstance(bool runSyncToRemote = true)
        {
            Trace.LogEnter();

            // Syncs only when settings were loaded. Clearing the path afterwards stops later saves
            // from writing the local file.
            if (m_sett != null)
            {
                if (runSyncToRemote)
                    synchronizeToRemoteUserConfigFile();
                m_sSettingsFileSpec = "";
            }

            // Unregister events.
            UnregisterEvents();
        }

        private void UnregisterEvents()
        {
            Trace.LogEnter();

            try
            {
                // Ignores errors so teardown can continue.
                UserCustomStringsController.I.UserCustomStringPropertiesChanged -= OnUserCustomStringPropertiesChanged;
            }
            catch { }
        }

        private void initInstance(string sSettingsFile, enWorklistUserRoleEnum role, bool createNewDefaultSettings)
        {
            Trace.LogEnter(sSettingsFile);

            bool prefillGroupSettingsFallback = false; // not allowed (depricated: finally in v3.8.1 prefill from group settings was NOT implemented)

            // Must be set before loading, because saves and syncs read this path.
            m_sSettingsFileSpec = sSettingsFile;

            if (createNewDefaultSettings)
            {
                // With new defaults requested, a fresh file with system defaults and no folders is
                // created at the path before it is loaded.
                UserSettings.createNewWithSystemDefaults(sSettingsFile, prefillGroupSettingsFallback,
                                                         true /*deleteAllFolders*/,
                                                         true /*beWOFolders*/);
            }

            m_sett = new UserSettings(true,
                                      role,
                                      false,
                                      prefillGroupSettingsFallback);

            m_sett.initFromFile(sSettingsFile, false, !createNewDefaultSettings);

            // initialize (overwrite) some particular items that depend on the app type
            SettingItemBase setItm = m_sett.getItem(SettingIDs.WL_StartupNewUserWizard, (int)role);
            if (setItm == null || string.IsNullOrEmpty(setItm.Value))
            {
                if (createNewDefaultSettings)
                {
                    m_sett.setItem(SettingIDs.WL_StartupNewUserWizard, "true", (int)role);
                }
                else
                {
                    m_sett.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)role);
                }
            }
            else if (!setItm.Locked)
            {
                // do not allow strange combination of values true/false
                if (!createNewDefaultSettings &&
                    setItm.Value.Trim().ToLower() == "false".Trim().ToLower())
                {
                    m_sett.setItem(SettingIDs.WL_StartupNewUserWizard, "false", (int)role);
                }
                else
                {
                    m_sett.setItem(SettingIDs.WL_StartupNewUserWizard, "true", (int)role);
                }
            }

            // Initialize hotkeys.
            HotkeyController.I.registerAllUserHotkeys();

            // Initialize priority list
            InitializePriorityList();
        }

        private void onPrefFormApplyClicked(object sender, EventArgs e)
        {
            Trace.LogEnter();
            // Apply saves through the form overload, which handles an author name change, and is
            // disabled until the next edit. The changed flag makes the refresh after the dialog
            // run even if the user then cancels.
            FrmPreferences dlg = sender as FrmPreferences;
            if (dlg != null)
            {
                dlg.ApplyButtonEnabled = false;
                save(dlg);
                m_bSettingsChangedInDialog = true;
            }
        }

        public static void OnSpeechKitTestServerConnection(SpeechKitTestServerConnectionEventArgs e)
        {
            Trace.LogEnter();

            try
            {
                // The helper is created on the calling thread, and the server check runs on a
                // background task that is not awaited. Results go to e.Progress: Success with its
                // status, Exception reported as Timeout, Error with its message. Other result
                // codes report nothing.
                var skhelp = new SpeechKitServerConnectionTestHelper();

                Trace.LogDebug("Checking SpeechKit DLL availability: " + skhelp.AvailabilityTestProp);

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        e.Progress.Report(new SpeechKitTestServerConnectionProgress
                        {
                            ProgressStatus = SpeechKitTestServerConnectionProgressStatus.CheckingServerStatus,
                        });

                        var fullServerAddress = SpeechKitServerAddressHelper.GetServerAddress(e.ServerName, e.ServerPort);

                        SpeechKitServerConnectionTestResult connectionTestResult = skhelp.CheckServerStatus(fullServerAddress);

                        switch (connectionTestResult.ResultCode)
                        {
                            case SpeechKitServerConnectionTestResultCode.Success:
                                e.Progress.Report(new SpeechKitTestServerConnectionProgress()
                                {
                                    ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Success,
                                    Status = connectionTestResult.Status,
                                });
                                break;
                            case SpeechKitServerConnectionTestResultCode.Exception:
                                e.Progress.Report(new SpeechKitTestServerConnectionProgress()
                                {
                                    ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Timeout,
                                });
                                break;
                            case SpeechKitServerConnectionTestResultCode.Error:
                                e.Progress.Report(new SpeechKitTestServerConnectionProgress
                                {
                                    ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Error,
                                    ErrorMessage = connectionTestResult.ErrorMessage,
                                });
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        e.Progress.Report(new SpeechKitTestServerConnectionProgress
                        {
                            ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Error,
                            ErrorMessage = ex.Message,
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                // Covers failures before the task starts, such as creating the helper.
                Trace.LogError(ex);
                e.Progress.Report(new SpeechKitTestServerConnectionProgress
                {
                    ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Error,
                    ErrorMessage = ex.Message,
                });
            }
        }

        private void onPrefCheckDPMUpdateNowButtonClicked(SWUpdaterConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // A device with a drive letter is needed. Third-party devices and models that cannot
            // take a firmware update are turned away with a message.
            if (DPMController.I == null || DPMController.I.DriveLetter == "")
            {
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_CHECK_FIRMWARE_UPDATE,
                                   SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
            }
            else if (SWUpdateHelper.I != null)
            {
                if (DPMController.I.IsThirdPartyDeviceConnected)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_FW_UPDATE_OF_THIRD_PARTY_DEVICE_IS_NOT_SUPPORTED,
                                        WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                    return;
                }

                if (!SWUpdateHelper.I.IsDPMFirmwareUpdatePossible(DPMController.I.PhysicalDeviceType, DPMController.I.FirmwareVersion))
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_ERROR_DPM_NOT_SUPPORT_FIRMWARE_UPDATE,
                                        SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                    return;
                }


                bool oldIsDPMUpdateDownloaded = SWUpdateHelper.I.IsDPMUpdateDownloaded;

                // A connection error returns silently, while no available update gets a message.
                SWUpdateRetVal retVal = SWUpdateHelper.I.checkForUpdates(false, true, e.ProxyInfo);

                if (retVal.ConnectionError)
                {
                    return;
                }

                if (!retVal.DPMUpdateAvailable)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_NO_DPM_SW_UPDATE_IS_AVAILABLE,
                                       WLStrings.FORM_TITLE_CHECKING_FOR_UPDATES,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);

                    return;
                }

                // A change in the downloaded flag means an update was just fetched. OK installs
                // it, Cancel deletes it, and the flag is cleared either way.
                if (oldIsDPMUpdateDownloaded != SWUpdateHelper.I.IsDPMUpdateDownloaded)
                {
                    if (DialogResult.OK == FormManager.MsgBox(WLStrings.MESSAGE_DPM_UPDATE_STEPS_EXPLANATION,
                                           WLStrings.FORM_TITLE_UPDATE_HAS_BEEN_DOWNLOADED,
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Information))
                    {
                        SWUpdateHelper.I.installDPMFirmwareUpgrade();
                    }
                    else
                    {
                        SWUpdateHelper.I.deleteDownloadedDPMFirmware();
                    }

                    SWUpdateHelper.I.IsDPMUpdateDownloaded = false;
                }
            }
        }

        private void onPrefSpeechMikeRelatedConfiguration(SpeechMikeRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // Each config type maps to one helper call. An unknown type shows an error box naming
            // it.
            switch (e.ConfigType)
            {
                case SpeechMikeRelatedConfigurationTypeEnum.ResetDevice:
                    SpeechMike2ConfigHelper.I.resetConnectedSpeechMikeDevice(SpeechMikeDeviceType.All);
                    break;
                case SpeechMikeRelatedConfigurationTypeEnum.ShowSpeechMikeWizard:
                    SpeechMike2ConfigHelper.I.showSpeechMikeDeviceConfigWizard(SpeechMikeDeviceType.All);
                    break;
                case SpeechMikeRelatedConfigurationTypeEnum.ShowFootControlWizard:
                    SpeechMike2ConfigHelper.I.showFootControlDeviceConfigWizard(false);
                    break;
                default:
                    FormManager.MsgBox("UserSettController.onPrefSpeechMikeRelatedConfiguration: unsupported functionality! " +
                                       e.ConfigType.ToString(),
                                        "ERROR",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    break;
            }
        }

        private void onPrefDPMRelatedConfiguration(DPMRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // Maps the request to a functionality ID. Only the download-settings page and the two
            // transfer requests set a no-device message. Unknown config types return without
            // action.
            FunctionalityID funcID = null;
            bool needConnectedDevice = e.NeedConnectedDevice;
            string errNoDeviceMsg = null;
            string errMoreThanOneMsg = WLStrings.MESSAGE_ERROR_TOO_MUCH_DEVICES;

            switch (e.ConfigType)
            {
                case DPMRelatedConfigurationTypeEnum.ExportDPMSettingsToFile:
                    funcID = FunctionalityID.MNU_DPM_EXPORT_DPM_SETTINGS;
                    break;
                case DPMRelatedConfigurationTypeEnum.ImportDPMSettingsFromFile:
                    funcID = FunctionalityID.MNU_DPM_IMPORT_DPM_SETTINGS;
                    break;
                case DPMRelatedConfigurationTypeEnum.ShowAdvancedDPMSettings:
                    switch (e.AdvancedSettingsPage)
                    {
                        default/*DPMAdvancedSettingsPage.DpmConfigurationPage*/:
                            funcID = FunctionalityID.MNU_DPM_CONFIG;
                            break;
                        case DPMAdvancedSettingsPage.DownloadSettings:
                            errNoDeviceMsg = WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_CHANGE_DOWNLOAD_SETTINGS;
                            funcID = FunctionalityID.FUNC_DPM_CONFIG_DOWNLOAD_SETTINGS;
                            break;
                    }
                    break;
                case DPMRelatedConfigurationTypeEnum.ShowDPMWizard:
                    funcID = FunctionalityID.MNU_DPM_WIZARD;
                    break;
                case DPMRelatedConfigurationTypeEnum.TransferSettingsFromDevice:
                case DPMRelatedConfigurationTypeEnum.TransferSettingsToDevice:
                    errNoDeviceMsg = WLStrings.MESSAGE_ERROR_DPM_MUST_BE_CONNECTED_TO_TRANSFER_SETTINGS;
                    funcID = e.ConfigType == DPMRelatedConfigurationTypeEnum.TransferSettingsFromDevice ? FunctionalityID.MNU_DPM_DOWNLOAD_SETT_FROM_DEVICE : FunctionalityID.MNU_DPM_UPLOAD_SETT_TO_DEVICE;
                    break;
                default:
                    return;
            }

            // The device check runs only when the form asks for it. A failed check ends without
            // running anything.
            if (needConnectedDevice)
            {
                if (!DPMController.I.isOnlyOneDPMConnected(errNoDeviceMsg, errMoreThanOneMsg))
                {
                    return;
                }
            }

            if (funcID != null)
            {
                FunctionalityController.executeFunctionality(funcID);
            }
        }

        private void onPrefConfigureDPMPinCodeButtonClicked(object sender, EventArgs e)
        {
            Trace.LogEnter();

            // Passes the form's sender and arguments on unchanged.
            DPMController.I.changePINCode(sender, e);
        }

        private void onPrefConfigureDPMPukCodeButtonClicked(object sender, EventArgs e)
        {
            Trace.LogEnter();

            DPMController.I.changePUKCode(sender, e);
        }

        /// <summary>
        /// Called when user edits the master password in the settings dialog.
        /// </summary>
        /// <param name="prof">The author profile.</param>
        /// <param name="newPassword">The new password entered by the user ("" if deleted).</param>
        private void onPrefMasterPasswordChanged(AuthorProfile prof, string newPassword)
        {
            Trace.LogEnter();

            // The user can mirror a new master password into the author profile, or clear it there
            // when the master password is deleted. Only the passed profile object is changed here.
            if (prof is not null)
            {
                if (!string.IsNullOrEmpty(newPassword))
                {
                    // New password => ask if it should be used also as author password.
                    if (DialogResult.Yes == FormManager.MsgBox(
                                                string.Format(WLStrings.MESSAGE_MASTER_PWD_CHANGED_SYNC_WITH_AUTHOR_PROFILE, prof.AuthorName),
                                                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question))
                    {
                        // Password changed, so save it.
                        prof.Password = newPassword;
                    }
                }
                else
                {
                    // Password has been deleted => ask if this should be done for author password as well.
                    if (DialogResult.Yes == FormManager.MsgBox(
                                                string.Format(WLStrings.MESSAGE_MASTER_PWD_DELETED_SYNC_WITH_AUTHOR_PROFILE, prof.AuthorName),
                                                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question))
                    {
                        // Password changed, so save it.
                        prof.Password = null;
                    }
                }
            }
        }

        private void onPrefSpeechAirRelatedConfiguration(SpeechAirRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // Only the wizard request does anything; other types are ignored.
            if (e.ConfigType == SpeechAirRelatedConfigurationTypeEnum.ShowWizard)
            {
                SpeechAirController.I.ShowWizard();
                return;
            }
        }

        private void onPrefSpeechOneRelatedConfiguration(SpeechOneRelatedConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // Same mapping as the microphone handler, limited to the SpeechOne device type.
            switch (e.ConfigType)
            {
                case SpeechOneRelatedConfigurationTypeEnum.ShowWizard:
                    SpeechMike2ConfigHelper.I.showSpeechMikeDeviceConfigWizard(SpeechMikeDeviceType.SpeechOne);
                    break;
                case SpeechOneRelatedConfigurationTypeEnum.ResetDevice:
                    SpeechMike2ConfigHelper.I.resetConnectedSpeechMikeDevice(SpeechMikeDeviceType.SpeechOne);
                    break;
                default:
                    FormManager.MsgBox("UserSettController.onPrefSpeechOneRelatedConfiguration: unsupported functionality! " +
                                       e.ConfigType.ToString(),
                                        "ERROR",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    break;
            }
        }

        private int onPrefGetLanguageSettingsForPSAM()
        {
            Trace.LogEnter();

            // Read from the saved settings, not from unsaved edits in the form.
            return QuickAccess.WL_LanguageSettings;
        }

        /// <summary>
        /// Called when user hits SW 'Check for Updates' button now in the settings dialog.
        /// </summary>
        private void onPrefCheckSpeechExecUpdateNowButtonClicked(SWUpdaterConfigurationEventArgs e)
        {
            Trace.LogEnter();

            // Does nothing when no updater exists. A connection error returns quietly, as its
            // message was already shown.
            if (SWUpdateHelper.I != null)
            {
                bool oldIsDownloaded = SWUpdateHelper.I.IsSpeechExecUpdateDownloaded;
                SWUpdateRetVal retVal = SWUpdateHelper.I.checkForUpdates(true, false, e.ProxyInfo);

                if (retVal.ConnectionError)
                {
                    return; //error message has been shown by check for updates function
                }

                if (!retVal.SpeechExecUpdateAvailable)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_NO_EXEC_SW_UPDATE_IS_AVAILABLE,
                                       WLStrings.FORM_TITLE_CHECKING_FOR_UPDATES,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                }
                else if (oldIsDownloaded != SWUpdateHelper.I.IsSpeechExecUpdateDownloaded)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_APPLICATION_UPDATE_STEPS_EXPLANATION,
                                       WLStrings.FORM_TITLE_UPDATE_HAS_BEEN_DOWNLOADED,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                }
            }
        }

        private void onPrefSoundsAndAudioDevicesPropertiesLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter();

            FunctionalityHandlers.showOSAudioPropertiesDialog();
        }

        #region Properties-related events

        private void onPrefDPMDeviceReset()
        {
            Trace.LogEnter();

            // Forwards the reset to the device controller.
            DPMController.I.ResetDevice();
        }

        #endregion

        private void DragonTrainProfileClick(DragonProfile profile)
        {
            Trace.LogEnter();
            try
            {
                // Recognition errors are shown with their localized message. Any other exception
                // is rethrown to the form that raised the event.
                TrainManager.I.TrainUser(FormManager.I.TopMostForm, profile);
            }
            catch (Exception ex)
            {
                if (ex is ValdeZa.SpeechExec.Recognition.RecognitionBaseException)
                {
                    MessageBox.Show(
                        FormManager.I.TopMostForm, (ex as ValdeZa.SpeechExec.Recognition.RecognitionBaseException).LocalizedMessage,
                        SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    throw;
                }
            }
        }

        private void OnUserCustomStringPropertiesChanged()
        {
            Trace.LogEnter();

            // Writes the serialized strings back to the setting. The file is saved but no event is
            // raised.
            setStringItemValue(SettingIDs.Dict_CustomStringPropValues,
                                                UserCustomStringsController.I.ToBase64(), /*fireEvent*/false);
        }

        private System.Drawing.Image OnPrefGetTreeNodeImage(string folderTypeID)
        {
            Trace.LogEnter();

            // Icons wider than 16 pixels are passed to ImageHelper.CutImage with an offset of
            // Width minus 16, which is 32 for a 48-pixel-wide image.
            var res = FolderTreeController.getFolderIcon(IDs.FolderType.getFolderTypeByID(folderTypeID));
            if (res != null && res.Width > 16)
            {
                res = ImageHelper.CutImage(res, res.Width - 16, 0);
            }

            return res;
        }
        #endregion
    }
}
