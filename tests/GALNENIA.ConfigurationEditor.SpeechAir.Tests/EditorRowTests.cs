/*
 * Checks that editor rows made by EditorRowFactory load values from a device's OS configuration,
 * save edits back to it, and take their validity from the SDK's validator. Context is an SDK
 * context whose ThrowIfNotMutable never throws, so saves are never blocked. DeviceRepository
 * adapts one SpeechAirOSConfiguration to IConfigurationRepository: it reads current or default
 * values, reports every setting as locked, and has no group or last-known values. The static
 * constructor registers the resource strings before any row exists, so error texts resolve.
 */
using System;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.Common.XML;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.SDK.Tests;
using Xunit;

namespace GALNENIA.ConfigurationEditor.SpeechAir.Tests
{
    /// <summary>Editor rows loading from and saving to a device's SDK configuration, as the management software joins them.</summary>
    public class EditorRowTests
    {
        private class Context : ISDKContext
        {
            public SpeechAirControlMode Mode => SpeechAirControlMode.MasterLockDisabled;
            public SpeechAirControlAccessMode AccessMode => SpeechAirControlAccessMode.SDKMode;
            public void ThrowIfNotMutable() { }
            public void TrackCallCount(string eventName) { }
        }

        /// <summary>Current (or default) values of one device; every setting counts as set.</summary>
        private class DeviceRepository : SpeechAirEditorConfigurationRepository, IConfigurationRepository
        {
            private readonly SpeechAirOSConfiguration _OS;
            private readonly bool _Defaults;
            public DeviceRepository(SpeechAirOSConfiguration os, bool defaults = false) { _OS = os; _Defaults = defaults; }
            public bool LoadLocked(string propertyName) => true;
            /// <summary>
            /// The defaults flag picks, once per repository, whether every read returns the
            /// configuration's default or its current value.
            /// </summary>
            public DATATYPE LoadValue<DATATYPE>(string propertyName) =>
                _Defaults ? LoadDefaultValue<DATATYPE>(_OS, null, propertyName) : LoadValue<DATATYPE>(_OS, null, propertyName);
            public bool IsLockedInGroup(string propertyName) => false;
            /// <summary>
            /// IsLockedInGroup and HasLastKnownValue both answer false, and these two readers throw
            /// if they are called anyway.
            /// </summary>
            public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName) => throw new NotSupportedException();
            public bool HasLastKnownValue(string propertyName) => false;
            public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName) => throw new NotSupportedException();
            /// <summary>
            /// The locked flag is ignored. The value is written straight into the wrapped
            /// configuration, which is why the test can read the saved values back from os.
            /// </summary>
            public void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value) => SaveValue(_OS, null, propertyName, value);
        }

        static EditorRowTests()
        {
            // as the management software does at start: the editor's texts come from the SpeechAir strings
            Res.AddStringSource(Properties.Resources.ResourceManager.GetString);
        }

        /// <summary>
        /// Matches the validator signature the cell editors take. It runs the SDK's validator for
        /// the property and returns the result as a string.
        /// </summary>
        private static string ValidateInSDK<T>(string propertyId, T value) => ConfigurationSettingValidator.I.Validate(propertyId, value).ToString();

        [Fact]
        public void RowLoadsValidatesAndSaves()
        {
            var os = new SpeechAirOSConfiguration(new Context());
            // Fills the configuration from the sample OS configuration file before the rows read
            // it.
            new SpeechAirOSConfigurationProcessor().Process(os, TestFiles.ToStream(TestFiles.OSConfigOut()));
            var repository = new DeviceRepository(os);
            // A fresh configuration in defaults mode. The factory uses it to give each row its
            // default value.
            var defaults = new DeviceRepository(new SpeechAirOSConfiguration(new Context()), defaults: true);
            var list = new SettingList(
                new HeaderRow("OS", "Header", false),
                EditorRowFactory.Create<string>(new TextCellEditor("OS", "OwnerInfo", 50).SetValidator(ValidateInSDK), defaults),
                EditorRowFactory.Create<object>(new EnumCellEditor("OS", "DateFormat", EnumCellEditor.GetEnumSpec<DateFormat>().SetValidator(ValidateInSDK)), defaults),
                EditorRowFactory.Create<string>(new TextCellEditor("OS", "ScreenLockPIN", 16).SetValidator(ValidateInSDK), defaults));
            // Index 0 is the header row, so the editor rows start at index 1.
            var owner = (EditorRow<string, string>)list[1];
            var dateFormat = (EditorRow<object, string>)list[2];
            var pin = (EditorRow<string, string>)list[3];

            list.LoadFrom(repository, false, false);
            Assert.Equal("Dr. Miller", owner.EditorCell.Value);
            Assert.Equal("DD/MM/YYYY", dateFormat.ValueDisplayText);
            // Right after loading, nothing counts as changed and every value passes validation.
            Assert.False(list.HasChanges);
            Assert.True(list.IsValid);

            owner.EditorCell.Value = "Dr. Jones";
            dateFormat.EditorCell.Value = DateFormat.YYYYMMDD;
            Assert.True(list.HasChanges);
            // Writes the changed rows through SaveField into the same configuration object the
            // first repository wraps.
            list.SaveTo(repository);
            Assert.Equal("Dr. Jones", os.OwnerInfo.Value);
            Assert.Equal(DateFormat.YYYYMMDD, os.DateFormat.Value);

            // a value the SDK refuses makes the row invalid, with the editor's error text
            pin.EditorCell.Value = "12";
            Assert.False(pin.IsValid);
            Assert.False(list.IsValid);
            // The text comes from the resource strings registered in the static constructor.
            Assert.Equal("The PIN format is not valid.", pin.ErrorText);
        }
    }
}
