using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Dictation.Licensing;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using ValdeZa.SpeechExec.Dictation.Licensing.WebLicensing;
using Xunit;

namespace GALNENIA.SpeechExec.Dictation.Tests
{
    /// <summary>
    /// The dictation object's licence controller, as SpeechExecDictation.Initialize asks it for the
    /// licence before it builds the recorder. (Mono cannot create the dictation object, whose recorder
    /// window is WPF, nor compile the recording check that reads its mode; the request does not reach it.)
    /// </summary>
    public class LicensingTests
    {
        [Fact]
        public void WithNoLicenceInstalledTheRecordersLicenceRequestIsRefused()
        {
            var licensing = new LicenseController(null);

            Assert.Throws<WebLicenseNotFoundException>(() => ((IEnterpriseLicensing)licensing).RequestLicense());
            // A SpeechExec 3.x dictate licence id is asked of the USB Smart Key, and none is connected.
            Assert.Throws<DongleNotFoundException>(() => ((ISpeechExecLicensing)licensing).RequestLicense(65537));
        }
    }
}
