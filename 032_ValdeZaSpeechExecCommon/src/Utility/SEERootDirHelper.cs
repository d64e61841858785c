/*
 * Checks and builds the on-disk layout of a SpeechExec Enterprise root directory and reads the
 * group definition data kept there. ValidateSEERootDirectoryElement probes three configuration
 * subfolders and four fixed files. It collects every missing item into one
 * SEERootDirValidationException and repeats the whole pass every 100 ms until a timeout. The group
 * definition methods read the XML into a DSGROUPSETT dataset and list the system default settings
 * files its groups name, while CreateGroupDefFileForSysDefFileIfValid writes a minimal one-group
 * definition next to a copied settings file. The remaining helpers check settings files with the
 * same retry pattern, check service URLs, and resolve a user's settings file and work folders.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Class that provides utilities operating on the different types of root
    /// directories used in the SpeechExec Enterprise architecture, including
    /// the group definition file validation and creation.
    /// </summary>
    public class SEERootDirHelper
    {
        /// <summary>
        /// The version of the group definition XML file at the moment.
        /// </summary>
        public const String CURRENT_GROUP_DEFINITION_FILE_VERSION = "3.0";

        /// <summary>
        /// Sub root directory name of the system configuration folder relative to the SpeechExec Enterprise root directory.
        /// </summary>
        public const String SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME = "SystemConfiguration";

        /// <summary>
        /// Sub root directory name of the dictation property configuration folder relative to the SpeechExec Enterprise root directory.
        /// </summary>
        public const String DICTATION_PROPERTIES_ROOT_FOLDER_NAME = "DictationProperties";

        /// <summary>
        /// Sub root directory name of the user configuration folder relative to the SpeechExec Enterprise root directory.
        /// </summary>
        public const String USER_CONFIGURATION_ROOT_FOLDER_NAME = "UserConfiguration";

        /// <summary>
        /// Sub folder name for user mobile device assignments file folder relative to the SpeechExec Enterprise root directory.
        /// </summary>
        public const String USER_MOBILE_DEVICE_ASSIGNMENTS_FOLDER_NAME = "UserToMobileDeviceAssignment";

        /// <summary>
        /// Small const string value with the default name of the group definition files.
        /// </summary>
        public const String DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME = "SpeechExecEnterprise.groups";

        /// <summary>
        /// Small const string value with the name of the user relationships file.
        /// </summary>
        public const String USER_RELATIONSHIPS_FILENAME = "UserRelationships";

        /// <summary>
        /// Small const string value with the name of the AD user info file.
        /// </summary>
        public const String AD_USER_INFO_FILENAME = "ADUserInfo";

        /// <summary>
        /// Defines the name of enterprise configuration root file.
        /// </summary>
        public const string EnterpriseConfigurationRootFileName = "SpeechExecEnterpriseConfigurationRoot.settings";
        /// <summary>
        /// Defines the name of the RetryableExceptions.txt file.
        /// </summary>
        public const string RETRYABLE_EXCEPTIONS_FILENAME = "RetryableExceptions.txt";

        /// <summary>
        /// Validates the given SpeechExec Enterprise root directory, whether the whole directory or a single directory element,
        ///	therefore doing a thorough validation of the element in question.
        /// Throws "SEERootDirValidationException" with meaningful error message, if the validation of the given
        ///	directory or its element fail, therefore the given directory or its element is invalid.
        /// If no exception is thrown, the validation is successful and the given directory or element is valid.
        /// </summary>
        /// <param name="rootPath">
        /// String value which represent the physical path of the root SpeechExec Enterprise directory
        ///	which will be validated against all (if the parameter "elementToCheck" is equal to the enum value "SEERootDirElementEnum.SEE_ROOT_DIRECTORY")
        ///	or against the specified element.
        /// </param>
        /// <param name="elementToCheck">
        /// Enum value of type "SEERootDirElementEnum" to specify the element that will be checked against the root directory.
        /// If specified as enum value "SEERootDirElementEnum.SEE_ROOT_DIRECTORY" the root directory is checked completely.
        /// </param>
        public static void ValidateSEERootDirectoryElement(String rootPath, 
            SEERootDirElementEnum elementToCheck, int retryTimeoutInSeconds = 15)
        {
            Trace.LogEnter("SEERootDirHelper", "ValidateSEERootDirectoryElement", "{0}", rootPath);

            // Holds the last path probed. After the retry deadline, an IOException is reported
            // against this path, which is the folder or file being checked when the failure
            // occurred.
            String path = "";
            //if root path is null convert it to empty string to be able to handle it by reg ex method isPathWellFormed
            if (rootPath == null)
            {
                rootPath = "";
            }

            // These three preliminary checks run once, outside the retry loop, so a malformed or
            // unreachable root fails immediately without waiting for the timeout.
            if (!DirectoryHelper.isPathWellFormed(rootPath))
            {
                throw new SEERootDirValidationException("Invalid path format: " + rootPath,
                        String.Format(CommonStrings.MESSAGE_ERROR_INVALID_PATH_FORMAT, rootPath));
            }

            if (!DirectoryHelper.validateUNCPath(rootPath))
            {
                throw new SEERootDirValidationException("Invalid UNC path format: " + rootPath,
                        String.Format(CommonStrings.MESSAGE_ERROR_INVALID_PATH_FORMAT, rootPath));
            }

            if (!DirectoryHelper.directoryExistsWithTimeout(rootPath))
            {
                throw new SEERootDirValidationException("Directory cannot be found: " + rootPath,
                   String.Format(CommonStrings.MESSAGE_ERROR_DIRECTORY_CANNOT_BE_FOUND, rootPath));
            }

            // With the default of 15 seconds, a failing pass is repeated every 100 ms plus the
            // time the checks themselves take, giving at most about 150 attempts before the last
            // error is raised.
            int retries = 1;
            // The deadline is fixed before the first pass, so time spent inside slow directory
            // probes counts against it.
            DateTime dtmRetryTimeout = DateTime.Now.AddSeconds(retryTimeoutInSeconds);

            while (true)
            {
                try
                {
                    // The trailing backslash is removed and written back to rootPath, so each
                    // later addMissingBackslash adds exactly one separator. For example,
                    // \\srv\SEE\ becomes \\srv\SEE and then \\srv\SEE\SystemConfiguration.
                    path = rootPath = DirectoryHelper.removeExistingBackslashFromEnd(rootPath);

                    // The plain and localized texts grow together, so a single exception lists
                    // every missing element rather than only the first.
                    String strValidationErrorString = "";
                    String strValidationErrorLocalizedString = "";

                    // SEE_ROOT_DIRECTORY enables every block below. Each other value enables only
                    // its own block, and a folder value also enables the checks of the files
                    // inside that folder.
                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.SYSTEM_CONFIGURATION_ROOT_FOLDER)
                    {
                        path = DirectoryHelper.addMissingBackslash(rootPath) + SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME;
                        if (!DirectoryHelper.directoryExistsWithTimeout(path))
                        {
                            strValidationErrorString += String.Format("System configuration root folder cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_SYSTEM_CONFIGURATION_ROOT_FOLDER_CANNOT_BE_FOUND, path);
                        }

                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.DICTATION_PROPERTIES_ROOT_FOLDER)
                    {
                        path = DirectoryHelper.addMissingBackslash(rootPath) + DICTATION_PROPERTIES_ROOT_FOLDER_NAME;
                        if (!DirectoryHelper.directoryExistsWithTimeout(path))
                        {
                            strValidationErrorString += String.Format("Dictation properties root folder cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_DICTATION_PROPERTIES_ROOT_FOLDER_CANNOT_BE_FOUND, path);
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.USER_CONFIGURATION_ROOT_FOLDER)
                    {
                        path = DirectoryHelper.addMissingBackslash(rootPath) + USER_CONFIGURATION_ROOT_FOLDER_NAME;
                        if (!DirectoryHelper.directoryExistsWithTimeout(path))
                        {
                            strValidationErrorString += String.Format("User configuration root folder cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_USER_CONFIGURATION_ROOT_FOLDER_CANNOT_BE_FOUND, path);
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.SYSTEM_CONFIGURATION_ROOT_FOLDER ||
                        elementToCheck == SEERootDirElementEnum.GROUP_DEFINITION_FILE)
                    {
                        // The group definition file sits in SystemConfiguration. Existence and
                        // accessibility are tested independently, so a missing file still goes on
                        // to the accessibility test.
                        path = DirectoryHelper.addMissingBackslash(rootPath) +
                                DirectoryHelper.addMissingBackslash(SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME) + DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME;
                        if (!File.Exists(path))
                        {
                            strValidationErrorString += String.Format("Group definition file cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_GROUP_DEFINITION_FILE_CANNOT_BE_FOUND, path);
                        }

                        if (!DirectoryHelper.isFileAccessible(path))
                        {
                            strValidationErrorString += String.Format("Group definition file cannot be accessed!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n\r\n",
                                String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, path));
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.SYSTEM_CONFIGURATION_ROOT_FOLDER ||
                        elementToCheck == SEERootDirElementEnum.SYSTEM_DEFAULT_SETTINGS_FILE)
                    {
                        // The system default settings file and the supported audio formats file
                        // use fixed names in the same SystemConfiguration folder.
                        path = DirectoryHelper.addMissingBackslash(rootPath) +
                                DirectoryHelper.addMissingBackslash(SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME) + "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
                        if (!File.Exists(path))
                        {
                            strValidationErrorString += String.Format("System default settings file cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_SYSTEM_DEFAULT_SETTINGS_FILE_CANNOT_BE_FOUND, path); ;
                        }

                        if (!DirectoryHelper.isFileAccessible(path))
                        {
                            strValidationErrorString += String.Format("System default settings file cannot be accessed!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n\r\n",
                                String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, path));
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.SYSTEM_CONFIGURATION_ROOT_FOLDER ||
                        elementToCheck == SEERootDirElementEnum.SUPPORTED_AUDIO_FORMATS_FILE)
                    {
                        path = DirectoryHelper.addMissingBackslash(rootPath) +
                                DirectoryHelper.addMissingBackslash(SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME) + "GALNENIA.SpeechExec.SupportedAudioFormats.xml";
                        if (!File.Exists(path))
                        {
                            strValidationErrorString += String.Format("Supported audio formats file cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_SUPPORTED_AUDIO_FORMATS_FILE_CANNOT_BE_FOUND, path); ;
                        }

                        if (!DirectoryHelper.isFileAccessible(path))
                        {
                            strValidationErrorString += String.Format("Supported audio formats file cannot be accessed!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n\r\n",
                                String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, path));
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY ||
                        elementToCheck == SEERootDirElementEnum.DICTATION_PROPERTIES_ROOT_FOLDER ||
                        elementToCheck == SEERootDirElementEnum.DICTATION_PROPERTY_CONFIGURATION_FILE)
                    {
                        // This is the only file expected under DictationProperties.
                        path = DirectoryHelper.addMissingBackslash(rootPath) +
                                DirectoryHelper.addMissingBackslash(DICTATION_PROPERTIES_ROOT_FOLDER_NAME) + "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
                        if (!File.Exists(path))
                        {
                            strValidationErrorString += String.Format("Dictation property configuration file cannot be found!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n({1})\r\n\r\n",
                                CommonStrings.MESSAGE_PROPERTY_CONFIGURATION_FILE_CANNOT_BE_FOUND, path);
                        }

                        if (!DirectoryHelper.isFileAccessible(path))
                        {
                            strValidationErrorString += String.Format("Dictation property configuration file cannot be accessed!\n({0})", path);
                            strValidationErrorLocalizedString += String.Format("{0}\r\n\r\n",
                                String.Format(CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, path));
                        }
                    }
                    // Throwing here lands in the catch below, so a missing element is also retried
                    // until the deadline and only then propagated unchanged.
                    if (!String.IsNullOrEmpty(strValidationErrorLocalizedString))
                    {
                        throw new SEERootDirValidationException(strValidationErrorString, strValidationErrorLocalizedString);
                    }
                    // Reached only when every selected check has passed.
                    break;
                }
                catch (Exception ex)
                {
                    // While the deadline is still ahead, every exception is logged with the
                    // attempt number and the whole pass restarts after 100 ms.
                    if (DateTime.Now < dtmRetryTimeout)
                    {
                        Trace.LogError(
                            string.Format("Retry occured in SEERootDirHelper.ValidateSEERootDirectoryElement. RetryCount = {0}, RootPath = {1}",
                                    retries, rootPath));
                        retries++;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }

                    Trace.LogError(ex);
                  
                    // After the deadline, an IOException is wrapped with the network-location
                    // message naming the last probed path, and the original is kept as the inner
                    // exception. Any other exception is rethrown with its stack.
                    if (ex is IOException)
                    {
                        throw new SEERootDirValidationException(ex.Message,
                        string.Format(CommonStrings.MESSAGE_ERROR_NETWORK_LOCATION_CANNOT_BE_REACHED, path), ex);
                    }
 
                    throw;
                }
            }
        }
        /// <summary>
        /// Validates the given group definition file against its appropriate XML schema.
        /// </summary>
        /// <param name="sFilePath">
        /// Full path of the referenced group definition file which will be validated against its appropriate XML schema.
        /// </param>
        /// <returns>
        /// The method returns a string collection object shouldn't be null that contains the full path of all system default settings (XML) files 
        ///	referenced by all groups within the given group definition file.
        /// </returns>
        public static StringCollection ValidateGroupDefinitionFile(String sFilePath)
        {
            Trace.LogEnter("SEERootDirHelper", "ValidateGroupDefinitionFile", "{0}", sFilePath);

            // Null is returned both when the schema check fails and when reading throws. An empty
            // collection means the file is valid but names no settings files.
            try
            {
                GroupDefinitionXMLValidator validator = new GroupDefinitionXMLValidator();
                var result = validator.ValidateFile(sFilePath);

                if (result.IsValid)
                {
                    StringCollection sysDefFilesForGroups = new StringCollection();
                    DSGROUPSETT dsGroupSett = new DSGROUPSETT();
                    // The file is read into the dataset only after schema validation has passed.
                    dsGroupSett.ReadXml(sFilePath);
                    foreach (DSGROUPSETT.GROUPRow groupRow in dsGroupSett.GROUP)
                    {
                        if (groupRow != null)
                        {
                            // Each non-empty GRP_SYSDEFFILENAME is added as stored, in row order.
                            // Duplicates are kept, since StringCollection does not reject repeats.
                            if (!String.IsNullOrEmpty(groupRow.GRP_SYSDEFFILENAME))
                            {
                                sysDefFilesForGroups.Add(groupRow.GRP_SYSDEFFILENAME);
                            }
                        }
                    }
                    return sysDefFilesForGroups;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Gets a collection of all system default settings file names 
        ///	referenced by all the defined groups within the given group definition dataset.
        /// The method creates a string collection object that must not be null and
        ///	inserts the file names of all referenced system default settings 
        ///	within the given group definition dataset.
        /// </summary>
        /// <param name="dsGroupSett">
        /// DSGROUPSETT dataset object in memory within which the method will search
        ///	for all referenced system default settings files.
        /// </param>
        /// <returns>
        /// The method returns a string collection object shouldn't be null that contains the full path of all system default settings (XML) files 
        ///	referenced by all groups within the given group definition dataset.
        /// </returns>
        public static StringCollection GetSysDefFilesForGroups(DSGROUPSETT dsGroupSett)
        {
            Trace.LogEnter("SEERootDirHelper", "GetSysDefFilesForGroups");

            // Uses the same collection logic as ValidateGroupDefinitionFile but on an already
            // loaded dataset. A null dataset throws inside the try and yields null.
            try
            {
                StringCollection sysDefFilesForGroups = new StringCollection();
                foreach (DSGROUPSETT.GROUPRow groupRow in dsGroupSett.GROUP)
                {
                    if (groupRow != null)
                    {
                        if (!String.IsNullOrEmpty(groupRow.GRP_SYSDEFFILENAME))
                        {
                            sysDefFilesForGroups.Add(groupRow.GRP_SYSDEFFILENAME);
                        }
                    }
                }
                return sysDefFilesForGroups;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Creates a group definition dataset instance based on the given path to the group definition file on disk.
        ///	Within the method the given group definition XML file will be opened and will be read into a dataset
        ///	containing all the resp. tables with all the defined groups configured within the given group definition XML file.
        /// </summary>
        public static DSGROUPSETT CreateGroupDefinitionInstance(String groupDefFilePath)
        {
            Trace.LogEnter("SEERootDirHelper", "CreateGroupDefinitionInstance", "{0}", groupDefFilePath);

            DSGROUPSETT dsGroupSett = null;
            // Read errors are logged and passed on, so on return the dataset is always non-null
            // and callers must handle the exception instead.
            try
            {
                dsGroupSett = new DSGROUPSETT();
                dsGroupSett.ReadXml(groupDefFilePath);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }

            return dsGroupSett;
        }

        /// <summary>
        /// Creates a new group definition XML file based on the given system default settings file.
        /// Returns a boolean value whether the passed system default settings file is valid
        ///	thus a group definition file can be created for it.
        /// </summary>
        public static Boolean CreateGroupDefFileForSysDefFileIfValid(String sSysDefFilePath, String sOutputDirPath)
        {
            Trace.LogEnter("SEERootDirHelper", "CreateGroupDefFileForSysDefFileIfValid", "{0}, {1}", sSysDefFilePath, sOutputDirPath);

            // Every failure ends in false: a missing output folder, an invalid settings file, a
            // failed copy or a failed write. True means both files were written.
            try
            {
                if (new DirectoryInfo(sOutputDirPath).Exists)
                {
                    // An invalid settings file throws here, which skips all writing below.
                    SettingsXMLHelper.ValidateXml(sSysDefFilePath);
                    DSGROUPSETT dsGroupSett = new DSGROUPSETT();
                    // The login row takes its values from a newly constructed LoginSettings, so
                    // the written file carries whatever that instance holds.
                    LoginSettings login = new LoginSettings();

                    // add login element
                    dsGroupSett.LOGIN.AddLOGINRow((ushort)login.LoginType, login.LoginConnectionString, login.LoginServer, login.GroupMembershipCheckEnabled, login.LDAPParam, (ushort)(int)login.LDAPAuthenticationType);

                    // add role and group element if given
                    if (!String.IsNullOrEmpty(login.GroupName) && dsGroupSett.ROLES_AND_GROUPS.FindByUSER_ROLEGROUP_NAME((short)login.UserRole, login.GroupName) == null)
                    {
                        // A role-group row is added only when the login settings name a group and
                        // no row with that role and group already exists in the dataset.
                        DSGROUPSETT.ROLES_AND_GROUPSRow newRole = dsGroupSett.ROLES_AND_GROUPS.NewROLES_AND_GROUPSRow();
                        newRole.USER_ROLE = (short)login.UserRole;
                        newRole.GROUP_NAME = login.GroupName;
                        dsGroupSett.ROLES_AND_GROUPS.AddROLES_AND_GROUPSRow(newRole);
                    }

                    // Fixed rows follow: security, the current definition version 3.0, the
                    // operating mode, and one GROUP row whose settings file name matches the file
                    // copied below.
                    dsGroupSett.SECURITY.AddSECURITYRow((short)0);
                    dsGroupSett.VERSION.AddVERSIONRow(SEERootDirHelper.CURRENT_GROUP_DEFINITION_FILE_VERSION);
                    dsGroupSett.OPERATING_MODE.AddOPERATING_MODERow(1);
                    dsGroupSett.GROUP.AddGROUPRow("DEFAULT_GROUP_3957284_3105403", "GALNENIA.SpeechExec.SystemDefaultSettings.xml", -1);

                    // write xml files
                    String sysDefFileDestinationPath = DirectoryHelper.addMissingBackslash(sOutputDirPath) + "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
                    // The settings file is copied under the fixed name the GROUP row refers to,
                    // before the definition is written, so a failed copy writes no new definition
                    // file.
                    DirectoryHelper.copyFileWithReadOnlyClear(sSysDefFilePath, sysDefFileDestinationPath);
                    String sGroupDefFilePath = DirectoryHelper.addMissingBackslash(sOutputDirPath) + SEERootDirHelper.DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME;
                    StreamWriter oWriter = null;
                    try
                    {
                        // StreamWriter creates the group definition file in the output folder, or
                        // overwrites it if it exists.
                        oWriter = new StreamWriter(sGroupDefFilePath);
                        dsGroupSett.WriteXml(oWriter);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        // The error is logged here and again by the outer catch, which turns it
                        // into false.
                        throw;
                    }
                    finally
                    {
                        oWriter.Flush();
                        oWriter.Close();
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns a boolean value, whether the given file path refers to a valid system or user settings file.
        /// </summary>
        public static Boolean IsValidSystemOrUserConfigFile(String sFilePath, SettingsType settingsType)
        {
            Trace.LogEnter("SEERootDirHelper", "IsValidSystemOrUserConfigFile", "{0}", sFilePath);

            // Uses a fixed 15-second retry window. Only exceptions are retried, so a file that
            // validates but has a different settings type returns false at once.
            int retries = 1;
            DateTime dtmRetryTimeout = DateTime.Now.AddSeconds(15);

            while (true)
            {
                try
                {
                    SettingsXMLHelper.ValidateXml(sFilePath);
                    // GetFileType must report exactly the requested settingsType; a valid file of
                    // the other kind counts as not valid.
                    return SettingsXMLHelper.GetFileType(sFilePath) == settingsType ? true : false;
                }
                catch (Exception ex)
                {
                    if (DateTime.Now < dtmRetryTimeout)
                    {
                        Trace.LogError(
                            string.Format("Retry occured in SEERootDirHelper.IsValidSystemOrUserConfigFile. RetryCount = {0}, FilePath = {1}",
                                    retries, sFilePath));
                        retries++;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }

                    Trace.LogError(ex);

                    // After the deadline, the last exception is logged and the method returns
                    // false rather than throwing.
                    break;
                }
            }
            
            return false;
        }
        /// <summary>
        /// Function that check if the service URI is valid
        /// </summary>
        /// <param name="serverUrl">service url</param>
        /// <returns>false if the service url set in configuration file or the config file is not valid</returns>
        public static Boolean ValidateServiceUrl(String serverUrl)
        {
            Trace.LogEnter("SEERootDirHelper", "ValidateServiceUrl", "{0}", serverUrl);

            // Null, empty or whitespace-only URLs are rejected before any prefix test.
            if (string.IsNullOrEmpty(serverUrl) || string.IsNullOrWhiteSpace(serverUrl))
            {
                return false;
            }
            if (((serverUrl.StartsWith("http://") && serverUrl.Length > 7) || (serverUrl.StartsWith("https://") && serverUrl.Length > 8)) && !serverUrl.Any(c => Char.IsWhiteSpace(c)))
            {
                return true;
            }
            return false;
        }
        public static String GetUserSettingsFilePath(String seeRootDirPath, String userName)
        {
            Trace.LogEnter("GroupSettingsManager", "GetUserSettingsFilePath", "seeRootDirPath: {0}, userName: {1}", seeRootDirPath, userName);

            return Path.Combine(DirectoryHelper.addMissingBackslash(seeRootDirPath), USER_CONFIGURATION_ROOT_FOLDER_NAME, userName + ".xml");
        }
        public static UserFoldersItem GetUserFolderPaths(String seeRootDirPath, String groupDefinitionFilePath, String userName, enWorklistUserRoleEnum userRole)
        {
            Trace.LogEnter("GroupSettingsManager", "GetUserFolderPaths", "seeRootDirPath: {0}, groupDefinitionFilePath: {1}, userName: {2}", seeRootDirPath, groupDefinitionFilePath, userName);

            // The variable list is built from the group definition file and the user name. Its
            // %LOGON_USERNAME% entry, if present, is then set to userName so that folder paths
            // resolve for that user.
            SystemVariable[] folderVariables = DirectoryHelper.FillEnterpriseVariableList(groupDefinitionFilePath, userName);
            // SingleOrDefault throws when the list holds more than one %LOGON_USERNAME% entry.
            SystemVariable usernameVariable = folderVariables.SingleOrDefault(x => x.ID == "%LOGON_USERNAME%");
            if (usernameVariable != null)
            {
                usernameVariable.Value = userName;
            }
    
            SysSettings sysSettings = SysSettingsController.CreateNewSystemSettings(groupDefinitionFilePath, true);
            String userSettingsFilePath = GetUserSettingsFilePath(seeRootDirPath, userName);
            // System settings built from the group definition file are passed into the user
            // settings, which then load the user's own file from UserConfiguration.
            UserSettings.UserSettings userSettings = new UserSettings.UserSettings(sysSettings, userRole, false);
            userSettings.initFromFile(userSettingsFilePath, false, false, sysSettings, false);
            // The author finish and archive folder paths are stored with variables in them and are
            // resolved against the same list that is returned to the caller.
            String finishFolderPath = DirectoryHelper.resolvePath(userSettings.getFolderItem(FolderType.AUTH_FINISH_FOLDER).Path, folderVariables);
            String archiveFolderPath = DirectoryHelper.resolvePath(userSettings.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER).Path, folderVariables);

            // Only the two resolved paths and the variable list are returned; the settings objects
            // built here are discarded.
            return new UserFoldersItem() { FinishedFolderPath = finishFolderPath, ArchiveFolderPath = archiveFolderPath, FolderVariables = folderVariables };
        }
    }  // class SEERootDirHelper
}
