/*
 * Drives the SR service's start against the shared SEERoot and asserts on the text it prints to
 * the console. Each test writes a profile that breaks one check, or none, starts the server, and
 * expects a PreconditionFailedException. It then checks which SUCCESS, FAILURE and WARNING lines
 * appear, showing that the run stops at the first failed check. Console output is redirected for
 * the lifetime of each test instance and restored in Dispose. One test also checks that a second
 * SingleInstance is refused.
 */
using System;
using System.IO;
using System.Reflection;
using SEEDNSSrServerImpl;
using SEEDNSSrServerImpl.Exceptions;
using SEEDNSSrServerImpl.Licensing;
using SEESRServerCommon.Logging;
using SEESRServerCommon.Server.Helpers;
using SEESRServiceExe;
using ValdeZa.SpeechExec.Common.SystemSettings;
using Microsoft.Win32;
using Xunit;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// The start of the SR service: the common checks, then the Dragon server's own, each reported, the run stopping at
    /// the first that fails; the license check stays in force (no license server answers here), and the warnings are
    /// checked behind it.
    /// </summary>
    [Collection("SR server")]
    public class StartUpTests : SRServerSeeRoot
    {
        private const int NoLicenseServerPort = 24263;
        /// <summary>
        /// Everything the server prints goes into this writer; the original Console.Out is kept so
        /// Dispose can restore it for later tests.
        /// </summary>
        private readonly StringWriter _console = new StringWriter();
        private readonly TextWriter _stdout = Console.Out;

        public StartUpTests()
        {
            Console.SetOut(_console);
        }

        public override void Dispose()
        {
            Console.SetOut(_stdout);
            base.Dispose();
        }

        /// <summary>
        /// This returns the whole console text captured since the test began, so output from checks
        /// the test ran beforehand is included too. Stop is called even though Start threw, to
        /// release whatever Start had set up.
        /// </summary>
        private string StartDragonServer()
        {
            var server = new SRServiceFactory().CreateSRService();
            Assert.IsType<SRSServerMain>(server);
            Assert.Throws<PreconditionFailedException>(() => server.Start());
            server.Stop();
            return _console.ToString();
        }

        [Fact]
        public void TheStartPrintsEachCheckUpToTheRefusedLicense()
        {
            WriteProfile(InputFolder, "127.0.0.1", NoLicenseServerPort);
            // The common checks are run and asserted on their own first, to show they pass with
            // this profile before the full start is tried.
            Assert.True(new PreconditionsHelper().CheckBlockingPreconditions(new EventLogger(), new CommonPreconditions(null).GetCommonPreconditionFunctions()));

            string report = StartDragonServer();

            // Each entry is a prefix of the printed check name, so "Check if the SR Server input
            // folder" matches however the line goes on.
            foreach (string check in new[] { "Check presence and value of SEERoot key in Registry", "Check validity and integrity of SEERoot",
                "Locating XML profile with proper XML filename", "Opening XML profile", "Check if the SR Server input folder", "Reading typist-role license server settings" })
            {
                Assert.Contains("SUCCESS: " + check, report);
            }
            Assert.Contains("FAILURE: Requesting an SRServiceForDragon type license", report);
            // The Dragon engine step comes after licensing, so its absence confirms the run
            // stopped at the refused license.
            Assert.DoesNotContain("Creating a Dragon engine object", report);
            Assert.DoesNotContain("WARNING:", report);
        }

        [Fact]
        public void BehindTheLicenseAMissingSmtpProfileIsReportedAndTheStartGoesOn()
        {
            WriteProfile(InputFolder, "127.0.0.1", NoLicenseServerPort);
            StartDragonServer();

            new SEEDNSSrServerImpl.Helpers.PreconditionsHelper(new SRServiceLicenseManager()).CheckNonBlockingPreconditions();

            string report = _console.ToString();
            Assert.Contains("WARNING: Check if an SMTP email delivery profile is specified in user settings with the name: SRServer_SMTP - FAILURE", report);
            // With no SMTP profile there is nothing to log on with, so no logon attempt is
            // expected.
            Assert.DoesNotContain("Try to perform a logon", report);
            Assert.Contains("WARNING: Check if the SRServer-specific dictation property definitions exist in the DictPropConfig.xml - SUCCESS", report);
            Assert.Contains("WARNING: Check mail registry settings", report);
        }

        [Fact]
        public void AnInputFolderThatCannotBeWrittenStopsTheStart()
        {
            // This subfolder is never created, so the input-folder check fails and licensing is
            // never reached.
            WriteProfile(Path.Combine(InputFolder, "missing"), "127.0.0.1", NoLicenseServerPort);

            string report = StartDragonServer();

            Assert.Contains("FAILURE: Check if the SR Server input folder", report);
            Assert.DoesNotContain("Requesting an SRServiceForDragon", report);
        }

        [Fact]
        public void ALicenseServerMustBeSet()
        {
            // An empty server name fails the settings read before any license request is made.
            WriteProfile(InputFolder, "", NoLicenseServerPort);

            string report = StartDragonServer();

            Assert.Contains("FAILURE: Reading typist-role license server settings", report);
            Assert.DoesNotContain("Requesting an SRServiceForDragon", report);
        }

        [Fact]
        public void WithoutSEERootNothingElseIsChecked()
        {
            // This removes the value the base constructor wrote, so the very first common check
            // has nothing to find.
            CommonRegistrySettings.CommonInstance.DeleteRegValue(Registry.LocalMachine, CommonRegistrySettings.REGVALUE_SPEECHEXEC_SEE_ROOT, false);

            Assert.False(new PreconditionsHelper().CheckBlockingPreconditions(new EventLogger(), new CommonPreconditions(null).GetCommonPreconditionFunctions()));

            Assert.Contains("FAILURE: Check presence and value of SEERoot key in Registry", _console.ToString());
            Assert.DoesNotContain("Check validity and integrity of SEERoot", _console.ToString());
        }

        [Fact]
        public void ASecondInstanceIsRefused()
        {
            // IsFirst is not public, so it is read through reflection. Both instances are alive at
            // once, so the second one sees the first one's claim.
            PropertyInfo isFirst = typeof(SingleInstance).GetProperty("IsFirst", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var first = new SingleInstance())
            using (var second = new SingleInstance())
            {
                Assert.True((bool)isFirst.GetValue(first));
                Assert.False((bool)isFirst.GetValue(second));
            }
        }
    }
}
