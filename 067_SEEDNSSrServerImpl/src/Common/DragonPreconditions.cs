using System;
using System.Collections.Generic;
using System.IO;
using SEESRServerCommon.Server.Helpers;
using System.Security.Principal;
using SEEDNSSrServerImpl.Licensing;
using SEEDNSSrServerImpl.Settings;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Shared;

namespace SEEDNSSrServerImpl.Common
{
    /// <summary>
    /// The Dragon SR server's blocking start-up checks, run after the common ones (SEERoot) in this order, each on what
    /// the one before set up: the XML profile, the SR input folder, the license server settings, an SRServiceForDragon
    /// license, and a Dragon engine object.
    /// </summary>
    public class DragonPreconditions
    {
        private readonly SRServiceLicenseManager _licenseManager;

        public DragonPreconditions(SRServiceLicenseManager licenseManager)
        {
            _licenseManager = licenseManager;
        }

        public IEnumerable<Func<Precondition>> GetPreconditionFunctions()
        {
            return new Func<Precondition>[] { OpenXmlProfile, CheckSRServerInputFolderValidity, ValidateLicenseServerSettings, RequestSRServiceLicense, CreateDragonEngineObject };
        }

        private static Precondition Run(string name, Func<bool> check)
        {
            try
            {
                return new Precondition(name, check());
            }
            catch (Exception ex)
            {
                return new Precondition(name, false, ex);
            }
        }

        private Precondition OpenXmlProfile()
        {
            var windowsUserName = GetWindowsUserName();
            return Run("Locating and opening XML profile " + windowsUserName + ".xml", () =>
            {
                AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.SRSERVER, false, true, false);
                GroupSettingsManager.Initialize();
                SpeechExecEnvironment.initialize(GroupSettingsManager.I.SystemDefaultSettingsFile, GroupSettingsManager.I.DictPropConfigFile,
                    GroupSettingsManager.I.SupportedAudioFormatsFile, GroupSettingsManager.I.CentralUserConfigDirectoryPath, windowsUserName, null);
                var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, null);
                userSettings.initFromFile(Path.Combine(GroupSettingsManager.I.CentralUserConfigDirectoryPath, windowsUserName + ".xml"));
                UserSettingsController.Initialize(userSettings);
                return true;
            });
        }

        /// <summary>The service account's name without its domain: the XML profile is "name.xml".</summary>
        public static string GetWindowsUserName()
        {
            var name = WindowsIdentity.GetCurrent().Name;
            return name.Substring(name.IndexOf('\\') + 1);
        }

        private Precondition CheckSRServerInputFolderValidity()
        {
            return Run("Check if the SR Server input folder is specified in the XML profile and writable by the service", () =>
            {
                var srServerInputFolderPath = UserSettingsController.I.GetStringItem(SettingIDs.SR_QueueForEnterpriseFolder).Value;
                if (string.IsNullOrEmpty(srServerInputFolderPath))
                {
                    return false;
                }

                var testFile = Path.Combine(srServerInputFolderPath, "test.tmp");
                File.WriteAllText(testFile, "egy aprocska kalapocska, benne csacska macska mocska");
                File.ReadAllText(testFile);
                File.Delete(testFile);
                return true;
            });
        }

        private Precondition ValidateLicenseServerSettings()
        {
            return Run("Reading typist-role license server settings from XML profile",
                () => !string.IsNullOrEmpty(UserSettingsController.I.GetStringItem(SettingIDs.Enterprise_LicenseServerName).Value));
        }

        private Precondition RequestSRServiceLicense()
        {
            return Run("Requesting an SRServiceForDragon type license from the specified license server", () =>
            {
                _licenseManager.RequestLicense();
                return true;
            });
        }

        private Precondition CreateDragonEngineObject()
        {
            return Run("Creating a Dragon engine object to test whether Dragon is available", () =>
            {
                SingletonManager.DragonWrapper.InitializeEngine();
                return true;
            });
        }
    }
}
