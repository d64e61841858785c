/*
 * Checks the static device catalogue: DeviceInfo maps a model code (LFH) to its family and display
 * name, and FactoryDefaultManager gives the factory settings row for a model. Unknown codes map to
 * DeviceType.Unknown by default but throw wherever a family or a name is required. Models without
 * factory settings throw InvalidOperationException.
 */
using System;
using System.Data;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using Xunit;

namespace GALNENIA.RemoteDeviceManager.Common.Tests
{
    public class DeviceTests
    {
        [Theory]
        [InlineData(9600, DeviceType.DPM3)]
        [InlineData(8500, DeviceType.DPM4)]
        [InlineData(5284, DeviceType.SpeechMikeII)]
        [InlineData(3820, DeviceType.SpeechMikePremium)]
        [InlineData(2330, DeviceType.FootControl)]
        [InlineData(1100, DeviceType.SpeechAir)]
        [InlineData(7430, DeviceType.PDRiOS)]
        [InlineData(1234, DeviceType.Unknown)]
        public void GetDeviceType_MapsTheModelCodeToItsFamily(int LFH, DeviceType expected)
        {
            // For example, 9600 maps to DPM3 and 8500 to DPM4, while 1234 matches no family and
            // gives Unknown without throwing.
            Assert.Equal(expected, DeviceInfo.GetDeviceType(LFH));
        }

        [Fact]
        public void UnknownModelCodes_AreRejectedWhereANameOrAFamilyIsRequired()
        {
            // Passing true turns the Unknown result into RemoteDeviceManagementInternalException,
            // while the name-with-LFH form falls back to the bare number as text.
            Assert.Throws<RemoteDeviceManagementInternalException>(() => DeviceInfo.GetDeviceType(1234, true));
            Assert.Throws<RemoteDeviceManagementInternalException>(() => DeviceInfo.GetDeviceTypeName(1234));
            Assert.Equal("1234", DeviceInfo.GetDeviceTypeNameWithLFH(1234));
        }

        [Fact]
        public void FootControlNames_TellTheFourPedalModelApart()
        {
            Assert.Equal(Res.DeviceType_FootControl_4Pedal, DeviceInfo.GetDeviceTypeName(2330));
            Assert.Equal(Res.DeviceType_FootControl_3Pedal, DeviceInfo.GetDeviceTypeName(2310));
            Assert.NotEqual(DeviceInfo.GetDeviceTypeName(2330), DeviceInfo.GetDeviceTypeName(2310));
        }

        [Fact]
        public void GetFactoryDefaultsForLFH_GivesTheSettingsRowOfTheModel()
        {
            // The out row's type follows the model's family: DPM code 9600 gives a
            // DPMConfigurationRow and SpeechMike code 3510 a SpeechMikeConfigurationRow; settings
            // without a default, such as Keyword1Content1, stay null.
            FactoryDefaultManager.GetFactoryDefaultsForLFH(9600, out DataRow dpm);
            Assert.IsType<PRDM2Config.DPMConfigurationRow>(dpm);
            Assert.True((bool)dpm["DeviceBeep"]);
            Assert.True(dpm.IsNull("Keyword1Content1"));

            FactoryDefaultManager.GetFactoryDefaultsForLFH(3510, out DataRow speechMike);
            Assert.IsType<PRDM2Config.SpeechMikeConfigurationRow>(speechMike);
        }

        [Fact]
        public void GetFactoryDefaultsForLFH_HasNoDefaultsForModelsItDoesNotKnow()
        {
            // no factory configuration for this model
            Assert.Throws<InvalidOperationException>(() => FactoryDefaultManager.GetFactoryDefaultsForLFH(1100, out DataRow _));
            // 1100 has a known family, SpeechAir, yet it fails the same way as the unknown 1234.
            Assert.Throws<InvalidOperationException>(() => FactoryDefaultManager.GetFactoryDefaultsForLFH(1234, out DataRow _));
        }
    }
}
