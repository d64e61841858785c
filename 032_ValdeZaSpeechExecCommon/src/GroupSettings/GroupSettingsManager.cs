/*
 * Finds and loads the group definition file and the system settings files that configure the
 * application, and exposes their paths and derived values through a static instance. In enterprise
 * mode the code validates a SEE_Root directory and reads its group definition file. It then
 * resolves the login user's group and that group's system default settings file, and copies the
 * needed SEE_Root content into a local config cache. If a step fails, it retries once against that
 * cached SEE_Root; if the retry also fails, the first error is rethrown. In other modes it takes
 * file paths from registry settings, falls back to copies in the config cache, and refreshes those
 * copies. Reset empties the instance before initialization in the constructors and again after
 * their failures.
 */
using System;
using System.Collections.Generic;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;

using ValdeZa.SpeechExec.Common.SystemSettings;
using System.IO;

using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;

using ValdeZa.SpeechExec.Common.Utility;
using System.Collections.Specialized;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.GroupSettings.Exceptions;

using ValdeZa.SpeechExec.Common.SystemSettings.Enterprise;
using System.Threading;
using System.Data;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    /// <summary>
    /// Manages the used instance of settings xml
    /// </summary>
    public class GroupSettingsManager
    {
        /// <summary>
        /// CheckGroupDefinitionFileVersion accepts a group definition file only when its
        /// VERSION_NUMBER text equals one of these strings exactly. So "3.0" passes, while "3.00"
        /// or "3" are rejected.
        /// </summary>
        private static readonly string[] SUPPORTED_GROUP_DEF_FILE_VERSIONS = new string[] { "3.0" };
        /// <summary>
        /// Static instance returned by I. It is set by Initialize or CreateQuickInstanceForEM and
        /// cleared by Deinitialize; instances built with the public constructor are never stored
        /// here.
        /// </summary>
        private static GroupSettingsManager m_Inst = null;
        /// <summary>
        /// Typed dataset loaded from the group definition file. Group lookups and the login
        /// settings, security level and operating mode all come from it. It is null after Reset,
        /// and when the constructor returns early it is never set.
        /// </summary>
        private DSGROUPSETT m_dsGroupSett;
        private string m_seeRootDir = "";
        private string m_sysDefSettFile = "";
        private string m_groupDefFile = "";
        private string m_dictPropConfigFile = "";
        private string m_supportedAudioFormatsFile = "";
        /// <summary>
        /// Becomes true only after a system default settings file path has been settled, either by
        /// InitializeFromRegistry or by a successful group lookup; Reset sets it back to false.
        /// </summary>
        private bool m_systemDefaultSettingsFileAcquired;
        private LoginSettings m_loginSettings;
        private enSecurityLevel m_securityLevel;
        private enOperatingMode m_operatingMode = enOperatingMode.UNKNOWN;
        private Version m_versionNumber;
        /// <summary>
        /// -1 means no group has been resolved; Reset restores this value.
        /// </summary>
        private int m_groupID = -1;
        private string m_groupName = "";
        private bool m_bUserIsInGroup;

        /// <summary>
        /// Guard that stops SynchronizeSEERootDirectory from starting again while a run is in
        /// progress; that method clears it in its finally block.
        /// </summary>
        private bool m_bSynchronizationStarted;
        /// <summary>
        /// Holds the first initialization failure of this instance. While it is null, a failure
        /// triggers one retry against the cached SEE_Root; once it is set, later failures rethrow
        /// it and cache synchronization is skipped. Reset does not clear it, so each instance falls
        /// back at most once.
        /// </summary>
        private Exception m_exceptionThrownDuringSEERootValidation;

        /// <summary>
        /// When false, a successful group lookup does not copy SEE_Root into the config cache; only
        /// the public constructor can set it to false.
        /// </summary>
        private bool _needToSyncSEERootDir = true;
        private string _masterDataAssignmentsFile = "";

        /// <summary>
        /// Settings read from the SEE_Root directory. Reset does not clear this field, and the
        /// properties in the ReadOnly Repository region read through it.
        /// </summary>
        private ReadOnlyRepositorySettings _readOnlyRepositorySettings;

        //Private Constructor

        private GroupSettingsManager()
        {
            Trace.LogEnter("GroupSettingsManager", "GroupSettingsManager");
            _needToSyncSEERootDir = true;
            // When AppType.I reports both IsEnterprise and IsAdmin, the instance is left
            // uninitialized: no group file is read, m_dsGroupSett and _readOnlyRepositorySettings
            // stay null, and the operating mode stays UNKNOWN.
            if (AppType.I != null && AppType.I.IsEnterprise && AppType.I.IsAdmin)
            {
                return;
            }

            try
            {
                Reset();
                // UseSEERootDirectory returns IsEnterprise, so non-enterprise runs take every path
                // from the registry and never read a group definition file.
                if (!UseSEERootDirectory)
                {
                    InitializeFromRegistry();
                }
                else
                {
                    string seeRootDir = "";
                    // Without the config service, the SEE_Root value must exist in the registry.
                    // Any failure of that check is only logged and is replaced by
                    // SEERootRegistryValueNotFoundException, which carries the localized message.
                    if (!UseConfigService)
                    {
                        try
                        {
                            CheckSEERootRegistryExistance();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                            throw new SEERootRegistryValueNotFoundException("SEE_Root registry value not found!", CommonStrings.MESSAGE_ERROR_SEE_ROOT_REGISTRY_VALUE_NOT_FOUND);
                        }
                        seeRootDir = CommonRegistrySettings.CommonInstance.SEERoot;
                    }
                    else
                    {
                        // With the config service, the SEE_Root path comes from the static
                        // TempSEERootDir instead of the registry, so the registry check is
                        // skipped.
                        seeRootDir = TempSEERootDir;
                    }
                    // The role is Author when IsAuthor is set and Transcriptionist otherwise. An
                    // empty user name is passed, so the group is resolved here only under the
                    // conditions checked inside InitializeFromSEERootDir.
                    InitializeFromSEERootDir(seeRootDir, "", AppType.I.IsAuthor ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Transcriptionist);
                    // NoLogin is forced only after initialization, so the group lookup decision
                    // inside InitializeFromSEERootDir still sees the login type read from the
                    // group definition file.
                    if (UseConfigService && m_loginSettings != null)
                    {
                        m_loginSettings.LoginType = LoginTypeEnum.NoLogin;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                // Resetting before rethrowing leaves no half-filled paths on the instance. Because
                // the constructor throws, Initialize leaves m_Inst null.
                Reset();
                throw e;
            }
        }

        /// <summary>
        /// Builds an instance that is not stored in m_Inst. With isEntWebAccess false it takes the
        /// same enterprise route as the private constructor, including the admin shortcut, cache
        /// fallback and synchronization, but with the given SEE_Root and user. With true it
        /// requires a non-blank user name and SEE_Root and never falls back to the cache.
        /// </summary>
        public GroupSettingsManager(string seeRootDir, string userName, enWorklistUserRoleEnum desiredRole, bool isEntWebAccess = false, bool needToSyncSEERootDir = true)
        {
            _needToSyncSEERootDir = needToSyncSEERootDir;
            if (!isEntWebAccess)
            {
                InitGroupSettingsManagerForWebServices(seeRootDir, userName, desiredRole);
            }
            else
            {
                try
                {
                    Reset();
                    InitializeFromSEERootDirForEntWebAccess(seeRootDir, userName, desiredRole);
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    Reset();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Shares the private constructor's enterprise admin shortcut and its reset-on-failure
        /// handling, but skips the registry and config service lookups and uses the given SEE_Root,
        /// user name and role directly.
        /// </summary>
        private void InitGroupSettingsManagerForWebServices(string seeRootDir, string userName, enWorklistUserRoleEnum desiredRole)
        {
            Trace.LogEnter("GroupSettingsManager", "GroupSettingsManager");
            if (AppType.I != null && AppType.I.IsEnterprise && AppType.I.IsAdmin)
            {
                return;
            }

            try
            {
                Reset();
                InitializeFromSEERootDir(seeRootDir, userName, desiredRole);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                Reset();
                throw e;
            }
        }

        /// <summary>
        /// Creates the static instance only on the first call; later calls keep the existing one.
        /// If construction throws, m_Inst stays null and the exception propagates, so a later call
        /// tries again.
        /// </summary>
        public static void Initialize()
        {
            Trace.LogEnter("GroupSettingsManager", "Initialize");
            try
            {
                if (m_Inst == null)
                {
                    m_Inst = new GroupSettingsManager();
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        public static void Deinitialize()
        {
            Trace.LogEnter("GroupSettingsManager", "Deinitialize");
            try
            {
                if (m_Inst != null)
                {
                    m_Inst.Reset();
                    m_Inst = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns every field to its empty or default value except
        /// m_exceptionThrownDuringSEERootValidation, _needToSyncSEERootDir and
        /// _readOnlyRepositorySettings, which keep their values.
        /// </summary>
        private void Reset()
        {
            Trace.LogEnter("GroupSettingsManager", "Reset");
            m_dsGroupSett = null;
            m_systemDefaultSettingsFileAcquired = false;
            m_seeRootDir = "";
            m_sysDefSettFile = "";
            m_groupDefFile = "";
            m_dictPropConfigFile = "";
            m_supportedAudioFormatsFile = "";
            m_loginSettings = null;
            m_securityLevel = enSecurityLevel.STANDARD_SECURITY;
            m_operatingMode = enOperatingMode.UNKNOWN;
            m_versionNumber = null;
            m_groupID = -1;
            m_groupName = "";
            m_bUserIsInGroup = false;

            m_bSynchronizationStarted = false;
            _masterDataAssignmentsFile = "";
        }

        /// <summary>
        /// Registry-mode initialization: the system default settings file and the dictation
        /// property configuration file must each be usable either at their registry path or as a
        /// copy in the config cache. After that, both cached copies are refreshed from the files in
        /// use.
        /// </summary>
        private void InitializeFromRegistry()
        {
            Trace.LogEnter("GroupSettingsManager", "InitializeFromRegistry");
            try
            {
                //Check if system default settings file exists
                string file = CommonRegistrySettings.CommonInstance.SystemDefaultSettingsFile;
                // Each required file is tried at the registry path first and then at its copy in
                // the config cache; the first copy that exists, opens for reading and passes
                // validation is used.
                enFileAccesError fileAccessError = IsFileReachableAndValid(file, enSystemConfigFileType.SYSTEM_DEFAULT_SETTINGS_FILE);
                enFileAccesError cacheFileAccessError;
                if (fileAccessError == enFileAccesError.NO_ERROR)
                {
                    m_sysDefSettFile = file;
                }
                else
                {
                    string lastUsedPSPSEFile = DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
                    cacheFileAccessError = IsFileReachableAndValid(lastUsedPSPSEFile, enSystemConfigFileType.SYSTEM_DEFAULT_SETTINGS_FILE);
                    if (cacheFileAccessError == enFileAccesError.NO_ERROR)
                    {
                        m_sysDefSettFile = lastUsedPSPSEFile;
                    }
                    else
                    {
                        //Exceptions at system default settings file
                        Exception exception = null;
                        // The technical message describes why the cached copy failed, while the
                        // exception type and the user-facing message below describe why the
                        // registry file failed.
                        string exceptionMessage = "";
                        if (cacheFileAccessError == enFileAccesError.FILE_DOES_NOT_EXIST)
                        {
                            exceptionMessage = string.Format("System default settings file '{0}' cannot be found!", lastUsedPSPSEFile);
                        }
                        else if (cacheFileAccessError == enFileAccesError.ACCES_DENIED)
                        {
                            exceptionMessage = string.Format("Access to the file '{0}' is denied!", lastUsedPSPSEFile);
                        }
                        else
                        {
                            exceptionMessage = string.Format("Invalid system default settings file: '{0}'!", lastUsedPSPSEFile);
                        }

                        // Example: registry file missing and cached copy unreadable gives
                        // SystemDefaultSettingsFileNotFoundException, whose technical text says
                        // access to the cached file is denied.
                        if (fileAccessError == enFileAccesError.FILE_DOES_NOT_EXIST)
                        {
                            string exceptionFormatMessage = CommonStrings.MESSAGE_ERROR_SYSTEM_DEFAULT_SETTINGS_FILE_NOT_FOUND;
                            exception = new SystemDefaultSettingsFileNotFoundException(exceptionMessage, string.Format(exceptionFormatMessage, file));
                        }
                        else if (fileAccessError == enFileAccesError.ACCES_DENIED)
                        {
                            string exceptionFormatMessage = CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED;
                            exception = new FileAccessDeniedException(exceptionMessage, string.Format(exceptionFormatMessage, file));
                        }
                        else
                        {
                            string exceptionFormatMessage = CommonStrings.MESSAGE_ERROR_INVALID_SYSTEM_DEFAULT_SETTINGS_FILE;
                            exception = new InvalidSystemDefaultSettingsFileException(exceptionMessage, string.Format(exceptionFormatMessage, file));
                        }

                        throw exception;
                    }
                }

                //Supported audio format file
                m_supportedAudioFormatsFile = CommonRegistrySettings.CommonInstance.SupportedAudioFormatsFile;

                //Check if Dictation Prop Nodes Configuration file exists
                //If it does not, return the last check out version from Config cache folder
                file = CommonRegistrySettings.CommonInstance.PropertyConfigurationFile;
                // IsFileReachableAndValid does no content validation for this file type, so a
                // readable file is accepted as it is.
                fileAccessError = IsFileReachableAndValid(file, enSystemConfigFileType.DICT_PROP_CFG_FILE);
                if (fileAccessError == enFileAccesError.NO_ERROR)
                {
                    m_dictPropConfigFile = file;
                }
                else
                {
                    string lastUsedPSPDPCFile = DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
                    cacheFileAccessError = IsFileReachableAndValid(lastUsedPSPDPCFile, enSystemConfigFileType.DICT_PROP_CFG_FILE);
                    if (cacheFileAccessError == enFileAccesError.NO_ERROR)
                    {
                        m_dictPropConfigFile = lastUsedPSPDPCFile;
                    }
                    else
                    {
                        //Exceptions at Dictation Property Node Configuraton file
                        Exception exception = null;
                        string exceptionMessage = "";
                        if (cacheFileAccessError == enFileAccesError.FILE_DOES_NOT_EXIST)
                        {
                            exceptionMessage = string.Format("Dictation property configuration file '{0}' cannot be found!", lastUsedPSPDPCFile);
                        }
                        else
                        {
                            exceptionMessage = string.Format("Access to the file '{0}' is denied!", lastUsedPSPDPCFile);
                        }

                        // Any registry-path error other than FILE_DOES_NOT_EXIST is reported here
                        // as access denied.
                        if (fileAccessError == enFileAccesError.FILE_DOES_NOT_EXIST)
                        {
                            string exceptionFormatMessage = CommonStrings.MESSAGE_ERROR_FILE_CANNOT_BE_FOUND;
                            exception = new DictationPropertyConfigurationFileNotFoundException(exceptionMessage, string.Format(exceptionFormatMessage, file));
                        }
                        else
                        {
                            string exceptionFormatMessage = CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED;
                            exception = new FileAccessDeniedException(exceptionMessage, string.Format(exceptionFormatMessage, file));
                        }

                        throw exception;
                    }
                }

                //Copy or refresh system files in config cache folder
                try
                {
                    // A failure to create the cache folder is only logged; the Exists check below
                    // then skips the refresh.
                    Directory.CreateDirectory(DirectoryHelper.CONFIG_CACHE_FOLDER);
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                }

                if (Directory.Exists(DirectoryHelper.CONFIG_CACHE_FOLDER))
                {
                    string strDestFilePath = DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
                    // The copy is skipped when the file in use already is the cached copy,
                    // comparing trimmed, lower-cased paths; any copy failure is ignored and the
                    // cache keeps its previous contents.
                    if (m_sysDefSettFile.Trim().ToLower() != strDestFilePath.Trim().ToLower())
                    {
                        try
                        {
                            DirectoryHelper.copyFileWithReadOnlyClear(m_sysDefSettFile, strDestFilePath);
                        }
                        catch
                        {
                        }
                    }

                    strDestFilePath = DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
                    if (m_dictPropConfigFile.Trim().ToLower() != strDestFilePath.Trim().ToLower())
                    {
                        try
                        {
                            DirectoryHelper.copyFileWithReadOnlyClear(m_dictPropConfigFile, strDestFilePath);
                        }
                        catch
                        {
                        }
                    }
                }

                // Registry mode has no group definition file, so the login settings are a
                // default-constructed LoginSettings.
                m_loginSettings = new LoginSettings();

                m_systemDefaultSettingsFileAcquired = true;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw e;
            }
        }

        /// <summary>
        /// Enterprise initialization. It validates the directory, loads the group definition file,
        /// and checks cached per-group files when running from the cache. It then loads the
        /// repository settings, resolves the user's group when possible, and loads the retryable
        /// exceptions list. Any failure other than an authorization failure leads to a single retry
        /// against the cached SEE_Root.
        /// </summary>
        private void InitializeFromSEERootDir(string seeRootDir, string loginUserName, enWorklistUserRoleEnum desiredRole)
        {
            Trace.LogEnter("GroupSettingsManager", "InitializeFromSEERootDir", "{0}, {1}", seeRootDir, loginUserName);
            try
            {
                m_seeRootDir = seeRootDir;

                // A validation failure here also leads to the cache fallback in the catch below.
                SEERootDirHelper.ValidateSEERootDirectoryElement(m_seeRootDir, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 15);

                CreateGroupDefinitionInstance();

                //Check if SEE settings file is accessible and valid
                if (m_seeRootDir.StartsWith(DirectoryHelper.CONFIG_CACHE_FOLDER))
                {
                    StringCollection files = SEERootDirHelper.GetSysDefFilesForGroups(m_dsGroupSett);
                    string fileName = "";

                    foreach (string file in files)
                    {
                        fileName = Path.Combine(m_seeRootDir, "SystemConfiguration", file);
                        if (File.Exists(fileName))
                        {
                            if (!SEERootDirHelper.IsValidSystemOrUserConfigFile(fileName, SettingsType.SYSTEM))
                            {
                                throw new InvalidSystemDefaultSettingsFileException(
                                    "Invalid system default settings file: " + fileName,
                                    string.Format(CommonStrings.MESSAGE_ERROR_INVALID_SYSTEM_DEFAULT_SETTINGS_FILE, fileName));
                            }
                        }
                    }
                }

                _readOnlyRepositorySettings = new ReadOnlyRepositorySettings(m_seeRootDir);

                // The group is resolved here only for the SRSERVER app type, NoLogin groups, a
                // supplied user name or admin runs. Otherwise SystemDefaultSettingsFileAcquired
                // stays false until GetSystemDefaultSettingsFile is called. m_loginSettings is set
                // at this point, because DetermineLoginSettings throws when it cannot set it.
                if (AppType.I.WorklistAppType == WorklistAppType.SRSERVER ||
                    m_loginSettings.LoginType == LoginTypeEnum.NoLogin ||
                    !string.IsNullOrEmpty(loginUserName) ||
                    AppType.I.IsAdmin)
                {
                    // Without a supplied name, the account name of the running process is used for
                    // the lookup.
                    GetSystemDefaultSettingsFile(string.IsNullOrEmpty(loginUserName) ? Environment.UserName : loginUserName, desiredRole);
                }

                // RetryableExceptionsFile is built from m_seeRootDir, so after a fallback it
                // points into the cached SEE_Root.
                DirectoryHelper.InitializeCustomRetryableExceptions(RetryableExceptionsFile);
            }
            catch (Exception exc)
            {
                // Authorization failures propagate untouched and never trigger the cache fallback.
                if (exc is UserNotAuthorizedToStartApplication)
                {
                    throw;
                }
                // On the first failure the error is recorded and the whole initialization is
                // retried once against the cached SEE_Root with an empty user name. If that retry
                // also fails, its own catch rethrows this first exception, so callers see the
                // error from the central SEE_Root rather than from the cache.
                if (m_exceptionThrownDuringSEERootValidation == null)
                {
                    Trace.LogError(exc);
                    m_exceptionThrownDuringSEERootValidation = exc;
                    InitializeFromSEERootDir(DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "SEE_Root", "", desiredRole);
                }
                else
                {
                    throw m_exceptionThrownDuringSEERootValidation;
                }
            }
        }

        /// <summary>
        /// Variant used for web access. A non-blank user name and root are required, the group is
        /// always resolved, no cache check is made, and any failure except an authorization failure
        /// is recorded and rethrown without retrying against the cache.
        /// </summary>
        private void InitializeFromSEERootDirForEntWebAccess(string seeRootDir, string loginUserName, enWorklistUserRoleEnum desiredRole)
        {
            Trace.LogEnter("GroupSettingsManager", "InitializeFromSEERootDirForEntWebAccess", "{0}, {1}", seeRootDir, loginUserName);
            try
            {
                if (string.IsNullOrWhiteSpace(loginUserName))
                {
                    throw new Exception("Invalid user name: loginUserName is empty!");
                }
                if (string.IsNullOrWhiteSpace(seeRootDir))
                {
                    throw new Exception("Invalid SEERootPath: seeRootDir is empty!");
                }

                m_seeRootDir = seeRootDir;

                SEERootDirHelper.ValidateSEERootDirectoryElement(m_seeRootDir, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 0);

                CreateGroupDefinitionInstance();

                _readOnlyRepositorySettings = new ReadOnlyRepositorySettings(m_seeRootDir);

                // The user name was checked above, so the group lookup always runs here, unlike in
                // InitializeFromSEERootDir.
                GetSystemDefaultSettingsFileForEntWebAccess(loginUserName, desiredRole);

                DirectoryHelper.InitializeCustomRetryableExceptions(RetryableExceptionsFile);
            }
            catch (Exception exc)
            {
                if (exc is UserNotAuthorizedToStartApplication)
                {
                    throw;
                }
                // The failure is recorded so that the group lookup's own catch has already
                // rethrown it rather than retrying; here it is simply rethrown.
                Trace.LogError(exc);
                m_exceptionThrownDuringSEERootValidation = exc;
                throw m_exceptionThrownDuringSEERootValidation;
            }
        }

        /// <summary>
        /// Copies the parts of the central SEE_Root that are needed when it cannot be reached into
        /// &lt;config cache&gt;\SEE_Root. The current retryable exceptions file is saved to a temp
        /// file and the cache is wiped. DictationProperties is then copied whole, and a chosen set
        /// of SystemConfiguration files is copied. Errors are only logged, so initialization
        /// continues even with an incomplete cache.
        /// </summary>
        private void SynchronizeSEERootDirectory()
        {
            Trace.LogEnter("GroupSettingsManager", "SynchronizeSEERootDirectory");

            try
            {
                // A call made while another run is in progress returns at once instead of wiping
                // the cache a second time.
                if (m_bSynchronizationStarted)
                {
                    return;
                }

                m_bSynchronizationStarted = true;
                DirectoryInfo rootDirInfo = new DirectoryInfo(m_seeRootDir);
                if (rootDirInfo.Exists)
                {
                    // Only the DictationProperties and SystemConfiguration subfolders, matched
                    // case-insensitively, are copied; if neither exists, the cache is left
                    // untouched.
                    string[] source = GetAcceptableSEERootSubfolders(rootDirInfo);
                    if (source != null && source.Length > 0)
                    {
                        string tempConfigCacheDir = Path.Combine(DirectoryHelper.CONFIG_CACHE_FOLDER, "SEE_Root");
                        DoActionWithRetry((seeRootDir) => { Directory.CreateDirectory(seeRootDir); }, tempConfigCacheDir);

                        //handle retryable exceptions definition file in a special way (copying to temp first). otherwise during the next deletion step, we may loss this file.
                        string localRetryableExceptionFilePath = Path.Combine(tempConfigCacheDir, "SystemConfiguration", DirectoryHelper.getFileName("RetryableExceptions.txt"));
                        // The temp copy gets a new GUID name in the system temp folder, so each
                        // run uses its own file.
                        string tempRetryableExceptionFilePath = Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
                        if (DirectoryHelper.CommonFastFileExists(localRetryableExceptionFilePath, FileExistsCheckMethod.GetAttributes))
                        {
                            DirectoryHelper.copyFile(localRetryableExceptionFilePath, tempRetryableExceptionFilePath);
                        }

                        //delete the specified files from the temp dir if exists
                        DirectoryHelper.deleteFilesFromDirectory(tempConfigCacheDir, true, 20, 50);

                        //delete the specified directories from the temp dir if exists
                        DoActionWithRetry((seeRootDir) => { DirectoryHelper.deleteDirectoriesFromDirectory(seeRootDir); }, tempConfigCacheDir);

                        // Copying goes on only if the cache folder still exists after the wipe. If
                        // creating it kept failing for the full retry window, nothing is copied
                        // and no UserConfiguration folder is made.
                        if (Directory.Exists(tempConfigCacheDir))
                        {
                            foreach (string dir in source)
                            {
                                if (dir != null)
                                {
                                    // DictationProperties is copied as a whole folder, unlike
                                    // SystemConfiguration.
                                    if (String.Compare(DirectoryHelper.getLastDirectoryName(dir), "DictationProperties", true) == 0)
                                    {
                                        DirectoryHelper.copyDirectory(dir, tempConfigCacheDir);
                                    }
                                    else if (String.Compare(DirectoryHelper.getLastDirectoryName(dir), "SystemConfiguration", true) == 0)
                                    {
                                        string systemConfigurationTempFolder = Path.Combine(tempConfigCacheDir, "SystemConfiguration");
                                        DoActionWithRetry((systemConfigDir) => { Directory.CreateDirectory(systemConfigDir); }, systemConfigurationTempFolder);

                                        // SystemConfiguration is copied selectively: only the
                                        // files listed by GetSufficientSystemConfigurationFiles
                                        // that exist, each placed by file name directly under the
                                        // cached SystemConfiguration folder. Other files in the
                                        // central folder are not cached.
                                        string[] files = GetSufficientSystemConfigurationFiles(dir);
                                        foreach (string file in files)
                                        {
                                            if (DirectoryHelper.CommonFastFileExists(file, FileExistsCheckMethod.GetAttributes))
                                            {
                                                DirectoryHelper.copyFile(file, Path.Combine(systemConfigurationTempFolder, DirectoryHelper.getFileName(file)));
                                            }
                                        }

                                        //sync the retryable exceptions definition file, in a special way. if the file on the network path is missing, then the temp file is used for retrieving the retryable exceptions definition.
                                        SynchronizeRetryableExceptionsDefinitionFile(tempRetryableExceptionFilePath, localRetryableExceptionFilePath);
                                    }
                                }
                            }

                            // Only the folder is ensured; no files from the central
                            // UserConfiguration are copied here.
                            string userSettingsTempFolder = Path.Combine(tempConfigCacheDir, "UserConfiguration");
                            DoActionWithRetry((path) => { Directory.CreateDirectory(path); }, userSettingsTempFolder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a lost connection during the copy
                // leaves the cache partly filled.
                Trace.LogError("Error occured while copying SEERoot to ConfigCache.", ex);
            }
            finally
            {
                // Clearing the flag in finally lets a later call run again, also after an
                // exception.
                m_bSynchronizationStarted = false;
            }
        }

        /// <summary>
        /// Chooses which retryable exceptions file ends up in the cache: the central one from the
        /// SEE_Root in use, or the copy saved before the wipe. A central file larger than the
        /// threshold is never copied. Every exception is swallowed, so on failure the cache may be
        /// left without the file.
        /// </summary>
        private void SynchronizeRetryableExceptionsDefinitionFile(string tempRetryableExceptionFilePath, string localRetryableExceptionFilePath)
        {
            Trace.LogEnter("GroupSettingsManager", "SynchronizeRetryableExceptionsDefinitionFile", "{0}, {1}", tempRetryableExceptionFilePath, localRetryableExceptionFilePath);

            try
            {
                string seeRootRetryableExceptionFilePath = RetryableExceptionsFile;

                if (DirectoryHelper.CommonFastFileExists(seeRootRetryableExceptionFilePath, FileExistsCheckMethod.GetAttributes))
                {
                    System.IO.FileInfo seeRootRetryableExceptionFileInfo = new System.IO.FileInfo(seeRootRetryableExceptionFilePath);
                    const long FileSizeTreshold = 102400; //100KB

                    //copy the seeroot retryable exception definition file only if it's file size is smaller than the threshold
                    if (seeRootRetryableExceptionFileInfo.Length <= FileSizeTreshold)
                    {
                        // The default of true means the central file is copied when no saved copy
                        // exists, and also when reading the saved copy throws before the flag is
                        // computed.
                        bool copySeeRootFileNeeded = true;

                        try
                        {
                            if (DirectoryHelper.CommonFastFileExists(tempRetryableExceptionFilePath, FileExistsCheckMethod.GetAttributes))
                            {
                                System.IO.FileInfo tempRetryableExceptionFileInfo = new System.IO.FileInfo(tempRetryableExceptionFilePath);

                                // The central file replaces the saved copy only when the saved
                                // copy is older and its size differs; otherwise the saved copy is
                                // restored. Example: saved copy older, 2,000 bytes, central copy
                                // 2,400 bytes gives a central copy; the same dates with both at
                                // 2,000 bytes restore the saved copy.
                                copySeeRootFileNeeded = tempRetryableExceptionFileInfo.LastWriteTimeUtc < seeRootRetryableExceptionFileInfo.LastWriteTimeUtc
                                                            && !(tempRetryableExceptionFileInfo.Length == seeRootRetryableExceptionFileInfo.Length);

                                if (!copySeeRootFileNeeded)
                                {
                                    DirectoryHelper.copyFile(tempRetryableExceptionFilePath, localRetryableExceptionFilePath);
                                }

                                // The temp copy is deleted once it has been restored or rejected.
                                DirectoryHelper.deleteFileSafe(tempRetryableExceptionFilePath);
                            }
                        }
                        catch
                        {
                        }

                        if (copySeeRootFileNeeded)
                        {
                            DirectoryHelper.copyFile(seeRootRetryableExceptionFilePath, localRetryableExceptionFilePath);
                        }
                    }
                }
                else if (DirectoryHelper.CommonFastFileExists(tempRetryableExceptionFilePath, FileExistsCheckMethod.GetAttributes))
                {
                    // The temp copy is moved rather than copied, so it is consumed while the
                    // previous definitions stay in the cache.
                    DirectoryHelper.moveFile(tempRetryableExceptionFilePath, localRetryableExceptionFilePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the action until it succeeds or until 15 seconds have passed since the first try,
        /// sleeping 100 ms between attempts. An action that fails at once is therefore tried about
        /// 150 times. The final exception is only logged, not thrown, so callers go on as if the
        /// action had finished.
        /// </summary>
        private void DoActionWithRetry(Action<string> action, string filePath)
        {
            int retryCounter = 1;

            DateTime retryTimeout = DateTime.Now.AddSeconds(15);

            while (true) // retry
            {
                try
                {
                    action(filePath);

                    break; // the actions have been executed (no exception was thrown)
                }
                catch (Exception ex)
                {
                    // Each failed attempt inside the window is logged with its count and path; the
                    // exception itself is logged only once the window has closed.
                    if (DateTime.Now < retryTimeout)
                    {
                        Trace.LogError(String.Format("Retry occured in GroupSettingsManager.SynchronizeSEERootDirectory. RetryCount = {0}, FilePath = {1}", retryCounter, filePath), null);
                        retryCounter++;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        Trace.LogError(ex);

                        break; // no chance to retry
                    }
                }
            }
        }

        /// <summary>
        /// Returns the full paths of the direct subfolders named DictationProperties or
        /// SystemConfiguration, in any letter case; the array is empty when there are none.
        /// </summary>
        private string[] GetAcceptableSEERootSubfolders(DirectoryInfo rootDirInfo)
        {
            Trace.LogEnter("GroupSettingsManager", "GetAcceptableSEERootSubfolders");
            List<string> retList = new List<string>(0);
            DirectoryInfo[] subDirs = rootDirInfo.GetDirectories();
            foreach (DirectoryInfo dir in subDirs)
            {
                if (String.Compare(dir.Name, "DictationProperties", true) == 0 ||
                    String.Compare(dir.Name, "SystemConfiguration", true) == 0)
                {
                    retList.Add(dir.FullName);
                }
            }

            return retList.ToArray();
        }

        /// <summary>
        /// Lists the SystemConfiguration files that are worth caching. Example: with
        /// m_sysDefSettFile = R\SystemConfiguration\GroupA.xml, the list holds the audio formats
        /// file and GroupA.xml. It also holds the default system settings file in
        /// R\SystemConfiguration, the group definition file, UserRelationships and the enterprise
        /// root settings file. Entries can repeat or name missing files; the caller checks
        /// existence.
        /// </summary>
        private string[] GetSufficientSystemConfigurationFiles(string systemConfigurationFolder)
        {
            Trace.LogEnter("GroupSettingsManager", "GetSufficientSystemConfigurationFiles");
            // The extra default file and the enterprise root settings are looked up next to the
            // group's system default settings file, so m_sysDefSettFile must already be set.
            string seeConfigRoot = Path.GetDirectoryName(m_sysDefSettFile);

            List<string> retList = new List<string>(0);
            retList.Add(m_supportedAudioFormatsFile);
            retList.Add(m_sysDefSettFile);

            // When the group already uses the default file name, it is not listed a second time.
            if (!m_sysDefSettFile.EndsWith("GALNENIA.SpeechExec.SystemDefaultSettings.xml"))
            {
                retList.Add(Path.Combine(seeConfigRoot, "GALNENIA.SpeechExec.SystemDefaultSettings.xml"));
            }

            retList.Add(m_groupDefFile);
            retList.Add(UserRelationshipFile);

            retList.Add(Path.Combine(seeConfigRoot, "SpeechExecEnterpriseConfigurationRoot.settings"));

            return retList.ToArray();
        }

        /// <summary>
        /// Builds the group definition path, validates the file, loads it into the dataset, and
        /// then derives the version, login settings, security level and operating mode in that
        /// order. Each step throws InvalidGroupDefinitionFileException on failure, and its
        /// user-facing message also names the cached SEE_Root.
        /// </summary>
        private void CreateGroupDefinitionInstance()
        {
            Trace.LogEnter("GroupSettingsManager", "CreateGroupDefinitionInstance");
            try
            {
                m_groupDefFile = DirectoryHelper.addMissingBackslash(m_seeRootDir) + DirectoryHelper.addMissingBackslash("SystemConfiguration") + "SpeechExecEnterprise.groups";

                // Validation runs before ReadXml, so a malformed file reports
                // InvalidGroupDefinitionFileException rather than a dataset parse error.
                if (!new GroupDefinitionXMLValidator().ValidateFile(m_groupDefFile).IsValid)
                {
                    throw new InvalidGroupDefinitionFileException(
                        "Invalid group definition file: " + m_groupDefFile,
                        string.Format(CommonStrings.MESSAGE_ERROR_INVALID_GROUP_DEFINITION_FILE, m_groupDefFile, CachedSEERootDir));
                }

                m_dsGroupSett = new DSGROUPSETT();
                m_dsGroupSett.ReadXml(m_groupDefFile);

                // The version is checked first, so none of the later values is read from an
                // unsupported file.
                CheckGroupDefinitionFileVersion();
                DetermineLoginSettings();
                GetSecurityLevel();
                DetermineOperatingMode();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Desktop entry point: allows the cache fallback and synchronization.
        /// </summary>
        public void GetSystemDefaultSettingsFile(string loginUserName, enWorklistUserRoleEnum role)
        {
            GetSystemDefaultSettingsFileInner(loginUserName, role, false);
        }

        /// <summary>
        /// Web access entry point: on failure it rethrows instead of retrying against the cache,
        /// and it never synchronizes.
        /// </summary>
        public void GetSystemDefaultSettingsFileForEntWebAccess(string loginUserName, enWorklistUserRoleEnum role)
        {
            GetSystemDefaultSettingsFileInner(loginUserName, role, true);
        }

        /// <summary>
        /// Resolves the user's group, validates that group's system default settings file, and
        /// records the group ID, name, membership and the fixed SEE_Root file paths. It then may
        /// synchronize the cache. On failure other than authorization, it resets the instance and,
        /// outside web access, retries once from the cached SEE_Root.
        /// </summary>
        private void GetSystemDefaultSettingsFileInner(string loginUserName, enWorklistUserRoleEnum role, bool isEntWebAccess)
        {
            Trace.LogEnter("GroupSettingsManager", "GetSystemDefaultSettingsFile", "{0}", loginUserName);
            try
            {
                // Any domain or path prefix is stripped before the lookup, so the group definition
                // is searched by bare account name.
                loginUserName = FormatLoginUserName(loginUserName);

                GroupProperties groupProps = null;
                if (!_readOnlyRepositorySettings.IsADSynchronizationEnabled)
                {
                    groupProps = m_dsGroupSett.GetGroupPropertiesForUser(loginUserName);
                }
                else
                {
                    // With AD synchronization the role also takes part in the lookup, and an
                    // unmatched user is rejected as not authorized. That exception passes through
                    // every catch without a cache fallback.
                    groupProps = m_dsGroupSett.GetGroupPropertiesForUser(loginUserName, role);
                    if (groupProps == null)
                    {
                        throw new UserNotAuthorizedToStartApplication(loginUserName);
                    }
                }

                // Without AD synchronization, an unmatched user raises
                // CannotFindGroupForUserException, which, unlike the authorization failure,
                // triggers the fallback below.
                if (groupProps == null)
                {
                    throw new CannotFindGroupForUserException(
                        string.Format("Group could not be found for user '{0}' in group definition file '{1}'!", loginUserName, m_groupDefFile), string.Format(CommonStrings.MESSAGE_ERROR_CANNOT_FIND_GROUP_FOR_USER, loginUserName, m_groupDefFile));
                }

                // The group's file name is resolved under SystemConfiguration of the current
                // SEE_Root, which after a fallback is the cached copy.
                string sysDefFile = Path.Combine(m_seeRootDir, "SystemConfiguration", groupProps.GroupSysDefFileName);
                if (!SEERootDirHelper.IsValidSystemOrUserConfigFile(sysDefFile, SettingsType.SYSTEM))
                {
                    throw new InvalidSystemDefaultSettingsFileException(
                        "Invalid system default settings file: " + sysDefFile,
                        string.Format(CommonStrings.MESSAGE_ERROR_INVALID_SYSTEM_DEFAULT_SETTINGS_FILE, sysDefFile));
                }

                m_sysDefSettFile = sysDefFile;
                m_groupID = groupProps.ID;
                m_groupName = groupProps.Name;
                // Membership comes from a separate UserAlreadyExist check, not from the group
                // properties found above.
                m_bUserIsInGroup = m_dsGroupSett.UserAlreadyExist(loginUserName);
                m_systemDefaultSettingsFileAcquired = true;

                //Supported audio format file
                m_supportedAudioFormatsFile = Path.Combine(m_seeRootDir, "SystemConfiguration", "GALNENIA.SpeechExec.SupportedAudioFormats.xml");

                m_dictPropConfigFile = Path.Combine(m_seeRootDir, "DictationProperties", "GALNENIA.SpeechExec.DictationPropConfiguration.xml");

                _masterDataAssignmentsFile = Path.Combine(m_seeRootDir, "DictationProperties", "MasterDataAssociations.xml");

                // Synchronization is skipped after a fallback, when the cache is itself the
                // SEE_Root in use, so the wipe in SynchronizeSEERootDirectory does not delete the
                // files it would copy.
                if (m_exceptionThrownDuringSEERootValidation == null && isEntWebAccess == false 
                    && _needToSyncSEERootDir)
                {
                    SynchronizeSEERootDirectory();
                }
            }
            catch (Exception exc)
            {
                if (exc is UserNotAuthorizedToStartApplication)
                {
                    throw;
                }
                // Reset removes the half-set state. InitializeFromSEERootDir then rebuilds it from
                // the cache with the same, already stripped, user name, so the group lookup runs
                // again there.
                Reset();
                if (m_exceptionThrownDuringSEERootValidation == null)
                {
                    Trace.LogError(exc);
                    m_exceptionThrownDuringSEERootValidation = exc;
                    if (isEntWebAccess == false)
                    {
                        InitializeFromSEERootDir(DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "SEE_Root", loginUserName, role);
                    }
                    else
                    {
                        throw m_exceptionThrownDuringSEERootValidation;
                    }
                }
                else
                {
                    throw m_exceptionThrownDuringSEERootValidation;
                }
            }
        }

        /// <summary>
        /// Checks existence, then read access, then content, and reports the first failure.
        /// Example: an existing but locked file gives ACCES_DENIED; a readable system default file
        /// that fails SettingsValidator gives INVALID_FILE.
        /// </summary>
        private enFileAccesError IsFileReachableAndValid(string file, enSystemConfigFileType fileType)
        {
            Trace.LogEnter("GroupSettingsManager", "IsFileReachableAndValid", "{0}", file);
            try
            {
                //First check if the file exists
                if (!DirectoryHelper.CommonFastFileExists(file, FileExistsCheckMethod.GetAttributes))
                {
                    return enFileAccesError.FILE_DOES_NOT_EXIST;
                }

                //Try to open the file
                FileStream fs = null;
                try
                {
                    // The stream is opened only to prove read access and is closed straight away
                    // in the finally block.
                    fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                    return enFileAccesError.ACCES_DENIED;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }

                //Now check if the file is valid
                if (fileType == enSystemConfigFileType.GROUP_DEFINITION_FILE)
                {
                    return (new GroupDefinitionXMLValidator().ValidateFile(file).IsValid ? enFileAccesError.NO_ERROR : enFileAccesError.INVALID_FILE);
                }
                else if (fileType == enSystemConfigFileType.SYSTEM_DEFAULT_SETTINGS_FILE)
                {
                    return SettingsValidator.validateFile(file) ? enFileAccesError.NO_ERROR : enFileAccesError.INVALID_FILE;
                }
                // Other file types only need to be readable.
                return enFileAccesError.NO_ERROR;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            // An unexpected exception from the existence check or a validator is reported as
            // INVALID_FILE.
            return enFileAccesError.INVALID_FILE;
        }

        private string FormatLoginUserName(string loginUserName)
        {
            Trace.LogEnter("GroupSettingsManager", "FormatLoginUserName", "{0}", loginUserName);
            try
            {
                if (loginUserName == null)
                {
                    return "";
                }
                if (loginUserName.Contains("\\") || loginUserName.Contains("/"))
                {
                    int backSlashPos = loginUserName.LastIndexOf("\\");
                    if (backSlashPos >= 0)
                    {
                        if (loginUserName.Length > backSlashPos + 1)
                        {
                            loginUserName = loginUserName.Substring(backSlashPos + 1);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    backSlashPos = loginUserName.LastIndexOf("/");
                    if (backSlashPos >= 0)
                    {
                        if (loginUserName.Length > backSlashPos + 1)
                        {
                            loginUserName = loginUserName.Substring(backSlashPos + 1);
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }

            return loginUserName;
        }

        /// <summary>
        /// Only the first VERSION row is read. An empty table or a missing row throws, is logged,
        /// and ends in the same InvalidGroupDefinitionFileException as an unsupported version;
        /// m_versionNumber is set only on a match.
        /// </summary>
        private void CheckGroupDefinitionFileVersion()
        {
            Trace.LogEnter("GroupSettingsManager", "CheckGroupDefinitionFileVersion");
            try
            {
                DSGROUPSETT.VERSIONRow row = m_dsGroupSett.VERSION.Rows[0] as DSGROUPSETT.VERSIONRow;
                foreach (string version in SUPPORTED_GROUP_DEF_FILE_VERSIONS)
                {
                    if (row.VERSION_NUMBER == version)
                    {
                        m_versionNumber = new Version(row.VERSION_NUMBER);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
            throw new InvalidGroupDefinitionFileException(
                string.Format("Invalid file version in group definition file '{0}'!", m_groupDefFile),
                string.Format(CommonStrings.MESSAGE_ERROR_INVALID_GROUP_DEFINITION_FILE, m_groupDefFile, CachedSEERootDir));
        }

        /// <summary>
        /// Succeeds only when the dataset returns non-null login settings. A null result or an
        /// exception raises InvalidGroupDefinitionFileException and leaves m_loginSettings null.
        /// </summary>
        private void DetermineLoginSettings()
        {
            Trace.LogEnter("GroupSettingsManager", "DetermineLoginSettings");
            try
            {
                if ((m_loginSettings = m_dsGroupSett.GetLoginSettings()) != null)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
            throw new InvalidGroupDefinitionFileException(
                string.Format("Login settings couldn't be determined in group definition file '{0}'!", m_groupDefFile),
                string.Format(CommonStrings.MESSAGE_ERROR_INVALID_GROUP_DEFINITION_FILE, m_groupDefFile, CachedSEERootDir));
        }

        /// <summary>
        /// Any exception from the dataset is logged and replaced by
        /// InvalidGroupDefinitionFileException, so callers never see the raw error.
        /// </summary>
        private void GetSecurityLevel()
        {
            Trace.LogEnter("GroupSettingsManager", "GetSecurityLevel");
            try
            {
                m_securityLevel = m_dsGroupSett.GetSecurityLevel();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new InvalidGroupDefinitionFileException(
                    string.Format("Security level couldn't be determined in group definition file '{0}'!", m_groupDefFile),
                    string.Format(CommonStrings.MESSAGE_ERROR_INVALID_GROUP_DEFINITION_FILE, m_groupDefFile, CachedSEERootDir));
            }
        }

        /// <summary>
        /// As with the security level, any exception reading the mode is replaced by
        /// InvalidGroupDefinitionFileException.
        /// </summary>
        private void DetermineOperatingMode()
        {
            Trace.LogEnter("GroupSettingsManager", "DetermineOperatingMode");
            try
            {
                m_operatingMode = m_dsGroupSett.OperatingMode;
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw new InvalidGroupDefinitionFileException(
                    string.Format("Login settings couldn't be determined in group definition file '{0}'!", m_groupDefFile),
                    string.Format(CommonStrings.MESSAGE_ERROR_INVALID_GROUP_DEFINITION_FILE, m_groupDefFile, CachedSEERootDir));
            }
        }

        /// <summary>
        /// Opens the root key under HKEY_LOCAL_MACHINE read-only and throws when the key or the
        /// SEE_Root value is missing. Because of the as string cast, a value that is not a string
        /// counts as missing, while an empty string passes.
        /// </summary>
        private void CheckSEERootRegistryExistance()
        {
            Trace.LogEnter("GroupSettingsManager", "CheckSEERootRegistryExistance");
            RegistryKey regKey = null;
            try
            {
                regKey = Registry.LocalMachine.OpenSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY, false);
                string seeRootDir = "";
                if (regKey != null)
                {
                    seeRootDir = regKey.GetValue("SEE_Root") as string;
                }
                else
                {
                    throw new Exception("Could not open registry key: " + CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY);
                }
                if (seeRootDir == null)
                {
                    throw new Exception("Registry value '" + "SEE_Root" + "' does not exist!");
                }
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                throw exc;
            }
            finally
            {
                // The key is closed even when the check throws, and errors while closing are
                // ignored.
                if (regKey != null)
                {
                    try
                    {
                        regKey.Close();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns the customized values of property ID for the resolved group, or null when no
        /// group dataset is loaded or the lookup throws. valueUseMode is set to system values only
        /// before the try, so it has a defined value on those paths.
        /// </summary>
        public string[] GetCustomizableDictationPropertyValues(string ID, out UseCustomDictPropValue valueUseMode)
        {
            Trace.LogEnter("GroupSettingsManager", "GetCustomizableDictationPropertyValues", "{0}", ID);
            valueUseMode = UseCustomDictPropValue.USE_SYSTEM_VALUES_ONLY;

            try
            {
                if (m_dsGroupSett != null)
                {
                    return m_dsGroupSett.GetCustomizableDictationPropertyValues(this.GroupID, ID, out valueUseMode);
                }
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
            }
            return null;
        }

        /// <summary>
        /// True only when both server lists from the repository settings are non-empty.
        /// </summary>
        public bool CanExecuteSpeechMagicServerActions()
        {
            Trace.LogEnter("GroupSettingsManager", "CanExecuteSpeechMagicServerActions");

            return GetSpeechMagicRemoteAPIServers().Length > 0 && GetSpeechMagicDataSynchronizationServers().Length > 0;
        }

        public string[] GetSpeechMagicRemoteAPIServers()
        {
            Trace.LogEnter("GroupSettingsManager", "GetSpeechMagicRemoteAPIServers");

            return _readOnlyRepositorySettings.GetRemoteSMAPIServers();
        }

        public string[] GetSpeechMagicDataSynchronizationServers()
        {
            Trace.LogEnter("GroupSettingsManager", "GetSpeechMagicDataSynchronizationServers");

            return _readOnlyRepositorySettings.GetDataSynchronizationServers();
        }

        /// <summary>
        /// Replaces the static instance through the private constructor, which still runs its
        /// normal initialization, except for the enterprise admin shortcut. The dataset, group ID
        /// and repository settings are then overwritten with the given values. Any failure,
        /// including one from the constructor, is only logged and leaves m_Inst null.
        /// </summary>
        public static void CreateQuickInstanceForEM(string groupDefFilePath, int groupID, ReadOnlyRepositorySettings repositorySettings)
        {
            Trace.LogEnter("GroupSettingsManager", "CreateQuickInstanceForEM");
            try
            {
                m_Inst = new GroupSettingsManager();
                m_Inst.m_dsGroupSett = SEERootDirHelper.CreateGroupDefinitionInstance(groupDefFilePath);
                m_Inst.m_groupID = groupID;
                m_Inst._readOnlyRepositorySettings = repositorySettings;
            }
            catch (Exception exc)
            {
                m_Inst = null;
                Trace.LogError(exc);
            }
        }

        #region Properties

        /// <summary>
        /// Null before Initialize or CreateQuickInstanceForEM succeeds, and again after
        /// Deinitialize.
        /// </summary>
        public static GroupSettingsManager I
        {
            get
            {
                return m_Inst;
            }
        }

        /// <summary>
        /// True only after InitializeFromRegistry or a successful group lookup.
        /// </summary>
        public bool SystemDefaultSettingsFileAcquired
        {
            get
            {
                return m_systemDefaultSettingsFileAcquired;
            }
        }

        public string SystemDefaultSettingsFile
        {
            get
            {
                return m_sysDefSettFile;
            }
        }

        public string GroupDefinitionFile
        {
            get
            {
                return m_groupDefFile;
            }
        }

        public string DictPropConfigFile
        {
            get
            {
                return m_dictPropConfigFile;
            }
        }

        public string SupportedAudioFormatsFile
        {
            get
            {
                return m_supportedAudioFormatsFile;
            }
        }

        public string UserRelationshipFile
        {
            get
            {
                // Built from m_seeRootDir on each read, so after a fallback it points into the
                // cached SEE_Root.
                return DirectoryHelper.addMissingBackslash(m_seeRootDir) + DirectoryHelper.addMissingBackslash("SystemConfiguration") + "UserRelationships";
            }
        }

        public string RetryableExceptionsFile
        {
            get
            {
                // Like UserRelationshipFile, this path follows m_seeRootDir and so changes with a
                // cache fallback.
                return DirectoryHelper.addMissingBackslash(m_seeRootDir) + DirectoryHelper.addMissingBackslash("SystemConfiguration") + "RetryableExceptions.txt";
            }
        }

        public LoginSettings LoginSettings
        {
            get
            {
                return m_loginSettings;
            }
        }

        public enSecurityLevel SecurityLevel
        {
            get
            {
                return m_securityLevel;
            }
        }

        public enOperatingMode OperatingMode
        {
            get
            {
                return m_operatingMode;
            }
        }

        public Version VersionNumber
        {
            get
            {
                return m_versionNumber;
            }
        }

        public int GroupID
        {
            get
            {
                return m_groupID;
            }
        }

        public string GroupName
        {
            get
            {
                return m_groupName;
            }
        }

        public bool UserIsInGroup
        {
            get
            {
                return m_bUserIsInGroup;
            }
        }

        public static bool UseSEERootDirectory
        {
            get
            {
                // Reads IsEnterprise from AppType.I on every access, so the value is not stored.
                return AppType.I.IsEnterprise;
            }
        }

        public string CentralUserConfigDirectoryPath
        {
            get
            {
                // Enterprise mode uses UserConfiguration under the current SEE_Root; other modes
                // use the registry's user settings path.
                if (GroupSettingsManager.UseSEERootDirectory)
                {
                    return Path.Combine(m_seeRootDir, "UserConfiguration");
                }
                else
                {
                    return CommonRegistrySettings.CommonInstance.UserSettingsPath;
                }
            }
        }

        public static string ConfigCacheFolderPathForDictPropConfFile
        {
            get
            {
                if (UseSEERootDirectory)
                {
                    // Enterprise mode points into the cached SEE_Root; registry mode points at the
                    // cache root, where InitializeFromRegistry stores its copy of the dictation
                    // property configuration file.
                    return DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + DirectoryHelper.addMissingBackslash("SEE_Root") + "DictationProperties";
                }
                else
                {
                    return DirectoryHelper.removeExistingBackslashFromEnd(DirectoryHelper.CONFIG_CACHE_FOLDER);
                }
            }
        }

        public string MasterDataAssignmentsFile
        {
            get
            {
                return _masterDataAssignmentsFile;
            }
        }

        /// <summary>
        /// Read only by the private constructor, so it has to be set before Initialize to take
        /// effect.
        /// </summary>
        public static bool UseConfigService { get; set; }

        /// <summary>
        /// The local copy of SEE_Root that is used when the central one cannot be.
        /// </summary>
        private static string CachedSEERootDir
        {
            // This is the same folder that the fallback initializations and
            // SynchronizeSEERootDirectory use.
            get { return DirectoryHelper.addMissingBackslash(DirectoryHelper.CONFIG_CACHE_FOLDER) + "SEE_Root"; }
        }

        /// <summary>
        /// Used as the SEE_Root path by the private constructor only when UseConfigService is set.
        /// </summary>
        public static string TempSEERootDir { get; set; }

        #endregion

        #region ReadOnly Repository

        /// <summary>
        /// These properties need _readOnlyRepositorySettings, which is only assigned when a
        /// SEE_Root was loaded or by CreateQuickInstanceForEM. Registry-mode and enterprise admin
        /// instances leave it null.
        /// </summary>
        public bool IsADSynchronizationEnabled
        {
            get
            {
                return _readOnlyRepositorySettings.IsADSynchronizationEnabled;
            }
        }

        public string EMSLicenseServerAddress
        {
            get
            {
                return _readOnlyRepositorySettings.EMSLicenseServerAddress;
            }
        }

        public int EMSLicenseServerPort
        {
            get
            {
                return _readOnlyRepositorySettings.EMSLicenseServerPort;
            }
        }

        public string ADUserInfoFile
        {
            get
            {
                // Built from m_seeRootDir rather than from the repository settings, so it follows
                // a cache fallback.
                return Path.Combine(m_seeRootDir, "SystemConfiguration", "ADUserInfo");
            }
        }

        public int DisplayedUserNameModeForPendingFolders
        {
            get
            {
                return _readOnlyRepositorySettings.DisplayedUserNameModeForPendingFolders;
            }
        }

        public int TelemetrySending
        {
            get
            {
                return _readOnlyRepositorySettings.TE;
            }
        }

        #endregion
    }
}
