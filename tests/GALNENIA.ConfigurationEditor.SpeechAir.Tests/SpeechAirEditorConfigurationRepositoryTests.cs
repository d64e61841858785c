/*
 * Tests how SpeechAirEditorConfigurationRepository.LoadValue turns an SDK configuration into
 * values the editor shows: WLANs and uninstallable apps become editor list types, and every other
 * name is returned as the SDK holds it. Repository subclasses the class only to reach its
 * protected static LoadValue. Context is a permissive SDK context. The second test checks that the
 * editor's strings are found in the resources, both through a typed property and by key.
 */
using System.Linq;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.SDK.Tests;
using Xunit;

namespace GALNENIA.ConfigurationEditor.SpeechAir.Tests
{
    /// <summary>The editor's view of a device's SDK configuration.</summary>
    public class SpeechAirEditorConfigurationRepositoryTests
    {
        private class Context : ISDKContext
        {
            public SpeechAirControlMode Mode => SpeechAirControlMode.MasterLockDisabled;
            public SpeechAirControlAccessMode AccessMode => SpeechAirControlAccessMode.SDKMode;
            public void ThrowIfNotMutable() { }
            public void TrackCallCount(string eventName) { }
        }

        /// <summary>Like the management software's repository, a subclass that loads current values.</summary>
        private class Repository : SpeechAirEditorConfigurationRepository
        {
            /// <summary>
            /// Forwards to the protected LoadValue. The tests pass null for the recorder
            /// configuration and read only OS names.
            /// </summary>
            public static T Load<T>(SpeechAirOSConfiguration os, ZentevikDictationRecorderConfiguration pdr, string name) => LoadValue<T>(os, pdr, name);
        }

        [Fact]
        public void LoadValueConvertsWLANsAndAppsForTheEditor()
        {
            var os = new SpeechAirOSConfiguration(new Context());
            new SpeechAirOSConfigurationProcessor().Process(os, TestFiles.ToStream(TestFiles.OSConfigOut()));
            // The added WLAN joins the one from the sample file, and the expected list puts it
            // first.
            os.WLANs.Add(new WLAN { SSID = "Home" }, false);

            var wlans = Repository.Load<InstalledWLANList>(os, null, "WLANs");
            Assert.Equal(new[] { "Home", "Office" }, wlans.Select(w => w.SSID));

            var apps = Repository.Load<InstalledAppList>(os, null, "UninstallApps").ToList();
            Assert.Equal(new[] { "Dictation Recorder", "Mail" }, apps.Select(a => a.DisplayName));
            // The converted app list keeps each app's version code and package name, not just its
            // display name.
            Assert.Equal(42, apps[0].VersionCode);
            Assert.Equal("com.example.mail", apps[1].PackageName);

            // other names are read from the SDK configuration as they are
            Assert.Equal("Dr. Miller", Repository.Load<string>(os, null, "OwnerInfo"));
            // An enum setting loaded as object keeps its enum type, so it compares equal to the
            // enum value.
            Assert.Equal(Language.de_DE, Repository.Load<object>(os, null, "Language"));
        }

        [Fact]
        public void EditorStringsComeFromTheResources()
        {
            Assert.Equal("Use Camera", Properties.Resources.Settings_OS_CameraEnabled);
            Assert.Equal("(GMT -10:00) Hawaii", Properties.Resources.ResourceManager.GetString("Settings_OS_TimeZone_GMT_minus1000_Hawaii"));
        }
    }
}
