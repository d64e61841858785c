/*
 * Checks that a SEE root folder exists and holds the expected configuration folders and files,
 * retrying for a short time before giving up. The root's format and existence are checked once and
 * fail at once. The folder and file checks then run inside a loop that gathers every problem of
 * one attempt into a single message and throws it. The catch block retries after 100 ms while the
 * deadline of retrySeconds from the start has not passed; otherwise it logs and rethrows the last
 * error. The checks in the loop run only when the element asked for is SEE_ROOT_DIRECTORY.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec;

namespace SEEConfigServiceForIIS.Helpers
{
    /// <summary>
    /// Provides support to work with the Speech Exec. root directory
    /// </summary>
    public class SEERootDirHelper
    {
        /// <summary>
        /// Folder and file names joined onto the root path to form the paths checked below.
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
        /// Validates the SEE root directory element
        /// </summary>
        /// <param name="rootPath">SEE root path</param>
        /// <param name="elementToCheck">element to check</param>
        /// <param name="retrySeconds">retry duration in seconds</param>
        public void ValidateSEERootDirectoryElement(string rootPath, Enums.SEERootDirElementEnum elementToCheck, UInt32 retrySeconds = 3)
        {
            // retrySeconds sets how long failed checks inside the loop are retried, not how many
            // times.
            Trace.LogEnter(nameof(SEERootDirHelper), nameof(ValidateSEERootDirectoryElement), "rootPath: {0}, elementToCheck: {1}", rootPath, elementToCheck);

            string sPath = "";
            // A null root is replaced with an empty string so the calls below receive a string
            // rather than null.
            if (rootPath == null)
            {
                rootPath = "";
            }

            DirectoryHelper DirScruitinizer = new DirectoryHelper();
            // These two failures are thrown before the loop starts, so they are never retried.
            if (!DirScruitinizer.IsPathWellFormed(rootPath))
            {
                throw new Exception("Invalid path format: " + rootPath);
            }

            if (Directory.Exists(rootPath) == false)
            {
                throw new Exception("Directory cannot be found: " + rootPath);
            }

            // The deadline is read once from the local clock. With the default of 3 seconds and a
            // 100 ms pause after each failure, a root that never passes is tried about 30 times,
            // or fewer if the checks themselves are slow.
            int iRetryCount = 1;
            DateTime endTime = DateTime.Now.AddSeconds(retrySeconds);
            while (true)
            {
                try
                {
                    // sError starts empty on every attempt, so messages from an earlier failed
                    // attempt are not repeated; sPath ends up holding the last path looked at.
                    sPath = rootPath;
                    string sError = "";

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        // A missing folder adds to sError instead of throwing, so one attempt
                        // reports every missing item together.
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME);
                        if (Directory.Exists(sPath) == false)
                        {
                            sError += string.Format("System configuration root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, DICTATION_PROPERTIES_ROOT_FOLDER_NAME);
                        if (Directory.Exists(sPath) == false)
                        {
                            sError += string.Format("Dictation properties root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, USER_CONFIGURATION_ROOT_FOLDER_NAME);
                        if (Directory.Exists(sPath) == false)
                        {
                            sError += string.Format("User configuration root folder cannot be found!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        // Each required file adds one message if File.Exists is false and another
                        // if IsFileAccessible with FileShare.Read returns false.
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_GROUP_DEFINITION_FILE_NAME);
                        if (File.Exists(sPath) == false)
                        {
                            sError += string.Format("Group definition file cannot be found!\n({0})", sPath);
                        }
                        if (DirScruitinizer.IsFileAccessible(sPath, FileShare.Read) == false)
                        {
                            sError += string.Format("Group definition file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_SYSTEM_DEFAULT_SETTINGS_FILE_NAME);
                        if (File.Exists(sPath) == false)
                        {
                            sError += string.Format("System default settings file cannot be found!\n({0})", sPath);
                        }
                        if (DirScruitinizer.IsFileAccessible(sPath, FileShare.Read) == false)
                        {
                            sError += string.Format("System default settings file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, SYSTEM_CONFIGURATION_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_SUPPORTED_AUDIO_FORMATS_FILE_NAME);
                        if (File.Exists(sPath) == false)
                        {
                            sError += string.Format("Supported audio formats file cannot be found!\n({0})", sPath);
                        }
                        if (DirScruitinizer.IsFileAccessible(sPath, FileShare.Read) == false)
                        {
                            sError += string.Format("Supported audio formats file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    if (elementToCheck == Enums.SEERootDirElementEnum.SEE_ROOT_DIRECTORY)
                    {
                        sPath = Path.Combine(rootPath, DICTATION_PROPERTIES_ROOT_FOLDER_NAME, DEF_SPEECHEXEC_PROPERTY_CONFIGURATION_FILE_NAME);
                        if (File.Exists(sPath) == false)
                        {
                            sError += string.Format("Dictation property configuration file cannot be found!\n({0})", sPath);
                        }
                        if (DirScruitinizer.IsFileAccessible(sPath, FileShare.Read) == false)
                        {
                            sError += string.Format("Dictation property configuration file cannot be accessed!\n({0})", sPath);
                        }
                    }

                    // The gathered messages are thrown together, so the catch below handles a
                    // missing item the same way as any other exception and retries it.
                    if (string.IsNullOrEmpty(sError) == false)
                    {
                        throw new Exception(sError);
                    }
                }
                catch (Exception ex)
                {
                    // Every exception from the attempt is retried while the deadline lies ahead;
                    // the retry log records the count and the root, but not the error itself.
                    if (DateTime.Now < endTime)
                    {
                        Trace.LogError(string.Format("Retry occured in {0}.{1}. RetryCount = {2}, RootPath = {3}", nameof(SEERootDirHelper), nameof(ValidateSEERootDirectoryElement), iRetryCount, rootPath), null);
                        iRetryCount++;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // After the deadline the last exception is logged and passed on.
                    Trace.LogError(ex);

                    // An IOException is wrapped in a plain Exception with the same message and the
                    // original as its inner exception, so callers see type Exception; any other
                    // exception is rethrown unchanged.
                    var ioEx = ex as IOException;
                    if (ioEx != null)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    throw ex;

                }
                // Reached only when an attempt throws nothing, which ends the loop.
                break;
            }
        }
    }
}
