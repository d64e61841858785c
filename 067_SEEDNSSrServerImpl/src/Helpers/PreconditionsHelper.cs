/*
 * Runs the server's start-up checks and records each one as a named step with a status, an
 * optional exception and timings. Blocking checks run in a fixed order and stop at the first
 * failure, because later checks use state that earlier ones set up: the registry settings, the
 * group settings and the global user settings controller. CheckBlockingPreconditions returns false
 * if any step failed, and it writes every step to the trace and console and every failure to the
 * event log. CheckNonBlockingPreconditions only prints warnings, and it reads the user settings
 * that the blocking run loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using EASendMail;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.Dragon.ProductInfo;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Shared;
using SEEDNSSrServerImpl.Licensing;
using SEEDNSSrServerImpl.Logging;
using SEEDNSSrServerImpl.Settings;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;

namespace SEEDNSSrServerImpl.Helpers
{
    /// <summary>
    /// This class provides functions to check whether the SR Server can start successfully.
    /// </summary>
    public class PreconditionsHelper
    {
        /// <summary>
        /// Supplied by the caller and used only by the license request step.
        /// </summary>
        private SRServiceLicenseManager _licenseManager;


        public PreconditionsHelper(SRServiceLicenseManager licenseManager)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "PreconditionsHelper");
            _licenseManager = licenseManager;
        }


        /// <summary>
        /// Returns true only when no collected step failed. Collection stops at the first failure,
        /// so the array holds the steps that succeeded and at most one failed step, which is the
        /// last one.
        /// </summary>
        public bool CheckBlockingPreconditions(EventLogger eventLogger)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckBlockingPreconditions");

            // Collect all blocking preconditions and log every step.
            // Log an error for every failure.

            var blockingPreconditions = CollectBlockingPreconditions();
            foreach (var step in blockingPreconditions)
            {
                // Both timestamps include milliseconds. For example, a successful registry check
                // gives a line starting "SUCCESS: Check presence and value of SEERoot key in
                // Registry [Start:".
                var message = step.Status.ToString().ToUpper() + ": " + step.Name + " [Start:" + step.StartTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + " End:" + step.EndTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]";
                if (step.Exception != null)
                {
                    message += "\n\n" + step.Exception.ToString();
                }

                Trace.LogUsage(message);
                Console.WriteLine(message);
                // eventLogger may be null, and failures then go only to the trace and console.
                if (step.Status == PreconditionStatus.Failure)
                {
                    // Log errors as well.
                    if (eventLogger != null)
                    {
                        eventLogger.LogError(message);
                    }
                }
            }

            // Any precondition failures?
            if (blockingPreconditions.Any(x => x.Status == PreconditionStatus.Failure))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every step is printed with a WARNING prefix and its status, including steps that
        /// succeeded. Nothing is returned, so these results never stop start-up. Exceptions are
        /// written to the error trace.
        /// </summary>
        public void CheckNonBlockingPreconditions()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckNonBlockingPreconditions");

            // Log every step.
            // No need to check for errors - this is already covered by the previous function.

            var nonBlockingPreconditions = CollectNonBlockingPreconditions();
            foreach (var step in nonBlockingPreconditions)
            {
                Trace.LogUsage("WARNING: " + step.Name + " - " + step.Status.ToString().ToUpper());
                Console.WriteLine("WARNING: " + step.Name + " - " + step.Status.ToString().ToUpper());
                if (step.Exception != null)
                {
                    Trace.LogError(step.Exception.ToString());
                }
            }
        }

        /// <summary>
        /// Initializes the common registry settings for the server application type before reading
        /// SEERoot. It must run first, because later steps read
        /// CommonRegistrySettings.CommonInstance.
        /// </summary>
        private SRServerPrecondition CheckSEERootInRegistry()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckSEERootInRegistry");

            var name = "Check presence and value of SEERoot key in Registry";
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            // A null or empty SEERoot fails the step without an exception.
            if (string.IsNullOrEmpty(CommonRegistrySettings.CommonInstance.SEERoot))
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        private SRServerPrecondition CheckSEERootValidity()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckSEERootValidity");

            var name = "Check validity and integrity of SEERoot";
            var seeRoot = CommonRegistrySettings.CommonInstance.SEERoot;
            try
            {
                // Validation reports problems by throwing, and any exception becomes a failure
                // step that carries it.
                SEERootDirHelper.ValidateSEERootDirectoryElement(seeRoot, SEERootDirElementEnum.SEE_ROOT_DIRECTORY, 15);
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Sets the application type, then initializes the group settings and the speech
        /// environment for the current Windows user. These set the GroupSettingsManager paths that
        /// the user settings and folder checks read afterwards.
        /// </summary>
        private SRServerPrecondition CheckXmlProfileValidity()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckXmlProfileValidity");

            var name = "Locating XML profile with proper XML filename";
            var windowsUserName = GetWindowsUserName();
            try
            {
                AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.SRSERVER, false, true, false);

                GroupSettingsManager.Initialize();

                SpeechExecEnvironment.initialize(GroupSettingsManager.I.SystemDefaultSettingsFile, GroupSettingsManager.I.DictPropConfigFile,
                    GroupSettingsManager.I.SupportedAudioFormatsFile,
                    GroupSettingsManager.I.CentralUserConfigDirectoryPath, windowsUserName, null);
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Loads the user's XML file from the central user config directory and installs it as the
        /// global user settings controller. Every later check that reads UserSettingsController.I
        /// depends on this step. For an account DOMAIN\srsvc, the file name is srsvc.xml.
        /// </summary>
        private SRServerPrecondition CreateUserSettingsController()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CreateUserSettingsController");

            var name = "Opening XML profile";
            var windowsUserName = GetWindowsUserName();
            try
            {
                var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, null);
                userSettings.initFromFile(Path.Combine(GroupSettingsManager.I.CentralUserConfigDirectoryPath, windowsUserName + ".xml"));
                UserSettingsController.Initialize(userSettings);
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Fails when the queue folder setting is null or empty, or when writing, reading back or
        /// deleting a test file there throws. The step name includes both the user and group XML
        /// file names, so the log shows which profiles were used.
        /// </summary>
        private SRServerPrecondition CheckSRServerInputFolderValidity()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckSRServerInputFolderValidity");

            var userXml = GetWindowsUserName() + ".xml";
            var groupXml = Path.GetFileName(GroupSettingsManager.I.SystemDefaultSettingsFile);
            var name = "Check if the SR Server input folder is specified in the XML profile and writable by the service. User xml: " + userXml + ", Group xml: " + groupXml;
            var srServerInputFolderPath = UserSettingsController.I.GetStringItem(SettingIDs.SR_QueueForEnterpriseFolder).Value;
            if (!string.IsNullOrEmpty(srServerInputFolderPath))
            {
                // Test writing the queue folder.
                var testFile = Path.Combine(srServerInputFolderPath, "test.tmp");
                var testContent = "egy aprocska kalapocska, benne csacska macska mocska";
                try
                {
                    // Writing, reading and deleting a file shows the service account can use the
                    // folder. On success the test file is removed again.
                    File.WriteAllText(testFile, testContent);
                    // Read the test file.
                    File.ReadAllText(testFile);
                    // Delete the test file.
                    File.Delete(testFile);
                }
                catch (Exception ex)
                {
                    return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
                }
            }
            else
            {
                // SR Server input folder path is not specified.
                return new SRServerPrecondition(name, PreconditionStatus.Failure);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Applies only when IsDragonDMPE4EUAndRunningInlocal is true. In that case the custom
        /// Dragon profile folder setting must be enabled, otherwise the step fails with a newly
        /// created exception that carries the message. Every other Dragon setup passes.
        /// </summary>
        private SRServerPrecondition CheckDMPE4EULocalCompatibility()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), nameof(CheckDMPE4EULocalCompatibility));

            var name = "Check if DMPE4 non-US version is detected that the required 'use custom Dragon profile folder path' setting is enabled";
            try
            {
                var isDragonDMPE4EUAndRunningInlocal = IsDragonDMPE4EUAndRunningInlocal();
                Trace.LogUsage("IsDragonDMPE4EUAndRunningInlocal = " + isDragonDMPE4EUAndRunningInlocal);
                if (isDragonDMPE4EUAndRunningInlocal)
                {
                    // Check if the 'use custom dragon profile folder path' feature is enabled.
                    var useCustomDragonProfileFolderPathForSrServer = UserSettingsController.I.GetBoolItem(SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath).BoolValue;
                    Trace.LogUsage("UseCustomDragonProfileFolderPathForSrServer: " + useCustomDragonProfileFolderPathForSrServer);
                    if (!useCustomDragonProfileFolderPathForSrServer)
                    {
                        var message = "DMPE 4 non-US version detected in local mode, but 'use custom Dragon profile folder path' is not enabled!";
                        return new SRServerPrecondition(name, PreconditionStatus.Failure, new Exception(message));
                    }
                }
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Checks the folder only when both the EU local condition and the custom path setting are
        /// true. The path must then pass DirectoryHelper.directoryExistsWithTimeout, and the path
        /// is traced only after it passes.
        /// </summary>
        private SRServerPrecondition CheckCustomDragonProfileFolderPathValidityIfFeatureIsEnabled()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), nameof(CheckCustomDragonProfileFolderPathValidityIfFeatureIsEnabled));

            var name = "Check the validity of the custom Dragon profile folder path if the feature is enabled";
            try
            {
                var isDragonDMPE4EUAndRunningInlocal = IsDragonDMPE4EUAndRunningInlocal();
                Trace.LogUsage("IsDragonDMPE4EUAndRunningInlocal = " + isDragonDMPE4EUAndRunningInlocal);
                var useCustomDragonProfileFolderPathForSrServer = UserSettingsController.I.GetBoolItem(SettingIDs.SR_Server_Dragon_UseCustomDragonProfileFolderPath).BoolValue;
                Trace.LogDebug("UseCustomDragonProfileFolderPathForSrServer: " + useCustomDragonProfileFolderPathForSrServer);
                if (isDragonDMPE4EUAndRunningInlocal & useCustomDragonProfileFolderPathForSrServer)
                {
                    var path = UserSettingsController.I.GetStringItem(SettingIDs.SR_Server_Dragon_CustomDragonProfileFolderPath).Value;
                    if (!DirectoryHelper.directoryExistsWithTimeout(path))
                    {
                        var message = "Custom Dragon profile folder path is enabled, but the set path is invalid / unreachable!";
                        return new SRServerPrecondition(name, PreconditionStatus.Failure, new Exception(message));
                    }

                    Trace.LogUsage("CustomDragonProfileFolderPathForSRServer: " + path);
                }
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// True only for Dragon Medical One flagged as the EU DMPE4 version while the Dragon
        /// wrapper is not using roaming. Both Dragon profile folder checks call this separately.
        /// </summary>
        private bool IsDragonDMPE4EUAndRunningInlocal()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), nameof(IsDragonDMPE4EUAndRunningInlocal));

            if (SingletonManager.DragonEnvironment.DragonProductInfo.DragonProduct == DragonProductType.DRAGON_MEDICAL_ONE
                && SingletonManager.DragonEnvironment.DragonProductInfo.IsDMPE4VersionEU
                && !SingletonManager.DragonWrapper.IsRoamingUsed)
            {
                Trace.LogUsage("Inner - IsDragonDMPE4EUAndRunningInlocal = true");
                return true;
            }

            Trace.LogUsage("Inner - IsDragonDMPE4EUAndRunningInlocal = false");
            return false;
        }

        /// <summary>
        /// Fails only when the license server name is null or empty.
        /// </summary>
        private SRServerPrecondition ValidateLicenseServerSettings()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "ValidateLicenseServerSettings");

            var name = "Reading typist-role license server settings from XML profile";
            var serverName = UserSettingsController.I.GetStringItem(SettingIDs.Enterprise_LicenseServerName).Value;
            var serverPort = UserSettingsController.I.GetIntItem(SettingIDs.Enterprise_LicenseServerPort).IntValue;
            if (string.IsNullOrEmpty(serverName))
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// Runs after the license server check has confirmed a server name. Any exception from the
        /// license manager becomes a failure step.
        /// </summary>
        private SRServerPrecondition RequestSRServiceLicense()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "RequestSRServiceLicense");

            var name = "Requesting an SRServiceForDragon type license from the specified license server";
            try
            {
                _licenseManager.RequestLicense();
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }

        /// <summary>
        /// The two Dragon profile folder checks that follow read the same shared wrapper and
        /// product information.
        /// </summary>
        private SRServerPrecondition CreateDragonEngineObject()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CreateDragonEngineObject");

            var name = "Creating a Dragon engine object to test whether Dragon is available";
            try
            {
                SingletonManager.DragonWrapper.InitializeEngine();
            }
            catch (Exception ex)
            {
                return new SRServerPrecondition(name, PreconditionStatus.Failure, ex);
            }

            return new SRServerPrecondition(name, PreconditionStatus.Success);
        }


        /// <summary>
        /// Runs each check in array order and stamps the start and end times around each call. It
        /// returns as soon as one check fails, so no check runs after an earlier failure. For
        /// example, if CreateUserSettingsController fails, the result holds four steps and the
        /// input folder, license and Dragon checks are skipped.
        /// </summary>
        private SRServerPrecondition[] CollectBlockingPreconditions()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CollectBlockingPreconditions");

            var list = new List<SRServerPrecondition>();
            Func<SRServerPrecondition>[] functions = {
                CheckSEERootInRegistry,
                CheckSEERootValidity,
                CheckXmlProfileValidity,
                CreateUserSettingsController,
                CheckSRServerInputFolderValidity,
                ValidateLicenseServerSettings,
                RequestSRServiceLicense,
                CreateDragonEngineObject,
                CheckDMPE4EULocalCompatibility,
                CheckCustomDragonProfileFolderPathValidityIfFeatureIsEnabled
            };
            foreach (var function in functions)
            {
                var startTime = DateTime.Now;
                var result = function.Invoke();
                result.StartTime = startTime;
                result.EndTime = DateTime.Now;
                list.Add(result);
                if (result.Status == PreconditionStatus.Failure)
                {
                    return list.ToArray();
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Adds one step when the SRServer_SMTP profile is missing. When it exists, it adds two
        /// steps: its presence and a connection test.
        /// </summary>
        private void CheckEmailProfileValidity(List<SRServerPrecondition> prereqs)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckEmailProfileValidity");

            var eMailProfileCollection = UserSettingsController.I.GetProfileColl(SettingIDs.WL_EMailProfiles);
            var name = "Check if an SMTP email delivery profile is specified in user settings with the name: SRServer_SMTP";
            // A null collection counts as a missing profile.
            if (eMailProfileCollection == null || !eMailProfileCollection.Exists("SRServer_SMTP"))
            {
                AddStep(prereqs, name, PreconditionStatus.Failure);
                return;
            }

            AddStep(prereqs, name, PreconditionStatus.Success);


            // We found the specified email profile by name. Let's test it.            
            name = "Try to perform a logon to the specified SMTP email server";
            var eMailProfile = eMailProfileCollection["SRServer_SMTP"] as EMailProfileBase;
            try
            {
                var deliveryHelper = new DeliveryHelper();
                deliveryHelper.TestConnection(eMailProfile);
                AddStep(prereqs, name, PreconditionStatus.Success);
            }
            catch (Exception ex)
            {
                // A connection failure is wrapped in SmtpServerException, with the original
                // HResult as text and the original message.
                AddStep(prereqs, name, PreconditionStatus.Failure, new SmtpServerException(ex.HResult.ToString(), ex.Message));
            }
        }

        /// <summary>
        /// Builds its own dictation property control from the group's DictPropConfig file. Any
        /// exception while loading or querying it fails the step.
        /// </summary>
        private void CheckDictationPropertyDefinitions(List<SRServerPrecondition> prereqs)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckDictationPropertyDefinitions");

            // Check if the SRServer-specific dictation property definitions exist in the DictPropConfig.xml.
            var name = "Check if the SRServer-specific dictation property definitions exist in the DictPropConfig.xml";
            try
            {
                var dictationPropertyControl = new DictationPropertyControl();
                dictationPropertyControl.Initialize(GroupSettingsManager.I.DictPropConfigFile);
                IDictationPropertyConfiguration configuration = null;
                dictationPropertyControl.GetDictationPropertyConfiguration(ref configuration);
                IDictationPropertyInformation[] propertyInformationArray = null;
                configuration.GetDictationPropertyInformationForAll(ref propertyInformationArray);
                // Passes when at least one defined property has either of the two SRServer
                // identifiers. It does not need both.
                if (propertyInformationArray.Any(x => StringHelper.compare(x.PropertyIdentifier, "SRServerRecognitionResultCode", true) || StringHelper.compare(x.PropertyIdentifier, "SRServerRecognitionResultText", true)))
                {
                    AddStep(prereqs, name, PreconditionStatus.Success);
                }
                else
                {
                    AddStep(prereqs, name, PreconditionStatus.Failure);
                }
            }
            catch (Exception ex)
            {
                AddStep(prereqs, name, PreconditionStatus.Failure, ex);
            }
        }

        /// <summary>
        /// Adds exactly one step. That step fails when the settings cannot be read or when
        /// AdminEmails is null, empty or whitespace. A missing language code is only traced.
        /// </summary>
        private void CheckMailRegSettings(List<SRServerPrecondition> prereqs)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckMailRegSettings");

            // AdminEmails is mandatory, CommunicationLanguageCode is optional.
            var name = "Check mail registry settings";
            var mailRegSettings = MailRegistrySettings.Instance;
            if (mailRegSettings.Read())
            {
                var isAdminEmailsSet = !string.IsNullOrWhiteSpace(mailRegSettings.AdminEmails);
                var isCommunicationLanguageCodeSet = !string.IsNullOrWhiteSpace(mailRegSettings.CommunicationLanguageCode);
                if (isAdminEmailsSet)
                {
                    AddStep(prereqs, name, PreconditionStatus.Success);
                }
                else
                {
                    AddStep(prereqs, name, PreconditionStatus.Failure);
                }

                Trace.Log("AdminEmails=" + mailRegSettings.AdminEmails);
                if (isCommunicationLanguageCodeSet)
                {
                    Trace.Log("CommunicationLanguageCode=" + mailRegSettings.CommunicationLanguageCode);
                }
                else
                {
                    Trace.Log("CommunicationLanguageCode is not set, using default value: en-US");
                }
            }
            else
            {
                AddStep(prereqs, name, PreconditionStatus.Failure);
            }
        }

        /// <summary>
        /// Runs all three checks in turn without stopping. Unless one of them throws, the result
        /// holds three or four steps, depending on the email checks.
        /// </summary>
        private SRServerPrecondition[] CollectNonBlockingPreconditions()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CollectNonBlockingPreconditions");

            var list = new List<SRServerPrecondition>();
            CheckEmailProfileValidity(list);
            CheckDictationPropertyDefinitions(list);
            CheckMailRegSettings(list);
            return list.ToArray();
        }

        /// <summary>
        /// Returns the account name without its domain part. For example, "DOMAIN\srsvc" gives
        /// "srsvc". A name without a backslash is returned unchanged, and only the first backslash
        /// splits the name.
        /// </summary>
        public static string GetWindowsUserName()
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "GetWindowsUserName");

            var ident = WindowsIdentity.GetCurrent();
            if (ident.Name.Contains('\\'))
            {
                return ident.Name.Substring(ident.Name.IndexOf('\\') + 1);
            }

            return ident.Name;
        }

        /// <summary>
        /// ex defaults to null for steps that carry no exception.
        /// </summary>
        void AddStep(List<SRServerPrecondition> list, string name, PreconditionStatus status, Exception ex = null)
        {
            list.Add(new SRServerPrecondition(name, status, ex));
        }
    }
}
