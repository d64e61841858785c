/*
 * Checks the SDK's two report processors on their own. Each one parses a device report into a
 * configuration object under a fixed context. Built with an output stream, it instead compares
 * that object with the report it is given again and writes only the changes as an "in" document.
 * The Context mode decides whether locked settings may change and whether lock flags are written.
 * Parse failures arrive wrapped in ConfigurationParseException, with the cause one or two
 * InnerException levels down, and list rules are enforced at the call that edits the list.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;
using Xunit;

namespace GALNENIA.SpeechAir.SDK.Tests
{
    /// <summary>Parsing config.out documents into settings and writing the config.in change documents.</summary>
    public class ConfigurationProcessorTests
    {
        /// <summary>A fixed context, as the server and the console use for parsing outside a device session.</summary>
        private class Context : ISDKContext
        {
            /// <summary>
            /// MasterLockDisabled by default, so locked values and locks cannot be changed; a test
            /// sets MasterLockEnabled to act as the master.
            /// </summary>
            public SpeechAirControlMode Mode { get; set; } = SpeechAirControlMode.MasterLockDisabled;
            public SpeechAirControlAccessMode AccessMode { get; set; } = SpeechAirControlAccessMode.SDKMode;
            /// <summary>
            /// Does nothing, so the context never blocks an edit; the lock rules tested below come
            /// from the mode alone.
            /// </summary>
            public void ThrowIfNotMutable() { }
            public void TrackCallCount(string eventName) { }
        }

        private static SpeechAirOSConfiguration ParseOS(XDocument doc, ISDKContext context = null)
        {
            // Without a context, the default client context is used.
            var config = new SpeechAirOSConfiguration(context ?? new Context());
            new SpeechAirOSConfigurationProcessor().Process(config, TestFiles.ToStream(doc));
            return config;
        }

        private static ZentevikDictationRecorderConfiguration ParseRecorder(XDocument doc)
        {
            var config = new ZentevikDictationRecorderConfiguration(new Context());
            new ZentevikDictationRecorderConfigurationProcessor().Process(config, TestFiles.ToStream(doc));
            return config;
        }

        /// <summary>
        /// SingleOrDefault gives null when the ID is missing and throws when it appears twice, so a
        /// duplicated setting makes the test fail.
        /// </summary>
        private static XElement SettingOf(XElement root, string id) =>
            root.Elements("Setting").SingleOrDefault(e => (string)e.Attribute("ID") == id);

        [Fact]
        public void ParsesSpeechAirOSConfiguration()
        {
            var config = ParseOS(TestFiles.OSConfigOut());

            Assert.Equal("SA0001234", config.Id);
            Assert.Equal("6.1.2", config.Firmware.Version);
            // A single locked setting is enough to make AnySettingLocked true.
            Assert.True(config.AnySettingLocked);
            Assert.Equal(ScreenLockMode.PIN, config.ScreenLockMode.Value);
            Assert.True(config.ScreenLockMode.Locked);
            Assert.Equal("4711", config.ScreenLockPIN.Value);
            Assert.Equal(Language.de_DE, config.Language.Value);
            // Member names start with an underscore because they begin with a digit.
            Assert.Equal(PowerSaving._3_hours, config.PowerSaving.Value);
            // optional settings missing from the file take their defaults
            Assert.Equal("", config.ScreenLockPassword.Value);
            Assert.False(config.DictationMode.Value);
            Assert.Null(config.Wallpaper.ValueHash);
            // Installed apps keep the order they have in the report.
            Assert.Equal(new[] { "Dictation Recorder", "Mail" }, config.InstalledApps.Select(a => a.DisplayName));
            var wlan = config.WLANs.Single();
            Assert.Equal("Office", wlan.Value.SSID);
            Assert.Equal(SecurityMode.WPA, wlan.Value.SecurityMode);
            Assert.Equal(8080, wlan.Value.ProxyPort);
            Assert.True(wlan.Locked);
        }

        [Fact]
        public void ParsesDictationRecorderConfiguration()
        {
            var config = ParseRecorder(TestFiles.RecorderConfigOut());

            Assert.Equal(DeleteDictations._10_days, config.DeleteDictations.Value);
            Assert.Equal(TimeInterval._1_day, config.DataListRefreshInterval.Value);
            Assert.Equal(EditMode.Overwrite, config.EditMode.Value);
            Assert.True(config.MandatoryAuthorEnabled.Locked);
            Assert.Equal(1u, config.DefaultAuthorIndex.Value);
            // the lists are one-based, as in the file
            Assert.Equal("Miller", config.Authors.Value[1]);
            Assert.Equal("", config.Authors.Value[20]);
            Assert.Equal(RecordScreenText.Barcode, config.RecordScreenTexts[4].Value);
            Assert.Equal("https://mobile.example/api", config.MobileServers[1].Value.URL);
            Assert.Equal(@"\\server\dictations", config.NetworkShare.Value.Path);
        }

        [Fact]
        public void BadFilesFailWithTheCause()
        {
            var missing = TestFiles.OSConfigOut();
            // Removing a required setting gives a MissingSettingException directly inside the
            // parse exception.
            SettingOf(missing.Root, "CameraEnabled").Remove();
            var ex = Assert.Throws<ConfigurationParseException>(() => ParseOS(missing));
            Assert.IsType<MissingSettingException>(ex.InnerException);

            var invalid = TestFiles.OSConfigOut();
            // An unknown language is reported two levels down: the setting error wraps the
            // attribute error.
            SettingOf(invalid.Root, "Language").SetAttributeValue("Value", "xx-XX");
            ex = Assert.Throws<ConfigurationParseException>(() => ParseOS(invalid));
            Assert.IsType<InvalidSettingException>(ex.InnerException);
            Assert.IsType<InvalidAttributeException>(ex.InnerException.InnerException);

            // a number that is no member of a numeric enum
            var interval = TestFiles.RecorderConfigOut();
            SettingOf(interval.Root, "DataListRefreshInterval").SetAttributeValue("Value", "61");
            ex = Assert.Throws<ConfigurationParseException>(() => ParseRecorder(interval));
            Assert.IsType<InvalidAttributeException>(ex.InnerException.InnerException);

            var hash = TestFiles.OSConfigOut();
            SettingOf(hash.Root, "Wallpaper").SetAttributeValue("ValueHash", Convert.ToBase64String(new byte[16]));
            ex = Assert.Throws<ConfigurationParseException>(() => ParseOS(hash));
            Assert.IsType<InvalidAttributeException>(ex.InnerException.InnerException);

            // a recorder file is no OS configuration, and an "in" file is no device report
            Assert.Throws<ConfigurationParseException>(() => ParseOS(TestFiles.RecorderConfigOut()));
            var direction = TestFiles.OSConfigOut();
            direction.Root.SetAttributeValue("Direction", "in");
            Assert.Throws<ConfigurationParseException>(() => ParseOS(direction));
            // A bare root carrying neither an ID nor a direction is refused as well.
            Assert.Throws<ConfigurationParseException>(() => ParseOS(XDocument.Parse("<Settings />")));
        }

        [Fact]
        public void WritesOnlyChangedOSSettings()
        {
            var source = TestFiles.OSConfigOut();
            var config = ParseOS(source);
            config.OwnerInfo.Value = "Dr. Jones";
            config.TimeZone.Value = SpeechAirTimeZone.GMT_minus1000_Hawaii;
            config.PowerSaving.Value = PowerSaving._6_hours;
            config.UninstallApps.Add("com.example.mail");
            // The second argument of Add is the lock flag; it must be false here, since a client
            // may not lock.
            config.WLANs.Add(new WLAN { SSID = "Home" }, false);
            // settings the master locked stay as they are, and locks are the master's
            Assert.Throws<InvalidOperationException>(() => config.ScreenLockMode.Value = ScreenLockMode.None);
            Assert.Throws<InvalidOperationException>(() => config.CameraEnabled.Locked = true);

            var destination = new MemoryStream();
            // The processor rereads the source report and compares it with the configuration;
            // Process returns true because settings changed and a document was written.
            Assert.True(new SpeechAirOSConfigurationProcessor(destination, Path.GetTempPath()).Process(config, TestFiles.ToStream(source)));

            var root = XDocument.Load(new MemoryStream(destination.ToArray())).Root;
            // Only the three changed settings appear, in this order; the uninstall and network
            // edits go into their own elements.
            Assert.Equal(new[] { "OwnerInfo", "TimeZone", "PowerSaving" }, root.Elements("Setting").Select(e => (string)e.Attribute("ID")));
            Assert.Equal("Dr. Jones", (string)SettingOf(root, "OwnerInfo").Attribute("Value"));
            // The enum is written in its numeric form, here 360, not as its member name.
            Assert.Equal("360", (string)SettingOf(root, "PowerSaving").Attribute("Value"));
            // locks are only sent by the master (MasterLockEnabled), not by a plain SDK client
            Assert.Null(SettingOf(root, "OwnerInfo").Attribute("Locked"));
            Assert.Equal("com.example.mail", (string)root.Element("UninstallApps").Element("UninstallApp").Attribute("PackageName"));
            Assert.Equal("Home", (string)root.Element("WLANNetworks").Element("AddOrUpdate").Attribute("SSID"));
        }

        [Fact]
        public void MasterWritesLocksAndLanguageWithDashes()
        {
            var source = TestFiles.OSConfigOut();
            var context = new Context { Mode = SpeechAirControlMode.MasterLockEnabled };
            var config = ParseOS(source, context);
            config.Language.Value = Language.en_GB;
            ((WLANList)config.WLANs).RemoveAt(0);
            // the master may change locked settings and set locks
            config.ScreenLockMode.Value = ScreenLockMode.Password;
            config.CameraEnabled.Locked = true;

            var destination = new MemoryStream();
            new SpeechAirOSConfigurationProcessor(destination, Path.GetTempPath()).Process(config, TestFiles.ToStream(source));

            var root = XDocument.Load(new MemoryStream(destination.ToArray())).Root;
            var language = SettingOf(root, "Language");
            // The member en_GB is written with a dash, as en-GB.
            Assert.Equal("en-GB", (string)language.Attribute("Value"));
            // The master writes a Locked attribute on every setting it sends, false included.
            Assert.Equal("false", (string)language.Attribute("Locked"));
            Assert.Equal("Office", (string)root.Element("WLANNetworks").Element("Delete").Attribute("SSID"));
            Assert.Equal("Password", (string)SettingOf(root, "ScreenLockMode").Attribute("Value"));
            Assert.Equal("true", (string)SettingOf(root, "CameraEnabled").Attribute("Locked"));
        }

        [Fact]
        public void UnchangedConfigurationWritesNothing()
        {
            var source = TestFiles.OSConfigOut();
            var destination = new MemoryStream();
            // Parsing and writing against the same report finds no change, so Process returns
            // false.
            Assert.False(new SpeechAirOSConfigurationProcessor(destination, Path.GetTempPath()).Process(ParseOS(source), TestFiles.ToStream(source)));

            var empty = new MemoryStream();
            // Writes a bare "in" root carrying only the given device ID, with no settings.
            SpeechAirOSConfigurationProcessor.CreateEmptyInConfig(empty, "SA0001234");
            var root = XDocument.Load(new MemoryStream(empty.ToArray())).Root;
            Assert.Equal("SA0001234", (string)root.Attribute("ID"));
            Assert.Equal("in", (string)root.Attribute("Direction"));
            Assert.False(root.HasElements);
        }

        [Fact]
        public void WritesChangedRecorderSettingsAndReadsThemBack()
        {
            var source = TestFiles.RecorderConfigOut();
            var config = ParseRecorder(source);
            // Slot 20 is valid because the list is one-based and has twenty slots.
            config.Authors.Value[20] = "Last";
            config.DeleteDictations.Value = DeleteDictations._1_day;
            // Changing a property of the server entry in place counts as a change, so
            // MobileServer2 is written.
            config.MobileServers[2].Value.URL = "https://second.example";

            var destination = new MemoryStream();
            Assert.True(new ZentevikDictationRecorderConfigurationProcessor(destination).Process(config, TestFiles.ToStream(source)));
            var inRoot = XDocument.Load(new MemoryStream(destination.ToArray())).Root;
            // The written form of this enum is the text "1 day", not the member name.
            Assert.Equal("1 day", (string)SettingOf(inRoot, "DeleteDictations").Attribute("Value"));
            Assert.Equal("https://second.example", (string)SettingOf(inRoot, "MobileServer2").Attribute("URL"));

            // applying the change elements to the report gives a report that parses to the changed values
            foreach (var change in inRoot.Elements("Setting"))
            {
                // A copy of each change element replaces the report's setting with the same ID.
                SettingOf(source.Root, (string)change.Attribute("ID")).ReplaceWith(new XElement(change) { });
                // A client writes no Locked attribute, so one is put back before the report is
                // parsed again.
                SettingOf(source.Root, (string)change.Attribute("ID")).SetAttributeValue("Locked", "false");
            }
            var readBack = ParseRecorder(source);
            Assert.Equal("Last", readBack.Authors.Value[20]);
            // A slot that was not edited survives the round trip unchanged.
            Assert.Equal("Miller", readBack.Authors.Value[1]);
            Assert.Equal(DeleteDictations._1_day, readBack.DeleteDictations.Value);
            Assert.Equal("https://second.example", readBack.MobileServers[2].Value.URL);
        }

        [Fact]
        public void ListAndWLANRulesHold()
        {
            var config = ParseOS(TestFiles.OSConfigOut());
            // An SSID that is already in the list is refused.
            Assert.Throws<ArgumentException>(() => config.WLANs.Add(new WLAN { SSID = "Office" }, false));
            // Adding a locked network is for the master only.
            Assert.Throws<InvalidOperationException>(() => config.WLANs.Add(new WLAN { SSID = "Locked" }, true));
            // The listed network's SSID cannot be changed through its list entry.
            Assert.Throws<InvalidOperationException>(() => config.WLANs.Single().Value.SSID = "Renamed");
            // a locked network stays while the SDK runs MasterLockDisabled
            Assert.Throws<InvalidOperationException>(() => ((WLANList)config.WLANs).RemoveAt(0));
            config.UninstallApps.Add("com.example.mail");
            // A duplicate package name, or a name not in package form, is refused.
            Assert.Throws<ArgumentException>(() => config.UninstallApps.Add("com.example.mail"));
            Assert.Throws<ArgumentException>(() => config.UninstallApps.Add("Not A Package"));

            var recorder = ParseRecorder(TestFiles.RecorderConfigOut());
            // The author list has a fixed size, so Add is not supported.
            Assert.Throws<NotSupportedException>(() => recorder.Authors.Value.Add("Twenty-first"));
            // Author names are checked when set, and this one is refused.
            Assert.Throws<ArgumentException>(() => recorder.Authors.Value[2] = "Smith & Sons");
        }
    }
}
