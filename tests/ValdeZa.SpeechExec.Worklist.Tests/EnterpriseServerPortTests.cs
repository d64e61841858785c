/*
 * Checks that UpdateEnterpriseServerPortsIfNeeded fills in the license and backend server ports
 * for the given role when they are missing or zero. Another role's settings, whether set or
 * missing, stay untouched.
 */
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Configuration;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Worklist.Controllers;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    public class EnterpriseServerPortTests
    {
        [Fact]
        public void MissingOrZeroPortsGetTheDefaultsOnlyForTheRole()
        {
            var settings = new EntManSettings();
            int author = (int)enWorklistUserRoleEnum.Author;
            int transcriptionist = (int)enWorklistUserRoleEnum.Transcriptionist;
            settings.setItem(SettingIDs.Enterprise_BackendServerPort, "0", author);
            settings.setItem(SettingIDs.Enterprise_LicenseServerPort, "21800", transcriptionist);

            // The author's backend port is 0 and its license port is missing, so both get the
            // defaults. The transcriptionist's values stay as they were, including its missing
            // backend port.
            settings.UpdateEnterpriseServerPortsIfNeeded(enWorklistUserRoleEnum.Author);

            Assert.Equal("13667", settings.getItem(SettingIDs.Enterprise_LicenseServerPort, author).Value);
            Assert.Equal("49255", settings.getItem(SettingIDs.Enterprise_BackendServerPort, author).Value);
            Assert.Equal("21800", settings.getItem(SettingIDs.Enterprise_LicenseServerPort, transcriptionist).Value);
            Assert.Null(settings.getItem(SettingIDs.Enterprise_BackendServerPort, transcriptionist));
        }
    }
}
