/*
 * Runs the updater against the web service in a separate IISHost process and against device files
 * in the temp folder, which the device layers are pointed to through environment variables.
 * UpdaterFixture builds all of this once for the class. It writes the SpeechMike file, removes the
 * DPM file and sets the variables. It then starts the host, waits for its port, stores the server
 * URL in the updater's settings and creates one UpdaterApplication that every test shares, along
 * with its event and both files. Dispose shuts the App down before killing the host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using GALNENIA.RemoteDeviceManagement.Common;
using Xunit;

namespace GALNENIA.RemoteDeviceManagement.UpdaterClient.Tests
{
    /// <summary>
    /// The web service 029 in the IIS stand-in on 127.0.0.1 (no SQL Server), the SpeechMike and DPM
    /// stand-ins on device files of their own, and one updater as the program starts it.
    /// </summary>
    public sealed class UpdaterFixture : IDisposable
    {
        public const string Address = "http://127.0.0.1:22710/";
        public readonly string SpeechMikeFile = Path.Combine(Path.GetTempPath(), "updater-speechmike.xml");
        public readonly string DpmFile = Path.Combine(Path.GetTempPath(), "updater-dpm.xml");
        private readonly Process _Host;
        public readonly UpdaterApplication App;

        public UpdaterFixture()
        {
            // one SpeechMike Premium (LFH 3510, the model the factory defaults know) and the stand-in's default DPM
            File.WriteAllText(SpeechMikeFile, "<SpeechMikeControl><Device LFH='3510' Type='6' Name='SpeechMike Premium' "
                + "SerialNumber='SMP3510-1' Connected='true' Firmware='2.5' /></SpeechMikeControl>");
            // Deleting the file leaves the DPM side with no earlier file; a later test reads
            // LockTime from it after ApplyConfiguration writes it.
            File.Delete(DpmFile);
            // The variables are set before the host process starts and before UpdaterApplication
            // is created, so the child process inherits them and in-process code sees them.
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", SpeechMikeFile);
            Environment.SetEnvironmentVariable("DPM_STANDIN_FILE", DpmFile);

            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string host = Path.Combine(root, "stubs/IISHost/bin/Debug/net48/IISHost.exe");
            string app = Path.Combine(root, "029_GALNENIARemoteDeviceManagementWe");
            _Host = Process.Start(new ProcessStartInfo("mono", $"\"{host}\" \"{app}\" {Address}") { UseShellExecute = false });
            WaitForPort(22710);

            // what the installer writes: the server address, in the updater's own settings
            Globals.ApplicationName = "GALNENIARemoteDeviceManagementUpdaterClientTests";
            // ApplicationName is set first so this value is stored under the tests' own settings
            // name, and the App is created only after the URL is stored.
            Config.SetValue("ManagementServerURL", Address);
            App = new UpdaterApplication();
        }

        /// <summary>
        /// Tries up to 100 connects 200 ms apart, about 20 seconds, then gives up with
        /// TimeoutException.
        /// </summary>
        private static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("the web service did not start");
        }

        public void Dispose()
        {
            // Shutdown runs while the server is still up; then the host is killed and given up to
            // 10 seconds to exit.
            App.Shutdown();
            _Host.Kill();
            _Host.WaitForExit(10000);
        }
    }

    public class UpdaterApplicationTests : IClassFixture<UpdaterFixture>
    {
        /// <summary>
        /// Puts LFH 3510 in the high 16 bits and 0x0911 in the low 16: 3510 × 65536 = 230031360,
        /// and adding 2321 gives 230033681.
        /// </summary>
        private const int SpeechMikeId = (3510 << 16) | 0x0911;
        private readonly UpdaterFixture _Fixture;

        public UpdaterApplicationTests(UpdaterFixture fixture)
        {
            _Fixture = fixture;
        }

        [Fact]
        public void Poll_WithoutDatabase_KeepsTheServersException()
        {
            // Without a database Poll does not throw: the server's exception is kept as the
            // InnerException of LastError, and no configuration is stored.
            _Fixture.App.Poll();

            Assert.IsType<RemoteDeviceManagementDatabaseNotConfiguredException>(_Fixture.App.LastError.InnerException);
            Assert.Null(_Fixture.App.LastConfiguration);
        }

        [Fact]
        public void ApplyConfiguration_WritesSpeechMikeAndDpmSettings_AndReadsThemBack()
        {
            var config = new PRDM2Config();
            // Columns are set by name through the row indexer, so only the values the test needs
            // are given and the rest stay DBNull.
            var sm = config.SpeechMikeConfiguration.NewSpeechMikeConfigurationRow();
            sm["Id"] = 1;
            sm["ScrollWheel"] = false;
            sm["SleepModeTime"] = 7;
            sm["Button1"] = 9;
            sm["Button1MapBarcode"] = true;
            config.SpeechMikeConfiguration.Rows.Add(sm);
            var dpm = config.DPMConfiguration.NewDPMConfigurationRow();
            dpm["Id"] = 2;
            dpm["DeviceBeep"] = true;
            dpm["LockTime"] = 5;
            config.DPMConfiguration.Rows.Add(dpm);
            // Links LFH 3510, the model of the SpeechMike in the file, to SpeechMike settings row
            // 1, and LFH 9600 to DPM settings row 2.
            AddConfiguration(config, 10, 3510, "SpeechMikeConfigurationId", 1);
            AddConfiguration(config, 11, 9600, "DPMConfigurationId", 2);

            PRDM2Config lastKnown = _Fixture.App.ApplyConfiguration(config);

            var mike = XDocument.Load(_Fixture.SpeechMikeFile).Root.Element("Device");
            Assert.Contains(mike.Elements("Setting"), s => (string)s.Attribute("Name") == "SleepModeTime" && (int)s.Attribute("Value") == 7);
            // Column Button1 shows up in the file as Button Index 0, with event 9 and the barcode
            // flag taken from Button1MapBarcode.
            Assert.Contains(mike.Elements("Button"), b => (int)b.Attribute("Index") == 0 && (int)b.Attribute("Event") == 9 && (bool)b.Attribute("BarcodeTrigger"));
            var smRead = lastKnown.SpeechMikeConfiguration_LastKnownValue[0];
            // read back: the settings the model's factory defaults name
            Assert.Equal(false, smRead["ScrollWheel"]);
            Assert.Equal(DBNull.Value, smRead["SleepModeTime"]);

            var dpmRead = lastKnown.DPMConfiguration_LastKnownValue[0];
            Assert.Equal(true, dpmRead["DeviceBeep"]);
            // The DPM side is checked in the raw file text, where LockTime appears as a Name/Value
            // pair.
            Assert.Contains("\"LockTime\" Value=\"5\"", File.ReadAllText(_Fixture.DpmFile));
        }

        [Fact]
        public void ApplyConfiguration_ForAnotherModel_LeavesTheDevicesAlone()
        {
            string before = File.ReadAllText(_Fixture.SpeechMikeFile);
            var config = new PRDM2Config();
            var sm = config.SpeechMikeConfiguration.NewSpeechMikeConfigurationRow();
            sm["Id"] = 1;
            sm["SleepModeTime"] = 3;
            config.SpeechMikeConfiguration.Rows.Add(sm);
            // LFH 3500 differs from the device's 3510, so no last-known row comes back and the
            // file text must equal what it held before.
            AddConfiguration(config, 10, 3500, "SpeechMikeConfigurationId", 1);

            PRDM2Config lastKnown = _Fixture.App.ApplyConfiguration(config);

            Assert.Equal(0, lastKnown.SpeechMikeConfiguration_LastKnownValue.Count);
            Assert.Equal(before, File.ReadAllText(_Fixture.SpeechMikeFile));
        }

        [Fact]
        public void UpgradeSpeechMikeFirmware_ShowsProgressAndWritesTheFilesVersion()
        {
            FirmwareUpdateDialog shown = null;
            // The handler keeps the dialog that the App passes as sender, so its final progress
            // can be checked after the call.
            EventHandler onShown = (s, e) => shown = (FirmwareUpdateDialog)s;
            _Fixture.App.FirmwareDialogShown += onShown;
            try
            {
                // The expected version 2.20 is the text inside the firmware bytes, and the same
                // text must end up in the device file's Firmware attribute.
                var (deviceVersion, airBridgeVersion) = _Fixture.App.UpgradeSpeechMikeFirmware(SpeechMikeId, Encoding.ASCII.GetBytes("SPMFW 4 2.20\n"), null);

                Assert.Equal(new Version(2, 20), deviceVersion);
                Assert.Null(airBridgeVersion);
                Assert.Equal(100, shown.LastProgressState);
                Assert.Equal("2.20", (string)XDocument.Load(_Fixture.SpeechMikeFile).Root.Element("Device").Attribute("Firmware"));
            }
            finally
            {
                // Unsubscribing in finally keeps the shared App from calling this test's handler
                // later.
                _Fixture.App.FirmwareDialogShown -= onShown;
            }
        }

        /// <summary>
        /// Adds a Configuration row for one LFH and links it, through the named column
        /// SpeechMikeConfigurationId or DPMConfigurationId, to a settings row.
        /// </summary>
        private static void AddConfiguration(PRDM2Config config, int id, int lfh, string column, int configurationId)
        {
            var row = config.Configuration.NewConfigurationRow();
            row["Id"] = id;
            row["LFH"] = lfh;
            row[column] = configurationId;
            config.Configuration.Rows.Add(row);
        }
    }
}
