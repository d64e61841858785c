/*
 * Three steps are run here in the server's own order: a SpeechAir's config.out is read into the
 * SDK's settings, the device and group rows are merged into those settings, and config.in is
 * written back. The rows are built in memory and passed in, so no database is used, and a final
 * test checks that the manager's own entry point needs one. The SDK's internal classes and the
 * updater's Update method are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Server;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.SDK.Tests;
using Xunit;

namespace GALNENIA.RemoteDeviceManager.ServerLib.Tests
{
    /// <summary>
    /// What the server answers a SpeechAir with: its config.out read into the SDK's settings, the device and group
    /// configuration rows merged in (SpeechAirPDRConfigurationUpdater), and the config.in written back. The rows are
    /// made here: the server reads them from SQL Server.
    /// </summary>
    public class SpeechAirConfigurationTests
    {
        /// <summary>
        /// Public and non-public, instance and static, so that reflection can find the SDK's
        /// internal members and the updater's Update method.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Assembly Sdk = typeof(ISpeechAirOSConfiguration).Assembly;

        // The SDK's configuration and processor classes are internal to it (the server library sees them).
        private static object New(string type, params object[] args) =>
            Activator.CreateInstance(Sdk.GetType("GALNENIA.SpeechAir." + type, true), Any, null, args, null);

        /// <summary>
        /// The processor gets the configuration object and config.out as a stream, and returns the
        /// bool that its Process method returns.
        /// </summary>
        private static bool Process(object processor, object configuration, XDocument configOut) =>
            (bool)processor.GetType().GetMethod("Process", Any).Invoke(processor, new[] { configuration, TestFiles.ToStream(configOut) });

        /// <summary>A device's config.out as it reaches the server: with the RDM server settings it reports.</summary>
        private static XDocument ConfigOut()
        {
            XDocument configOut = TestFiles.OSConfigOut();
            // These two settings are added to the base config.out so that the device also reports
            // an RDM server address and poll interval.
            configOut.Root.Add(TestFiles.Setting("PRDMServerAddress", "http://127.0.0.1:22510/"), TestFiles.Setting("PRDMServerPollInterval", 60));
            return configOut;
        }

        private static ISpeechAirOSConfiguration ReadConfigOut(XDocument configOut)
        {
            // The configuration object is built around a server SDK context and is filled by the
            // processor in the next step.
            object configuration = New("Common.Configuration.SpeechAirOSConfiguration", new SpeechAirSDKServerContext());
            // With both constructor arguments null, the processor only reads config.out into the
            // configuration, and no config.in is written.
            Process(New("Common.XML.SpeechAirOSConfigurationProcessor", null, null), configuration, configOut);
            return (ISpeechAirOSConfiguration)configuration;
        }

        private static void Update(SpeechAirPDRConfigurationUpdater.UpdateMode mode, PRDM2Config.SpeechAirPDRConfigurationRow device, PRDM2Config.SpeechAirPDRConfigurationRow group, ISpeechAirOSConfiguration os)
        {
            try
            {
                // The fifth argument is passed as null.
                typeof(SpeechAirPDRConfigurationUpdater).GetMethod("Update", Any).Invoke(null, new object[] { mode, device, group, os, null });
            }
            catch (TargetInvocationException e)
            {
                // The updater's own exception is rethrown, so callers see its type instead of the
                // reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Row Id 1 is the device and Id 2 is its group. The device row sets the owner, turns WLAN
        /// off and stores the screen-lock PIN encrypted. The group row turns WLAN on and, through a
        /// link row, brings in one WPA network.
        /// </summary>
        private static PRDM2Config Rows(out PRDM2Config.SpeechAirPDRConfigurationRow device, out PRDM2Config.SpeechAirPDRConfigurationRow group)
        {
            var data = new PRDM2Config();
            device = data.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
            device.Id = 1;
            device["OwnerInfo"] = "Dr. Jones";
            device["WLANEnabled"] = false;
            device["ScreenLockPINData"] = PRDM2Config.EncryptString("2468");
            data.SpeechAirPDRConfiguration.AddSpeechAirPDRConfigurationRow(device);
            group = data.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
            group.Id = 2;
            group["WLANEnabled"] = true;
            data.SpeechAirPDRConfiguration.AddSpeechAirPDRConfigurationRow(group);
            var wlan = data.WLAN.NewWLANRow();
            // The leading 7 is this WLAN row's key, and the link row below refers to it.
            wlan.ItemArray = new object[] { 7, "Ward", (int)SecurityMode.WPA, null, "ward-pass", 0, null, null, null };
            data.WLAN.AddWLANRow(wlan);
            var link = data.SpeechAirPDRConfigurationWLAN.NewSpeechAirPDRConfigurationWLANRow();
            // The link ties the group row (Id 2) to WLAN row 7, so the network comes from the
            // group.
            link.ItemArray = new object[] { 2, 7 };
            data.SpeechAirPDRConfigurationWLAN.AddSpeechAirPDRConfigurationWLANRow(link);
            return data;
        }

        [Fact]
        public void Update_MergesDeviceAndGroupRowsIntoTheSettingsAndLocksThem()
        {
            ISpeechAirOSConfiguration os = ReadConfigOut(ConfigOut());
            Rows(out var device, out var group);

            // WiFi mode also merges the WLAN networks, which the last assertions check.
            Update(SpeechAirPDRConfigurationUpdater.UpdateMode.WiFi, device, group, os);

            // a group value wins over the device's own
            Assert.True(os.WLANEnabled.Value);
            // The device row says false and the group row says true, and the result is true.
            Assert.True(os.WLANEnabled.Locked);
            Assert.Equal("Dr. Jones", os.OwnerInfo.Value);
            // The owner name is set only on the device row, yet it is still applied and locked.
            Assert.True(os.OwnerInfo.Locked);
            // the PIN is stored encrypted and set in clear
            Assert.Equal("2468", os.ScreenLockPIN.Value);
            // The stored PIN is decrypted before it is set.
            Assert.True(os.ScreenLockPIN.Locked);
            // what no row configures is unlocked and keeps the device's value
            Assert.False(os.CameraEnabled.Locked);
            // The CameraEnabled value comes from config.out, and no row sets it.
            Assert.True(os.CameraEnabled.Value);
            // the configured network is added and locked; the device's own locked one is gone
            var ward = os.WLANs.Single(w => w.Value.SSID == "Ward");
            Assert.True(ward.Locked);
            Assert.Equal("ward-pass", ward.Value.WPAPassword);
            // The device's own Office network, which config.out reports, is removed.
            Assert.DoesNotContain(os.WLANs, w => w.Value.SSID == "Office");
        }

        [Fact]
        public void ConfigIn_CarriesTheMergedValuesWithTheirLocks()
        {
            XDocument configOut = ConfigOut();
            ISpeechAirOSConfiguration os = ReadConfigOut(configOut);
            Rows(out var device, out var group);
            Update(SpeechAirPDRConfigurationUpdater.UpdateMode.WiFi, device, group, os);

            var configIn = new MemoryStream();
            // The first constructor argument is now the stream that config.in is written to.
            // config.out is passed again, and the merged settings are written over it.
            Process(New("Common.XML.SpeechAirOSConfigurationProcessor", configIn, null), os, configOut);

            // The stream's position is at the end after writing. ToArray copies the whole buffer
            // whatever the position, so the load starts from the beginning.
            XElement root = XDocument.Load(new MemoryStream(configIn.ToArray())).Root;
            XElement owner = root.Elements("Setting").Single(e => (string)e.Attribute("ID") == "OwnerInfo");
            Assert.Equal("Dr. Jones", (string)owner.Attribute("Value"));
            Assert.Equal("true", (string)owner.Attribute("Locked"));
            // The group's network appears as an AddOrUpdate entry under WLANNetworks.
            Assert.Equal("Ward", (string)root.Element("WLANNetworks").Element("AddOrUpdate").Attribute("SSID"));
        }

        [Fact]
        public void Update_InUSBResetMode_ResetsWhatNoRowConfigures()
        {
            ISpeechAirOSConfiguration os = ReadConfigOut(ConfigOut());
            var data = new PRDM2Config();
            var device = data.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
            device.Id = 1;
            data.SpeechAirPDRConfiguration.AddSpeechAirPDRConfigurationRow(device);

            // There is no group row, and the device row sets nothing.
            Update(SpeechAirPDRConfigurationUpdater.UpdateMode.USBReset, device, null, os);

            // In USBReset mode, a setting that no row configures goes back to its default and is
            // unlocked, instead of keeping the device's value as in WiFi mode.
            Assert.Equal(os.OwnerInfo.DefaultValue, os.OwnerInfo.Value);
            Assert.False(os.OwnerInfo.Locked);
        }

        [Fact]
        public void Update_InUSBResetMode_SetsTheConfiguredWallpaperFromItsLocalFile()
        {
            ISpeechAirOSConfiguration os = ReadConfigOut(ConfigOut());
            var data = new PRDM2Config();
            var device = data.SpeechAirPDRConfiguration.NewSpeechAirPDRConfigurationRow();
            device.Id = 1;
            device["WallpaperImageId"] = 3;
            data.SpeechAirPDRConfiguration.AddSpeechAirPDRConfigurationRow(device);
            var image = data.ImageWithFile.NewImageWithFileRow();
            // The image key 3 matches WallpaperImageId. The 42 and ward.jpg feed the path that the
            // hook builds, and the bytes 1, 2 become the hash.
            image.ItemArray = new object[] { 3, 0, 42, "ward", "ward.jpg", 10L, new byte[] { 1, 2 }, true };
            data.ImageWithFile.AddImageWithFileRow(image);
            // This static hook turns the type, file id and name into a local path. The assertion
            // below shows that the type is "IMG".
            SpeechAirPDRConfigurationUpdater.GetLocalFilePath = (type, fileId, name, hash) => $"/files/{type}/{fileId}/{name}";

            Update(SpeechAirPDRConfigurationUpdater.UpdateMode.USBReset, device, null, os);

            // Path is read by reflection with the Any flags, so a non-public property is found
            // too.
            Assert.Equal("/files/IMG/42/ward.jpg", os.Wallpaper.GetType().GetProperty("Path", Any).GetValue(os.Wallpaper));
            Assert.Equal(new byte[] { 1, 2 }, os.Wallpaper.ValueHash);
            Assert.True(os.Wallpaper.Locked);
        }

        [Fact]
        public void CreateSpeechAirOSResponse_NeedsTheDatabaseForTheDevicesRows()
        {
            var configOut = new MemoryStream();
            ConfigOut().Save(configOut);
            // The position is rewound so that the manager reads config.out from its start.
            configOut.Position = 0;

            // No database is set up in this process, so the manager fails while fetching the
            // device's rows.
            Assert.Throws<RemoteDeviceManagementDatabaseNotConfiguredException>(() => SpeechAirPDRConfigurationManager.CreateSpeechAirOSResponse(configOut));
        }
    }
}
