/*
 * Loads the EMS service settings from the application's appSettings, applies fallbacks for missing
 * or unparsable values, and checks that the configured SEERoot folder can be reached. Each
 * constructor stores the folder-check timing and then runs ReadAndValidateSettingsFromWebConfig.
 * That method throws ConfigurationErrorsException when SEERoot is blank, equal to a placeholder or
 * unreachable, so any constructed instance has passed that check. ValidateSEERoot polls
 * CoreIOOperation.DirectoryExists until it succeeds or the retry duration elapses, and the SEERoot
 * property repeats this check on every read. Other members resolve and probe the temporary root
 * folder, and GetBaseURL derives base addresses from the current WCF request.
 */
using ObjectFactory = ValdeZa.SpeechExec.Core.ObjectFactory;
using Trace = ValdeZa.SpeechExec.Trace;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.IO;
using ValdeZa.SpeechExec.Internal;
using SpeechService.Common;
using System;
using System.Configuration;
using System.ServiceModel;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Newtonsoft.Json;
using System.IO;

namespace EMS.Impl.Helpers
{
    public class ConfigurationHelper
    {
        /// <summary>
        /// Upper bound passed to each single DirectoryExists call after conversion to milliseconds,
        /// so 4 seconds becomes 4000.
        /// </summary>
        private static readonly TimeSpan DEFAULT_FOLDEREXISTSCALLTIMEOUT = TimeSpan.FromSeconds(4);
        /// <summary>
        /// Total time ValidateSEERoot keeps retrying; with the 4-second call bound, up to six slow
        /// attempts fit before the loop ends.
        /// </summary>
        private static readonly TimeSpan DEFAULT_FOLDEREXISTSRETRYDURATION = TimeSpan.FromSeconds(21);
        private string _SEERoot = "";
        /// <summary>
        /// -1 is the initial sentinel; the reader replaces unparsable values and an explicit -1
        /// with 5000.
        /// </summary>
        private int _CommunicationTimeoutInMilliseconds = -1;
        private TempRootFolderType _TempRootFolderType;
        private string _CustomTempRootFolderPath = "";
        private string _BackEndServerName = "";
        private int _BackEndServerPort;

        /// <summary>
        /// Per-instance timing used by the one-argument ValidateSEERoot overload and by the SEERoot
        /// getter; only the constructors set it.
        /// </summary>
        private TimeSpan m_folderExistsCallTimeOut = DEFAULT_FOLDEREXISTSCALLTIMEOUT;
        private TimeSpan m_folderExistsRetryDuration = DEFAULT_FOLDEREXISTSRETRYDURATION;

        // property SEERoot, validated on each access
        public string SEERoot
        {
            get
            {
                // The check runs again on every read, so an access can block for up to the retry
                // duration when the folder is unreachable. A folder that disappears after
                // construction makes the getter throw.
                if (! ValidateSEERoot(_SEERoot, m_folderExistsCallTimeOut, m_folderExistsRetryDuration))
                {
                    throw new ConfigurationErrorsException("Invalid SEERoot configuration!");
                }
                return _SEERoot;
            }
        }
        public int CommunicationTimeoutInMilliseconds
        {
            get
            {
                return _CommunicationTimeoutInMilliseconds;
            }
        }
        public TempRootFolderType TempRootFolderType
        {
            get
            {
                return _TempRootFolderType;
            }
        }
        public string CustomTempRootFolderPath
        {
            get
            {
                return _CustomTempRootFolderPath;
            }
        }
        public string BackEndServerName
        {
            get
            {
                return _BackEndServerName;
            }
        }
        /// <summary>
        /// Holds 49255 when the configured value cannot be parsed as an integer.
        /// </summary>
        public int BackEndServerPort => _BackEndServerPort;

        public static ConfigurationHelper BuildWithDefaultTimeout()
        {
            return new ConfigurationHelper();
        }

        /// <summary>
        /// Chains to the two-argument constructor with the default 4 s / 21 s timing; that
        /// constructor already reads and validates the settings before this body runs its own read.
        /// </summary>
        public ConfigurationHelper()
            : this(DEFAULT_FOLDEREXISTSCALLTIMEOUT, DEFAULT_FOLDEREXISTSRETRYDURATION)
        {
            Trace.LogEnter("ConfigurationHelper", "ConfigurationHelper");

            ReadAndValidateSettingsFromWebConfig();
        }

        /// <summary>
        /// The timing fields must be assigned before the read, because
        /// ReadAndValidateSettingsFromWebConfig validates SEERoot through the overload that uses
        /// them.
        /// </summary>
        public ConfigurationHelper(TimeSpan folderExistsCallTimeOut, TimeSpan folderExistsRetryDuration)
        {
            Trace.LogEnter("ConfigurationHelper", "ConfigurationHelper",
                "{0}:{1} {2}:{3}", nameof(folderExistsCallTimeOut), folderExistsCallTimeOut, nameof(folderExistsRetryDuration), folderExistsRetryDuration);

            m_folderExistsCallTimeOut = folderExistsCallTimeOut;
            m_folderExistsRetryDuration = folderExistsRetryDuration;

            ReadAndValidateSettingsFromWebConfig();
        }

        /// <summary>
        /// reads settings from webconfig
        /// and then does an extra validation for SEERoot
        /// </summary>
        private void ReadAndValidateSettingsFromWebConfig()
        {
            // Steps run in a fixed order and SEERoot comes first, so a missing or unreachable
            // SEERoot throws before any other setting is read. Later settings fall back to
            // defaults rather than failing, except where an exception from AppSettings itself is
            // rethrown.
            Trace.LogEnter("ConfigurationHelper", "ReadAndValidateSettingsFromWebConfig");

            //read SEERoot from WebConfig
            try
            {
                // A missing key yields null here, which ValidateSEERoot then rejects.
                _SEERoot = ConfigurationManager.AppSettings["SEERoot"];
            }
            catch (Exception ex)
            {
                Trace.LogError("Unknown error occured while reading settings from WebConfig!", ex);
                throw;
            }

            if (! ValidateSEERoot(_SEERoot))
            {
                throw new ConfigurationErrorsException("Invalid SEERoot configuration!");
            }

            //read CommunicationTimeoutInMilliseconds from WebConfig
            try
            {
                // On failure TryParse sets the field to 0, so the next line is what installs the
                // 5000 ms default for a missing or non-numeric value.
                if (!Int32.TryParse(ConfigurationManager.AppSettings["CommunicationTimeoutInMilliseconds"], out _CommunicationTimeoutInMilliseconds))
                {
                    _CommunicationTimeoutInMilliseconds = 5000;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Unknown error occured while reading settings from WebConfig!", ex);
                _CommunicationTimeoutInMilliseconds = 5000;
                // The default is assigned before rethrowing, but the rethrow still aborts
                // construction.
                throw;
            }

            // if timeout could not be read from config then treat it as an error
            if (_CommunicationTimeoutInMilliseconds == -1)
            {
                // Reached only when the setting parses to exactly -1, the field's initial
                // sentinel; that value is then treated like a missing one and becomes 5000.
                Trace.LogError("Unable to read 'CommunicationTimeoutInMiliseconds' from the WebConfig, using default values for communication timeot", null);
                _CommunicationTimeoutInMilliseconds = 5000;
            }

            //read TempRootFolderType from WebConfig
            try
            {
                // Without the ignoreCase overload the value must match a member name exactly, or
                // be a numeric value; anything else falls back to UserProfile.
                if (!Enum.TryParse(ConfigurationManager.AppSettings["TempRootFolderType"], out _TempRootFolderType))
                {
                    _TempRootFolderType = TempRootFolderType.UserProfile;
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Unknown error occured while reading settings from WebConfig!", ex);
                _TempRootFolderType = TempRootFolderType.UserProfile;
                throw;
            }

            //read CustomTempRootFolderPath from WebConfig
            if (_TempRootFolderType == TempRootFolderType.Custom)
            {
                // The custom path is read only for the Custom type, so for any other configured
                // type the field stays empty and GetTempRootFolderPath(Custom) returns an empty
                // string.
                try
                {
                    _CustomTempRootFolderPath = System.Configuration.ConfigurationManager.AppSettings["CustomTempRootFolderPath"];
                }
                catch (Exception ex)
                {
                    // Failure here is logged and swallowed, leaving the path empty;
                    // ValidateSpecificTempRootFolderPath later reports that as invalid.
                    Trace.LogError("WARNING: CustomTempRootFolderPath setting not found in WebConfig!", null);
                    Trace.LogC(ex.ToString(), "ReadAndValidateSettingsFromWebConfig");
                }
            }
            //read BackEnd-related settings
            try
            {
                this._BackEndServerName = System.Configuration.ConfigurationManager.AppSettings["BackEndServerName"];
                // Name and port share one try block, so an exception from the name lookup leaves
                // the port unchanged instead of defaulting it to 49255.
                if (!Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["BackEndServerPort"], out _BackEndServerPort))
                {
                    _BackEndServerPort = 49255;
                    Trace.Log($"Parsing BackEndServerPort failed, falling back to default: {this._BackEndServerPort}");
                }
            }
            catch (Exception unknownError)
            {
                // BackEnd settings do not block construction: errors are only logged and the
                // instance is still created.
                Trace.LogError(unknownError);
                Trace.LogError("WARNING: BackEndServer related settings not defined properly in WebConfig!", null);
            }
            Trace.Log("Used BackEndServerName: " + this._BackEndServerName);
            Trace.Log($"Used BackEndServerPort: {this._BackEndServerPort}");
        }

        /// <summary>
        /// validates the supplied folder path's existence with the default retry folder check retry timeout 
        /// </summary>
        public bool ValidateSEERoot(string seeRoot)
        {
            // Uses the instance's timing, so callers get the same retry behaviour as construction.
            return ValidateSEERoot(seeRoot, m_folderExistsCallTimeOut, m_folderExistsRetryDuration);
        }

        /// <summary>
        /// Checks if the supplied SEERoot path can be accessed, reported with instrumentation
        /// </summary>
        /// <returns>true if can be accessed, false otherwise</returns>
        public bool ValidateSEERoot(string seeRoot, TimeSpan folderExistsCallTimeOut, TimeSpan folderExistsRetryDuration)
        {
            Trace.LogEnter(nameof(ConfigurationHelper), nameof(ValidateSEERoot),
                            "seeRoot: {0} {1} {2}", seeRoot, folderExistsCallTimeOut, folderExistsRetryDuration);

            // Rejects null, empty and whitespace values and one literal placeholder value without
            // touching the file system.
            if (string.IsNullOrWhiteSpace(seeRoot) || (seeRoot == "%ADD_OWN_SEEROOT_FULL_SPEC_HERE%"))
            {
                Trace.LogError("SEERoot configuration value is empty or not set!", null);
                return false;
            }

            // Fractional milliseconds are truncated by the cast.
            int timeoutInMillis = (int)folderExistsCallTimeOut.TotalMilliseconds;
            bool seeRootExists = false;

            var watch = Stopwatch.StartNew();
            int iterationCount = 0;
            try
            {
                Trace.Log("Checking if SEERoot is accessible: " + seeRoot);
                // At least one check always runs. The loop ends on the first success or, after a
                // failed attempt, once total elapsed time exceeds the retry duration. With the
                // defaults, if every call waits its full 4000 ms, elapsed is 4, 8, 12, 16, 20 and
                // 24 s after attempts one to six, so the loop stops after the sixth with
                // iterationCount 6. There is no pause between attempts, so a call that fails at
                // once is repeated as fast as it returns.
                while (!seeRootExists)
                {
                    iterationCount++;
                    // CoreIOOperation is resolved from ObjectFactory on each attempt; the second
                    // argument bounds how long a single existence check may take.
                    seeRootExists = ObjectFactory.GetInstance<CoreIOOperation>().DirectoryExists(seeRoot, timeoutInMillis);
                    if (IsTimedOut(watch, folderExistsRetryDuration))
                        break;
                }
            }
            finally
            {
                // Stopping the watch in finally freezes the elapsed value for the timeout test
                // below; if DirectoryExists throws, the exception still propagates to the caller.
                watch.Stop();
            }
            if (!seeRootExists)
            {
                Trace.LogError($"Unable to access SEERoot on path: {seeRoot}, iterationCount: {iterationCount}!", null);
                // The watch is already stopped, so the running check must be disabled here or
                // IsTimedOut would throw ArgumentException.
                if(IsTimedOut(watch, folderExistsRetryDuration, throwExceptionIfNotStarted:false))
                {
                    Trace.LogError($"Exists check timed-out for SEERoot path: {seeRoot} , iterationCount: {iterationCount}!", null);
                }
            }
            else
            {
                Trace.Log($"SEERoot is accessible: {seeRoot}, iterationCount: {iterationCount}!");
            }
            return seeRootExists;
        }

        /// <summary>
        /// The comparison is strict, so elapsed time equal to the duration is not yet a timeout. By
        /// default the method insists the watch is running, which suits calls made inside the
        /// polling loop.
        /// </summary>
        private bool IsTimedOut(Stopwatch watch, TimeSpan folderExistsRetryDuration, bool throwExceptionIfNotStarted = true)
        {
            if (throwExceptionIfNotStarted && !watch.IsRunning)
                throw new ArgumentException("Stopwatch must be running!", nameof(watch));

            return watch.Elapsed > folderExistsRetryDuration;
        }

        /// <summary>
        /// ProgramData and UserProfile map to an SEE_EMS subfolder of the matching Windows special
        /// folder (machine-wide application data or the current user's profile).
        /// </summary>
        public string GetTempRootFolderPath(TempRootFolderType tempRootFolderType)
        {
            Trace.LogEnter(nameof(ConfigurationHelper), nameof(GetTempRootFolderPath),
                            "tempRootFolderType: {0}", tempRootFolderType);

            // Values outside the three handled members, such as an integer cast to the enum, fall
            // through to the UserProfile path below.
            switch (tempRootFolderType)
            {
                case TempRootFolderType.ProgramData:
                    return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SEE_EMS");
                case TempRootFolderType.UserProfile:
                    return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "SEE_EMS");
                case TempRootFolderType.Custom:
                    // This is the configured custom path, which is empty unless the
                    // configuration's own type was Custom.
                    return _CustomTempRootFolderPath;
            }
            //Default, when enum is not valid, default to UserProfile
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "SEE_EMS");
        }

        /// <summary>
        /// Probes a temp root in stages and stops at the first failure, returning the resolved path
        /// with Successful false. A custom path must be non-blank and pass
        /// DirectoryHelper.validateUNCPath. The folder must exist or be creatable within 1000 ms, a
        /// new subfolder must be creatable, and a file in it must be written, read back and
        /// deleted. Finally the subfolder must be removed, and only then is Successful true.
        /// </summary>
        public TempRootFolderValidationResult ValidateSpecificTempRootFolderPath(TempRootFolderType tempRootFolderType)
        {
            Trace.LogEnter(nameof(ConfigurationHelper), nameof(ValidateSpecificTempRootFolderPath),
                            "tempRootFolderType: {0}", tempRootFolderType);

            string tempRootFolderPath = GetTempRootFolderPath(tempRootFolderType);

            //validation for Custom
            if (tempRootFolderType == TempRootFolderType.Custom)
            {
                if (string.IsNullOrWhiteSpace(tempRootFolderPath))
                {
                    Trace.LogError("CustomTempRootFolderPath configuration value is empty or not set!", null);
                    return new TempRootFolderValidationResult(false, tempRootFolderPath);
                }
                if (!ValdeZa.SpeechExec.Common.Utility.DirectoryHelper.validateUNCPath(tempRootFolderPath))
                {
                    Trace.LogError("CustomTempRootFolderPath configuration value is not a valid UNC path!", null);
                    return new TempRootFolderValidationResult(false, tempRootFolderPath);
                }
            }
            //validation for TempRootFolder existence
            CoreIOOperation fileOperation = ObjectFactory.GetInstance<CoreIOOperation>();
            // A missing folder is not an error by itself: the method tries to create it, so a
            // successful validation can leave a newly created temp root behind.
            if (!fileOperation.DirectoryExists(tempRootFolderPath, 1000))
            {
                if (!fileOperation.DirectoryCreateWithTimeOut(tempRootFolderPath, 1000))
                {
                    Trace.LogError("Unable to create TempRootFolderPath: " + tempRootFolderPath + "!", null);
                    return new TempRootFolderValidationResult(false, tempRootFolderPath);
                }
            }
            //validation for NewFolder creation under TempRootFolderPath
            //with using random subfolder for this test
            string randomSubfolderNameUnderTempRootPath = System.IO.Path.Combine(tempRootFolderPath, ValdeZa.SpeechExec.Common.Utility.IncidentHelper.GenerateRandom8CharString());
            // A freshly named subfolder makes the probe test creation of a new folder rather than
            // reuse of an existing one.
            if (!fileOperation.DirectoryCreateWithTimeOut(randomSubfolderNameUnderTempRootPath, 1000))
            {
                Trace.LogError("Unable to create subfolder in TempRootFolderPath: " + tempRootFolderPath + "!", null);
                return new TempRootFolderValidationResult(false, tempRootFolderPath);
            }
            //validation for file write/read/delete under TempRootFolderPath
            //with using test.tmp file with text content
            string fullTempFilePath = System.IO.Path.Combine(randomSubfolderNameUnderTempRootPath, "test.tmp");
            // Fixed text used only to prove write and read access; the content read back is not
            // compared.
            string tempFileContent = "egy aprocska kalapocska, benne csacska macska mocska";
            try
            {
                // If writing succeeds but reading or deleting fails, the method returns before
                // cleanup, leaving the file and the probe subfolder in place.
                System.IO.File.WriteAllText(fullTempFilePath, tempFileContent);
                System.IO.File.ReadAllText(fullTempFilePath);
                System.IO.File.Delete(fullTempFilePath);
            }
            catch (Exception ex)
            {
                Trace.LogError("Unable to write temp file in TempRootFolderPath: " + tempRootFolderPath + "!", ex);
                return new TempRootFolderValidationResult(false, tempRootFolderPath);
            }

            //remove test subfolder
            try
            {
                // The delete is recursive; failing to remove the probe folder fails the whole
                // validation even though all file checks passed.
                System.IO.Directory.Delete(randomSubfolderNameUnderTempRootPath, true);
            }
            catch (Exception ex)
            {
                Trace.LogError("Unable to delete subfolder from TempRootFolderPath: " + tempRootFolderPath + "!", ex);
                return new TempRootFolderValidationResult(false, tempRootFolderPath);
            }

            return new TempRootFolderValidationResult(true, tempRootFolderPath);
        }

        /// <summary>
        /// Must run inside a WCF operation, because it reads the To address of the current request
        /// message, and OperationContext.Current is null elsewhere.
        /// </summary>
        public static string GetBaseURL(ValdeZa.SpeechExec.Internal.EMSUrlType urlType)
        {
            string endPointURLtmp = OperationContext.Current.RequestContext.RequestMessage.Headers.To.ToString();
            if (urlType == ValdeZa.SpeechExec.Internal.EMSUrlType.StorageAccount)
            {
                int IndexStart = endPointURLtmp.IndexOf("/WebDriveServer.svc/SELiveServiceAddress");
                if (IndexStart != -1)
                {
                    endPointURLtmp = endPointURLtmp.Remove(IndexStart);
                }
                // IndexOf(':') finds the scheme colon, and +3 skips the colon and the two slashes.
                return endPointURLtmp.Substring(endPointURLtmp.IndexOf(':') + 3) + "/seeazstorage/";
            }
            else if (urlType == ValdeZa.SpeechExec.Internal.EMSUrlType.Regional)
            {
                int IndexStart = endPointURLtmp.IndexOf("/SELiveBroker.svc");
                if (IndexStart != -1)
                {
                    endPointURLtmp = endPointURLtmp.Remove(IndexStart);
                }
                return endPointURLtmp;
            }
            // Any other URL type gets the request address unchanged.
            return endPointURLtmp;

        }

    }
    /// <summary>
    /// Outcome of ValidateSpecificTempRootFolderPath; it carries the resolved path even on failure,
    /// so callers can report which folder was rejected.
    /// </summary>
    public class TempRootFolderValidationResult
    {
        /// <summary>
        /// Private setters mean the values can only be set through the constructor.
        /// </summary>
        public bool Successful { get; private set; }
        public string TempRootFolderPath { get; private set; }
        public TempRootFolderValidationResult(bool isSuccess, string tempRootFolderPath)
        {
            this.Successful = isSuccess;
            this.TempRootFolderPath = tempRootFolderPath;
        }
    }
}
