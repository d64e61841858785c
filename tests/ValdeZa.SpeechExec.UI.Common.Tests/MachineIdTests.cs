using System;
using Microsoft.Win32;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The machine ID that keys the licence data: the FlexNet activation request's machine number, or the ID
    /// made from domain, machine, user and machine GUID once a product has no usable request.
    /// </summary>
    public class MachineIdTests
    {
        private const string ActivationRequest = "<Request xmlns=\"urn:flexnet\"><RequestData><OriginData><UniqueMachineNumbers>" +
            "<UniqueMachineNumber><Type>1</Type><Value>ETH-0</Value></UniqueMachineNumber>" +
            "<UniqueMachineNumber><Type>2</Type><Value>FLEX-42</Value></UniqueMachineNumber>" +
            "</UniqueMachineNumbers></OriginData></RequestData></Request>";

        [Fact]
        public void TheActivationRequestsMachineIdKeysTheLicenceDataUntilAProductFallsBackToTheOwnId()
        {
            CommonRegistrySettings.initialize(false, WorklistAppType.PRO, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            string key = CommonRegistrySettings.CommonInstance.REGKEY_SPEECHEXEC_APPLIFECYCLE_KEY;
            try
            {
                MIDManager.QueryRequiredMachineID(ProductType.PD, "4c4c4544-0042", () => ActivationRequest);
                Assert.Equal("FLEX-42", MIDManager.MachineIDForSpeechProfile);

                // data kept under the FlexNet ID is read and handed back re-encrypted with the own ID
                string reencrypted = null;
                string old = Encryption.I.EncryptString("offline licence", "FLEX-42");
                Assert.Equal("offline licence", MIDManager.DecryptWithAppropriateMID(old, s => reencrypted = s));
                Assert.Equal("offline licence", MIDManager.DecryptWithAppropriateMID(reencrypted, s => throw new InvalidOperationException()));
                // (not always "": with a random IV, a wrong key now and then gives valid padding and so other bytes)
                Assert.NotEqual("x", MIDManager.DecryptWithAppropriateMID(Encryption.I.EncryptString("x", "another machine"), s => { }));

                // a request without a type 2 machine number: the product uses the own ID from now on
                MIDManager.QueryRequiredMachineID(ProductType.PT, "4c4c4544-0042", () => "<Request/>");
                string ownId = MIDManager.MachineIDForSpeechProfile;
                Assert.Equal(44, ownId.Length);
                Assert.Equal(ownId.ToUpperInvariant(), ownId);
                using (RegistryKey subkey = Registry.CurrentUser.OpenSubKey(key))
                {
                    Assert.Equal("NMID1", subkey.GetValue("PTMIDTYPE"));
                }
                Assert.Contains("<Value>" + ownId + "</Value>", FlexnetXmlParser.WriteMachineIDToActivationRequest(ActivationRequest));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }
    }
}
