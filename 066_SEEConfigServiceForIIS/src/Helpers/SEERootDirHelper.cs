/*
 * Checks that a configuration root folder can be used before anything reads from it. The path must
 * parse as an absolute URI and exist. When the whole root is checked, three subfolders and four
 * files below them must also exist and open for reading. ValidateSEERootDirectoryElement collects
 * every missing item of one pass into a single message and repeats the pass until it succeeds or
 * the retry window ends. Path and file checks go through DirectoryHelper, and the folder and file
 * names come from the constants declared here.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec;
using SEEConfigServiceForIIS.Enums;

namespace SEEConfigServiceForIIS.Helpers
{
    /// <summary>
    /// SEERootDirHelper
    /// </summary>
    public class SEERootDirHelper
    {
        /// <summary>
        /// The three folder names are joined directly under the root path, and the file names
        /// checked below are joined under one of them.
        /// </summary>
        public const string SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME = "SystemConfiguration";
        public const string DICTATION_PROPERTIES_ROOT_FOLDER_NAME = "DictationProperties";
        public const string USER_CONFIGURATION_ROOT_FOLDER_NAME = "UserConfiguration";
        public const string USER_MOBILE_DEVICE_ASSIGNMENTS_FOLDER_NAME = "UserToMobileDeviceAssignment";
        public const string DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME = "SpeechExecEnterprise.groups";
        public const string USER_RELATIONSHIPS_FILENAME = "UserRelationships";
        public const string EnterpriseConfigurationRootFileName = "SpeechExecEnterpriseConfigurationRoot.settings";
        public const string DEF_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE_NAME = "GALNENIA.SpeechExec.SystemDefaultSettings.xml";
        public const string DEF_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE_NAME = "GALNENIA.SpeechExec.DictationPropConfiguration.xml";
        public const string DEF_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE_NAME = "GALNENIA.SpeechExec.SupportedAudioFormats.xml";

        /// <summary>
        /// Checks that rootPath exists and, for SEE_ROOT_DIRECTORY, that the required subfolders and files exist
        /// and are readable. Failures within retrySeconds are retried every 100 ms; after that the
        /// last error is thrown.
        /// </summary>
        public void ValidateSEERootDirectoryElement(string rootPath, SEERootDirElementEnum elementToCheck, uint retrySeconds = 3)
        {
            Trace.LogEnter(nameof(SEERootDirHelper), nameof(ValidateSEERootDirectoryElement), "rootPath: {0}, elementToCheck: {1}", rootPath, elementToCheck);

            // Holds the path of the item being checked so that each error message can name it.
            string sPath = "";
            // Turning null into an empty string makes the format check reject it with an "Invalid
            // path format" message, instead of letting the Uri constructor throw an uncaught
            // ArgumentNullException.
            if (rootPath == null)
                rootPath = "";

            DirectoryHelper dirHelper = new DirectoryHelper();
            // The Uri parse accepts absolute paths such as a drive path or a UNC share, while a
            // relative path such as "config" fails here with no retry.
            if (!dirHelper.IsPathWellFormed(rootPath))
            {
                throw new Exception("Invalid path format: " + rootPath);
            }

            // The root's existence is checked once, outside the retry loop, so a missing root
            // fails at once.
            if (!Directory.Exists(rootPath))
            {
                throw new Exception("Directory cannot be found: " + rootPath);
            }

            int retryCount = 1;
            // The deadline is fixed before the first pass. With the default 3 seconds and 100 ms
            // sleeps, that allows at most about 30 passes, and fewer when the checks themselves
            // take time.
            DateTime endTime = DateTime.Now.AddSeconds(retrySeconds);
            while (true)
            {
                try
                {
                    // Both values are reset on every pass, so a thrown message lists only what
                    // failed in that pass.
                    sPath = rootPath;
                    string errorMsg = "";

                    // For any element value other than SEE_ROOT_DIRECTORY, none of these checks
                    // run, so the first pass succeeds once the root exists.
                    if(elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME);
                        if (!Directory.Exists(sPath))
                        {
                            errorMsg += string.Format("System configuration root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    if(elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, DICTATION_PROPERTIES_ROOT_FOLDER_NAME);
                        if (!Directory.Exists(sPath))
                        {
                            errorMsg += string.Format("Dictation properties root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    if(elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, USER_CONFIGURATION_ROOT_FOLDER_NAME);
                        if (!Directory.Exists(sPath))
                        {
                            errorMsg += string.Format("User configuration root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    #region load specific files
                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        //sphGrpFilePath
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME);
                        // A missing file adds both the "cannot be found" and the "cannot be
                        // accessed" messages, because IsFileAccessible also returns false for a
                        // file that does not exist.
                        if (!File.Exists(sPath))
                        {
                            errorMsg += string.Format("Group definition file cannot be found!\n({0})", sPath);
                        }
                        // The file is opened for reading with FileShare.Read, so another process
                        // holding it open for writing makes the open fail. A lock released within
                        // the retry window lets a later pass succeed.
                        if (!dirHelper.IsFileAccessible(sPath, FileShare.Read))
                        {
                            errorMsg += string.Format("Group definition file cannot be accessed!\n({0})", sPath);
                        }
                    }
                    #endregion

                    #region load configurations
                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE_NAME);
                        if (!File.Exists(sPath))
                        {
                            errorMsg += string.Format("System default settings file cannot be found!\n({0})", sPath);
                        }
                        if (!dirHelper.IsFileAccessible(sPath, FileShare.Read))
                        {
                            errorMsg += string.Format("System default settings file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE_NAME);
                        if (!File.Exists(sPath))
                        {
                            errorMsg += string.Format("Supported audio formats file cannot be found!\n({0})", sPath);
                        }
                        if (!dirHelper.IsFileAccessible(sPath, FileShare.Read))
                        {
                            errorMsg += string.Format("Supported audio formats file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, DICTATION_PROPERTIES_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE_NAME);
                        if (!File.Exists(sPath))
                        {
                            errorMsg += string.Format("Dictation property configuration file cannot be found!\n({0})", sPath);
                        }
                        if (!dirHelper.IsFileAccessible(sPath, FileShare.Read))
                        {
                            errorMsg += string.Format("Dictation property configuration file cannot be accessed!\n({0})", sPath);
                        }
                    }
                    #endregion

                    // Throwing here sends missing items into the same catch as unexpected I/O
                    // errors, so both kinds are retried until the deadline.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        throw new Exception(errorMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are not kept between passes. The exception finally thrown is the one
                    // from the last pass after the deadline, and a retrySeconds of 0 throws the
                    // first failure.
                    if (DateTime.Now < endTime)
                    {
                        Trace.LogError($"Retry occured in SEERootDirHelper.ValidateSEERootDirectoryElement. RetryCount = {retryCount}, RootPath = {rootPath}");
                        retryCount++;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }

                    Trace.LogError(ex);
                    // An IOException is wrapped in a plain Exception with the same message and
                    // kept as the inner exception, while any other exception is thrown again as it
                    // is.
                    if (ex is IOException)
                    {
                        throw new Exception(ex.Message, ex);
                    }

                    throw ex;
                }

                // Reached only when a pass raises nothing.
                break;
            }
        }
    }
}
