/*
 * Parses the sample OS and recorder configuration documents into SDK configuration objects. It
 * then reads and writes single settings by property-name strings through the static LoadValue,
 * LoadDefaultValue, CanLoadValue and SaveValue members of the repository base. Each test calls
 * Parse afresh, so writes in one test never reach the other. Indexed names such as Author2 or
 * Delivery20 address one slot of a list setting. After each save, the typed properties are read
 * directly to check which object took the write.
 */
using System;
using System.Collections.Generic;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.XML;
using Xunit;

namespace GALNENIA.SpeechAir.SDK.Tests
{
    /// <summary>Settings reached by the property names of the editors and the server's configuration table.</summary>
    public class RepositoryAccessTests
    {
        /// <summary>
        /// The mode is MasterLockDisabled in SDKMode, and ThrowIfNotMutable and TrackCallCount do
        /// nothing, so this context never blocks a write by itself.
        /// </summary>
        private class Context : ISDKContext
        {
            public SpeechAirControlMode Mode => SpeechAirControlMode.MasterLockDisabled;
            public SpeechAirControlAccessMode AccessMode => SpeechAirControlAccessMode.SDKMode;
            public void ThrowIfNotMutable() { }
            public void TrackCallCount(string eventName) { }
        }

        /// <summary>The editors' repositories derive from the base to reach its members.</summary>
        private class Repository : SDKConfigurationRepositoryBase
        {
        }

        /// <summary>
        /// Runs each processor over a stream of the serialized TestFiles document; the tuple is
        /// ordered OS first, recorder second.
        /// </summary>
        private static (SpeechAirOSConfiguration, ZentevikDictationRecorderConfiguration) Parse()
        {
            var os = new SpeechAirOSConfiguration(new Context());
            new SpeechAirOSConfigurationProcessor().Process(os, TestFiles.ToStream(TestFiles.OSConfigOut()));
            var pdr = new ZentevikDictationRecorderConfiguration(new Context());
            new ZentevikDictationRecorderConfigurationProcessor().Process(pdr, TestFiles.ToStream(TestFiles.RecorderConfigOut()));
            return (os, pdr);
        }

        [Fact]
        public void LoadsAndSavesByPropertyName()
        {
            var (os, pdr) = Parse();
            Assert.Equal("Dr. Miller", Repository.LoadValue<string>(os, pdr, "OwnerInfo"));
            Assert.Equal("6.1.2", Repository.LoadValue<string>(os, pdr, "FirmwareVersion"));
            // Read as object and compared with the enum member, so the loaded value must already
            // be a RecordScreenText, not the text Barcode.
            Assert.Equal(RecordScreenText.Barcode, Repository.LoadValue<object>(os, pdr, "RecordScreenText4"));
            Assert.Equal("Smith", Repository.LoadValue<string>(os, pdr, "Author2"));
            Assert.Equal("https://mobile.example/api", Repository.LoadValue<string>(os, pdr, "MobileServer1URL"));
            // The parsed document stores PIN here, so getting None shows that LoadDefaultValue
            // reports the setting's default, not its current value.
            Assert.Equal(ScreenLockMode.None, Repository.LoadDefaultValue<ScreenLockMode>(os, pdr, "ScreenLockMode"));

            Repository.SaveValue(os, pdr, "OwnerInfo", "Dr. Jones");
            Repository.SaveValue<object>(os, pdr, "SmartButton", SmartButton.New);
            Repository.SaveValue(os, pdr, "Delivery20", "Courier");
            // The underscore splits the composite NetworkShare setting from its SubfolderType
            // field, as the assertion on pdr.NetworkShare.Value.SubfolderType shows.
            Repository.SaveValue(os, pdr, "NetworkShare_SubfolderType", NetworkShareSubfolderType.Serialnumber);
            Assert.Equal("Dr. Jones", os.OwnerInfo.Value);
            Assert.Equal(SmartButton.New, pdr.SmartButton.Value);
            Assert.Equal("Courier", pdr.Deliveries.Value[20]);
            Assert.Equal(NetworkShareSubfolderType.Serialnumber, pdr.NetworkShare.Value.SubfolderType);
        }

        [Fact]
        public void UnknownOrUnreachableNamesAndBadValuesFail()
        {
            var (os, pdr) = Parse();
            // A null recorder configuration is accepted: OS settings stay loadable, while recorder
            // names such as Author1 report false instead of throwing.
            Assert.True(Repository.CanLoadValue(os, null, "OwnerInfo"));
            Assert.False(Repository.CanLoadValue(os, null, "Author1"));
            // The lists hold 20 slots, so Author21 is not loadable even with both configurations
            // present.
            Assert.False(Repository.CanLoadValue(os, pdr, "Author21"));
            Assert.Throws<InvalidOperationException>(() => Repository.LoadValue<string>(os, pdr, "NoSuchSetting"));
            // WLANs fails with NotSupportedException, not a validation error, even with an empty
            // list.
            Assert.Throws<NotSupportedException>(() => Repository.SaveValue(os, pdr, "WLANs", new List<WLAN>()));
            // the SDK's validators still apply
            Assert.Throws<ArgumentException>(() => Repository.SaveValue(os, pdr, "Author3", "Jones/Smith"));
            // Two digits break the 4-to-16-digit PIN rule, so the save throws ArgumentException.
            Assert.Throws<ArgumentException>(() => Repository.SaveValue(os, pdr, "ScreenLockPIN", "12"));
        }
    }
}
