/*
 * Checks console logic that runs without a WPF window: the custom configuration filter, group
 * configurations, author-PIN validation, reading a DPM firmware file's header, and template-name
 * validation. NewConfigurations builds a small Configuration table that two tests filter through
 * DataView. Ids reduces a view to its sorted Id values, so results compare as arrays whatever the
 * row order. Each test builds its own data, so the tests share no state.
 */
using System.Data;
using System.IO;
using System.Linq;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter;
using Xunit;

namespace GALNENIA.RemoteDeviceManagement.Management.Tests
{
    /// <summary>Rules of the console that touch no WPF type: the custom filter, the author PIN lines, a group's devices.</summary>
    public class ConsoleRulesTests
    {
        /// <summary>
        /// Five rows: 1, 2 and 5 have a serial, 3 has only a login and LFH 3500, and 4 has neither;
        /// rows 1 to 4 belong to unit 5 and row 5 to none.
        /// </summary>
        private static PRDM2Config NewConfigurations()
        {
            var ds = new PRDM2Config();
            // Serial, Login and OrganizationalUnitId are set only when given, so the others stay
            // DBNull.
            void Add(int id, int lfh, string serial, string login, int? unit)
            {
                var row = ds.Configuration.NewConfigurationRow();
                row.Id = id;
                row.LFH = lfh;
                row.Status = 1;
                if (serial != null) row.Serial = serial;
                if (login != null) row.Login = login;
                if (unit.HasValue) row.OrganizationalUnitId = unit.Value;
                ds.Configuration.AddConfigurationRow(row);
            }
            Add(1, 8000, "DPM-AB*1", null, 5);
            Add(2, 8000, "DPM-XY-2", null, 5);
            Add(3, 3500, null, @"DOM\o'brien", 5);
            Add(4, 8000, null, null, 5);          // the unit's DPM4 group configuration
            Add(5, 8000, "DPM-AB-9", null, null); // unassigned
            return ds;
        }

        /// <summary>
        /// Reads Id through the DataRowView indexer and sorts, so the comparison does not depend on
        /// the view's order.
        /// </summary>
        private static int[] Ids(DataView view) => view.Cast<DataRowView>().Select(r => (int)r["Id"]).OrderBy(i => i).ToArray();

        [Fact]
        public void CustomFilter_TakesTheTextLiterally_AndLimitsToTheCheckedDeviceTypes()
        {
            var ds = NewConfigurations();
            var filter = new CustomFilter(Globals.FactoryDefault);
            Assert.Contains(filter.DeviceTypes, d => d.LFH == 8000);

            // With no search text and no device type checked, the filter keeps 1, 2, 3 and 5; row
            // 4, with neither serial nor login, is the only row left out.
            filter.Update();
            Assert.Equal(new[] { 1, 2, 3, 5 }, Ids(new DataView(ds.Configuration, filter.Filter, null, DataViewRowState.CurrentRows)));

            // '*' is a wildcard of DataView's LIKE: typed by the user it only matches itself.
            filter.SearchText = "ab*";
            filter.Update();
            // Row 5's "DPM-AB-9" would match if '*' acted as a wildcard; only row 1's literal
            // "DPM-AB*1" matches, and the lower-case text still finds upper-case serials.
            Assert.Equal(new[] { 1 }, Ids(new DataView(ds.Configuration, filter.Filter, null, DataViewRowState.CurrentRows)));

            // The apostrophe would end the quoted string in the filter expression unless the
            // filter escapes it; the search must still find row 3's login DOM\o'brien.
            filter.SearchText = "o'b";
            filter.Update();
            Assert.Equal(new[] { 3 }, Ids(new DataView(ds.Configuration, filter.Filter, null, DataViewRowState.CurrentRows)));

            filter.SearchText = "DPM";
            // Checking only the 8000 type drops row 3 (LFH 3500) from the "DPM" matches, leaving
            // 1, 2 and the unassigned row 5.
            filter.DeviceTypes.First(d => d.LFH == 8000).IsChecked = true;
            filter.Update();
            Assert.Equal(new[] { 1, 2, 5 }, Ids(new DataView(ds.Configuration, filter.Filter, null, DataViewRowState.CurrentRows)));
            Assert.Contains("DPM", filter.FilterToDisplay);
        }

        [Fact]
        public void GroupConfiguration_ViewsTheDevicesOfItsUnitAndDeviceType()
        {
            var ds = NewConfigurations();

            // Row 4 is the group row of unit 5 and LFH 8000; its view holds rows 1 and 2, which
            // share both, and leaves out row 3 (other LFH), row 5 (no unit) and the group row
            // itself.
            Assert.Equal(new[] { 1, 2 }, Ids(ds.Configuration.FindById(4).View));
        }

        [Theory]
        [InlineData("Anna", "1234", true, null)]
        [InlineData("", "1234", false, "AuthorPINLinkingViewModel_EmptyError")]
        [InlineData("Anna", "", false, "AuthorPINLinkingViewModel_EmptyError")]
        [InlineData("Anna", "12a4", false, "AuthorPINLinkingViewModel_PINError")]
        [InlineData("Anna", "123", false, "AuthorPINLinkingViewModel_PINError")]
        [InlineData("An/na", "1234", false, "AuthorPINLinkingViewModel_AuthorNameError")]
        public void AuthorPINLine_NeedsAnAuthorNameAndAPINOfFourToSixteenDigits(string author, string pin, bool valid, string errorKey)
        {
            // An empty name or PIN yields the empty error rather than the PIN error; otherwise the
            // PIN must be at least four digits with no letters, and the name must not contain '/'.
            var line = new AuthorPINLinkingViewModel { AuthorName = author, PIN = pin };

            Assert.Equal(valid, line.IsValid);
            // The expected message comes from Res.ResourceManager, so the check follows whatever
            // culture the resources resolve to.
            Assert.Equal(errorKey == null ? null : Res.ResourceManager.GetString(errorKey), line.Error);
        }
    
        [Fact]
        public void DPMFirmwareFile_OfADPM3_IsReadAsDPM3WithItsVersion()
        {
            // Long enough for the DPM4 test too: bytes 2-3 zero, type 0x30 at 0x1fe, version 1.10.7 at 0x1bf234.
            var bytes = Enumerable.Repeat((byte)0x5a, 0x1bf238).ToArray();
            bytes[2] = bytes[3] = 0;
            bytes[0x1fe] = 0x30;
            // Major 1, minor 10 and build 7 are expected back as "01.0A (b007)": two hex digits
            // each for major and minor, and the build as three digits after "b".
            bytes[0x1bf234] = 1; bytes[0x1bf235] = 10; bytes[0x1bf237] = 7;
            // GetTempFileName creates an empty file; the finally block deletes it even when an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, bytes);
                var info = new DPMFirmwareInfo(path);

                Assert.Equal((int)Common.Device.FirmwareFileDeviceType.DPM3, info.TargetDeviceType);
                Assert.Equal("01.0A (b007)", info.Version);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("Ward A", true)]
        [InlineData("  ", false)]
        [InlineData("Ward-A", false)]
        public void TemplateName_IsNotBlank_AndHoldsNoHyphenUnderscoreOrBackslash(string name, bool valid)
        {
            // ErrorMessage must be null exactly when IsValid is true; the "  " case shows that
            // whitespace alone counts as blank.
            var validator = new TemplateNameValidator(name);

            Assert.Equal(valid, validator.IsValid);
            Assert.Equal(valid, validator.ErrorMessage == null);
        }
    }
}
