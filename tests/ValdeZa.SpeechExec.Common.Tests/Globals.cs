using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    /// <summary>
    /// Tests that use the process-wide state of Common (AppType, CommonRegistrySettings,
    /// GroupSettingsManager) run one after another.
    /// </summary>
    [CollectionDefinition("Globals")]
    public class GlobalsCollection
    {
    }

    /// <summary>
    /// The program as an Enterprise author starts it: app type and the registry settings of the
    /// EnterpriseDictate edition. The edition's key is created as the installer would; values that
    /// a test sets are removed again.
    /// </summary>
    public static class EnterpriseAuthor
    {
        public static void Start()
        {
            AppType.I.SetAppTypeAndRoleForCommon(WorklistAppType.PRO, true, true, false);
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
        }

        public static RegistryKey InstallerKey()
        {
            return Registry.LocalMachine.CreateSubKey(CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_ROOT_KEY);
        }

        public static void RemoveValue(string name)
        {
            CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, name, false);
        }
    }
}
