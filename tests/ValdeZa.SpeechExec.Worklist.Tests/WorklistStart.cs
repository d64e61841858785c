using System;
using System.Collections.Generic;
using Xunit.Abstractions;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using Xunit;

using CommonUserSettings = ValdeZa.SpeechExec.Common.UserSettings.UserSettings;

[assembly: TestCollectionOrderer("ValdeZa.SpeechExec.Worklist.Tests.WorklistFirst", "ValdeZa.SpeechExec.Worklist.Tests")]

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    [CollectionDefinition("Worklist")]
    public class WorklistCollection
    {
    }

    /// <summary>
    /// The worklist's tests run first: under Mono, once anything has tried to lay out the main window's type (its
    /// toolbar host is WPF), the methods that name it can't be compiled any more; the worklist's start names it
    /// (FormManager) before that happens, as the program does.
    /// </summary>
    public class WorklistFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.EndsWith("Worklist") ? 0 : 1);
        }
    }

    /// <summary>
    /// The worklist as initializeWLInstance brings it up, step by step up to the main window (which hosts WPF and
    /// can't be made under Mono): the installation's system defaults, dictation property configuration and supported
    /// formats, named in the registry as the installer does; then the group settings, environment, new user settings
    /// (as an unattended start makes them), functionalities, dictation controller and folder data.
    /// </summary>
    public sealed class WorklistStart : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "worklist-" + Guid.NewGuid().ToString("N")).ToLower();
        public readonly string UserName = Environment.UserName;

        public WorklistStart(Action<UserSettController> userSettings = null)
        {
            if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            Directory.CreateDirectory(Root);
            // initializeInstance's first step (the method itself takes a WPF window, which Mono can't load).
            typeof(WorklistMainClass).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new WorklistMainClass());
            AppType.I.SetAppTypeAndRoleForCommon(WorklistMainClass.AppType, RoleInfo.IsAuthor, false, false);
            CommonRegistrySettings.initialize(false, WorklistMainClass.AppType, RoleInfo.UserRole, false, ManagerAppType.NONE);

            // The system defaults, dictation property configuration and supported formats of the installation.
            string sysFile = Path.Combine(Root, "GALNENIA.SpeechExec.SystemDefaultSettings.xml");
            string propFile = Path.Combine(Root, "GALNENIA.SpeechExec.DictationPropConfiguration.xml");
            string formatsFile = Path.Combine(Root, "GALNENIA.SpeechExec.SupportedAudioFormats.xml");
            SysSettingsController.CreateNewSystemSettings(sysFile).saveToFile(sysFile);
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", propFile);
            SupportedAudioFormats.writeToFile(formatsFile, new[] { SupportedAudioFormats.QUALITYPLAY });

            // What the installer of the edition writes into the registry.
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                foreach (var value in new[] { "Path", "SystemDefFile", "DictationCfgFile", "SupportedAudioFormatsFile" }
                    .Zip(new[] { AppDomain.CurrentDomain.BaseDirectory, sysFile, propFile, formatsFile }, Tuple.Create))
                {
                    key.SetValue(value.Item1, value.Item2);
                }
            }

            GroupSettingsManager.Deinitialize();
            GroupSettingsManager.Initialize();
            if (!GroupSettingsManager.I.SystemDefaultSettingsFileAcquired)
                GroupSettingsManager.I.GetSystemDefaultSettingsFile(UserName, RoleInfo.UserRole);
            SysSettingsController.Reinitialize(GroupSettingsManager.I.SystemDefaultSettingsFile, false);
            SpeechExecEnvironment.initialize(GroupSettingsManager.I.SystemDefaultSettingsFile, GroupSettingsManager.I.DictPropConfigFile,
                GroupSettingsManager.I.SupportedAudioFormatsFile, GroupSettingsManager.I.CentralUserConfigDirectoryPath, UserName, "");
            LanguageSettingsHelper.Initialize();

            FormManager.initialize();
            // No central copy of the user's settings (no SEE root): the unattended start's switch makes new ones.
            WorklistMainClass.CommandLineInfo = new CommandLineParameters();
            WorklistMainClass.CommandLineInfo.ParseCommandLineString(" /suppress_profile_missing_warning ");
            UserSettController.initialize(DirectoryHelper.USER_ROOT_FOLDER, UserName + ".xml", RoleInfo.UserRole);
            userSettings?.Invoke(UserSettController.I);
            // Here the program asks for its licence and makes the recorder (PlayRecController, DPMController): the
            // recorder's dictation object holds a WPF window, which Mono can't load. The tests begin behind it.
            LocalPreferencesManager.create();
            FunctionalityController.initialize();
            Assert.True(WorklistMainClass.initDictContWrapper());
            FolderDSManager.initialize();
        }

        public void Dispose()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY))
            {
                foreach (string value in new[] { "Path", "SystemDefFile", "DictationCfgFile", "SupportedAudioFormatsFile" })
                    key.DeleteValue(value, false);
            }
            // deinitializeWLInstance's steps for what was brought up; the FormManager stays, as it does for the process.
            FolderDSManager.deinitialize();
            MainGridController.deinitialize();
            UserSettController.deinitialize();
            DictContWrapper.deinitialize();
            GroupSettingsManager.Deinitialize();
            SpeechExecEnvironment.deinitialize();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
