/*
 * Checks that CommonRegistrySettings reads, writes and deletes values below the edition's own key,
 * and writes nothing where that key is absent. The shared instance and the LocalMachine values are
 * process-wide, so the class joins the Globals collection. Every value it writes is removed in a
 * finally block, even when an assertion fails.
 */
using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    [Collection("Globals")]
    public class RegistrySettingsTests
    {
        public RegistrySettingsTests()
        {
            // Runs before each test, since xUnit builds a new instance per fact.
            EnterpriseAuthor.Start();
        }

        [Fact]
        public void ValuesAreReadAndWrittenUnderTheEditionsKey()
        {
            CommonRegistrySettings settings = CommonRegistrySettings.CommonInstance;
            Assert.Equal(@"SOFTWARE\Zentevik Speech\SpeechExec\EnterpriseDictate", settings.REGKEY_SPEECHEXEC_ROOT_KEY);
            Assert.Equal("SEEDict.exe", settings.AppExeName);

            // Opening and closing the installer key makes the edition's key exist under
            // LocalMachine. SetRegValue needs that key before it writes anything, as the second
            // test shows.
            EnterpriseAuthor.InstallerKey().Close();
            try
            {
                settings.SetRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT, "/srv/see-root");
                settings.SetRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, "http://127.0.0.1:21400/");

                Assert.Equal("/srv/see-root", settings.GetRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT));
                // SEERoot and SEEConfigServerURL read back the same values that SetRegValue
                // stored.
                Assert.Equal("/srv/see-root", settings.SEERoot);
                Assert.Equal("http://127.0.0.1:21400/", settings.SEEConfigServerURL);

                // After the delete, the value reads as null and the URL property as the empty
                // text. Deleting again with the last flag set throws ArgumentException, because
                // the value is gone.
                settings.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, true);
                Assert.Null(settings.GetRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL));
                Assert.Equal(CommonStrings.TEXT_EMPTY, settings.SEEConfigServerURL);
                Assert.Throws<ArgumentException>(() => settings.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL, true));
            }
            finally
            {
                EnterpriseAuthor.RemoveValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT);
                EnterpriseAuthor.RemoveValue(CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_CONFIG_SERVER_URL);
            }
        }

        [Fact]
        public void NothingIsWrittenWithoutTheEditionsKey()
        {
            // No installer creates the edition's key under HKEY_CLASSES_ROOT.
            CommonRegistrySettings settings = CommonRegistrySettings.CommonInstance;

            // The write returns without an exception, yet it stores no value and does not create
            // the key.
            settings.SetRegValue(Registry.ClassesRoot, "Probe", "value");

            Assert.Null(settings.GetRegValue(Registry.ClassesRoot, "Probe"));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(settings.REGKEY_SPEECHEXEC_ROOT_KEY));
        }
    }
}
