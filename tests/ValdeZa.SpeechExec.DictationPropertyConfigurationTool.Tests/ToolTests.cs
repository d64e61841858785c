/*
 * Drives the dictation property configuration tool through its real forms and checks what lands in
 * the configuration file. Each test gets a fresh temporary folder holding a default English
 * configuration, and RunTool starts the tool's Main on that file. DialogDriver.Run pairs a call
 * that opens a form with the actions to take on that form once it is shown, and the calls nest for
 * each further dialog. The tests read the saved file back through PropertyConfigurationData or as
 * XML, so they check what was written rather than what the forms show.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Types;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Tests
{
    /// <summary>The tool as a user runs it: started from its Main or by the Enterprise Manager, driven on its forms.</summary>
    public class ToolTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format adds 32 hex digits to the name, so separate runs don't share a
        /// folder.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "dictpropcfg_" + Guid.NewGuid().ToString("N"));
        private readonly string m_configFile;

        public ToolTests()
        {
            Directory.CreateDirectory(m_folder);
            m_configFile = Path.Combine(m_folder, "DictationPropConfiguration.xml");
            // Every test starts from the default configuration for "en", which the tests expect to
            // hold more than 20 properties.
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", m_configFile);
        }

        public void Dispose()
        {
            // An IOException while deleting leaves the folder behind instead of failing a test
            // that has already run.
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // First throws when no control has the name, so a missing control fails the test at
            // this lookup.
            return DialogDriver.All(root).OfType<T>().First(c => c.Name == name);
        }

        private static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        /// <summary>Clicks a button that opens a dialog and acts on the dialog.</summary>
        private static void ClickAndAct(Control root, string name, Action<Form> act)
        {
            DialogDriver.Run(() => { Click(root, name); return 0; }, act);
        }

        private static UltraGridRow SelectProperty(Form main, string identifier)
        {
            // Rows are matched on their Identifier cell. Activating the row makes it the row that
            // the following button clicks work on.
            UltraGridRow row = Find<UltraGrid>(main, "gridProperties").Rows.Find(r => (string)r.Cells["Identifier"].Value == identifier);
            row.Activate();
            return row;
        }

        private void RunTool(Action<Form> act)
        {
            // Invokes the assembly's entry point as a user start would, with the shortcut switch
            // followed by the file, so Main opens that configuration. The outer object array wraps
            // the string array as Main's single argument.
            DialogDriver.Run(() => typeof(DictationPropertyConfigurationToolManager).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/DictPropConfigShortcut", m_configFile } }), act);
        }

        /// <summary>Types the item texts into the enum dialog, one new row each, as the dialog sorts them.</summary>
        private static void AddEnumItems(Form dialog, params string[] texts)
        {
            var grid = Find<UltraGrid>(dialog, "ultraGrid");
            foreach (string text in texts)
            {
                // Each Add makes a new row active, and its Text cell is written through ActiveRow
                // after edit mode is left.
                Click(dialog, "buttonAdd");
                grid.PerformAction(UltraGridAction.ExitEditMode);
                grid.ActiveRow.Cells["Text"].Value = text;
            }
        }

        [Fact]
        public void CustomEnumPropertyMadeInTheToolIsSavedInItsOrder()
        {
            int shown = 0;
            string added = null;
            RunTool(main =>
            {
                shown = Find<UltraGrid>(main, "gridProperties").Rows.Count;
                Click(main, "buttonAdd");
                var grid = Find<UltraGrid>(main, "gridProperties");
                // The new property's identifier is read from the row the Add button activated, and
                // the assertions below expect Custom6.
                added = (string)grid.ActiveRow.Cells["Identifier"].Value;
                grid.ActiveRow.Cells["Label"].Value = "Region";
                Find<ComboBox>(main, "comboType").SelectedItem = enBasicTypes.ENUM;
                ClickAndAct(main, "buttonValueRange", dialog =>
                {
                    Find<ComboBox>(dialog, "comboName").Text = "TRegions";
                    AddEnumItems(dialog, "North", "South", "East");
                    var items = Find<UltraGrid>(dialog, "ultraGrid");
                    // Sorted by text, the items North, South and East show as East, North, South.
                    // Moving South up gives the saved order East, South, North. The values 1, 2
                    // and 3 follow the order of adding, hence 3, 2, 1 in the saved order.
                    items.Rows[0].Activate();
                    items.Rows.Find(r => (string)r.Cells["Text"].Value == "South").Activate();
                    Click(dialog, "buttonMoveUp");
                    Click(dialog, "buttonOK");
                });
                // Moving the new property up one place is why it is expected second to last in the
                // saved list.
                Click(main, "buttonMoveUp");
                // File, Save is the menuFileSave item of the first menu. The box it shows is
                // closed so that the call returns.
                DialogDriver.Run(() => { main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems["menuFileSave"].PerformClick(); return 0; }, box => box.Close());
                main.Close();
            });

            var saved = new PropertyConfigurationData();
            saved.Load(m_configFile);
            var custom = saved.GetProperty(added);
            var order = saved.Properties.ToList();
            Assert.True(shown > 20);
            Assert.Equal("Custom6", added);
            Assert.Equal("Region", custom.DisplayName);
            Assert.Equal(enBasicTypes.ENUM, custom.Type);
            Assert.Equal("TRegions", custom.EnumIdentifier);
            Assert.Equal(new[] { "East", "South", "North" }, custom.EnumValues.Select(v => v.Identifier));
            Assert.Equal(new[] { 3, 2, 1 }, custom.EnumValues.Select(v => v.Value));
            Assert.Equal(order.Count - 2, order.IndexOf(custom));
        }

        [Fact]
        public void StartedWithoutAFileFileOpenShowsTheChosenConfiguration()
        {
            int shown = -1;
            string title = null;
            // With no arguments, Main opens no file, so the grid starts empty.
            DialogDriver.Run(() => typeof(DictationPropertyConfigurationToolManager).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }), main =>
            {
                Assert.Equal(0, Find<UltraGrid>(main, "gridProperties").Rows.Count);
                DialogDriver.Run(() => { main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First().DropDownItems["menuFileOpen"].PerformClick(); return 0; }, dialog =>
                {
                    // Mono's open file dialog: the file typed into its file name box.
                    object fileDialog = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // The dialog's owner field gives the FileDialog behind it, whose private name
                    // box and open button are reached by reflection.
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog);
                    ((ComboBox)field("fileNameComboBox")).Text = m_configFile;
                    ((Button)field("openSaveButton")).PerformClick();
                });
                shown = Find<UltraGrid>(main, "gridProperties").Rows.Count;
                title = main.Text;
                main.Close();
            });

            Assert.True(shown > 20);
            Assert.EndsWith(" - " + m_configFile, title);
        }

        [Fact]
        public void RangeDialogsRefuseMinAboveMaxAndANegativeMaxLength()
        {
            bool integerOkEnabled = true, stringDialogStayed = false;
            string refusal = null;
            // Here the manager is shown directly on the file, with no Main in between.
            DialogDriver.Run(() => new DictationPropertyConfigurationToolManager(false).showDialog(null, m_configFile, false), main =>
            {
                SelectProperty(main, "Priority");
                ClickAndAct(main, "buttonValueRange", dialog =>
                {
                    // On the integer property, a minimum above the maximum (10 against 5) disables
                    // OK at once, so OK is never clicked.
                    Find<TextBox>(dialog, "textMinimum").Text = "10";
                    Find<TextBox>(dialog, "textMaximum").Text = "5";
                    integerOkEnabled = Find<Button>(dialog, "buttonOK").Enabled;
                    dialog.Close();
                });
                SelectProperty(main, "Comments");
                ClickAndAct(main, "buttonValueRange", dialog =>
                {
                    // For the string property, a maximum length of -3 isn't blocked up front.
                    // Pressing OK shows a box reading "Enter a value", the dialog stays open, and
                    // Cancel then closes it.
                    Find<TextBox>(dialog, "textMaximum").Text = "-3";
                    ClickAndAct(dialog, "buttonOK", box => { refusal = DialogDriver.MessageBoxText(box); box.Close(); });
                    stringDialogStayed = dialog.Visible;
                    Click(dialog, "buttonCancel");
                });
                main.Close();
            });

            Assert.False(integerOkEnabled);
            Assert.True(stringDialogStayed);
            Assert.Equal("Enter a value", refusal);
        }

        [Fact]
        public void EnumListIsExportedAsUtf16TextOneValueALine()
        {
            // The typed name has no extension, and the file read back below has .txt added to it.
            string export = Path.Combine(m_folder, "states");
            RunTool(main =>
            {
                SelectProperty(main, "Status");
                ClickAndAct(main, "buttonValueRange", dialog =>
                {
                    ClickAndAct(dialog, "buttonExport", save =>
                    {
                        // The file name box is taken to be the save dialog's second control whose
                        // type is exactly ComboBox, so subclasses are skipped.
                        DialogDriver.All(save).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = export;
                        DialogDriver.All(save).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    });
                    dialog.Close();
                });
                main.Close();
            });

            var expected = new PropertyConfigurationData();
            expected.Load(m_configFile);
            byte[] bytes = File.ReadAllBytes(export + ".txt");
            // FF FE is the little-endian UTF-16 byte order mark that Encoding.Unicode uses, so the
            // rest is decoded as UTF-16 from byte 2.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
            // Each identifier is compared together with its line break. The empty piece after the
            // last break is dropped before the comparison.
            Assert.Equal(expected.GetProperty("Status").EnumValues.Select(v => v.Identifier + Environment.NewLine),
                Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2).Split(new[] { Environment.NewLine }, StringSplitOptions.None).Where(l => l != "").Select(l => l + Environment.NewLine));
        }

        [Fact]
        public void SavedConfigurationKeepsAMultiEnumListAndAStringValueList()
        {
            // Builds two custom properties in code, with no forms involved.
            var data = new PropertyConfigurationData();
            data.Load(m_configFile);
            IDictationPropertyInformation colors = data.CreateCustomProperty("Colors");
            colors.DisplayName = "Colors";
            colors.Type = enBasicTypes.MULTIENUM;
            colors.EnumIdentifier = "TColors";
            colors.EnumValues = new IEnumDescription[] { new EnumItem { Identifier = "Red", Value = 1 }, new EnumItem { Identifier = "Blue", Value = 2 } };
            IDictationPropertyInformation city = data.CreateCustomProperty("City");
            city.DisplayName = "City";
            city.Type = enBasicTypes.STRING;
            // A string property with an editable list keeps a value list under its own enum
            // identifier, just as an enum property does.
            city.StringSimpleEdit = enStringEditTypes.EditableList;
            city.EnumIdentifier = "TCities";
            city.EnumValues = new IEnumDescription[] { new EnumItem { Identifier = "Oslo", Value = 1 } };
            data.Save();

            // Reads the raw XML for the multi-selection flag of each user-defined enum row, keyed
            // by enum identifier. The flag should be true for the MULTIENUM list and false for the
            // string property's list.
            var enums = System.Xml.Linq.XDocument.Load(m_configFile).Root.Elements("tblUserDefinedEnums")
                .ToDictionary(e => (string)e.Element("colEnumIdentifier"), e => (bool)e.Element("colEnumIsMultiSelection"));
            var reread = new PropertyConfigurationData();
            reread.Load(m_configFile);
            Assert.True(enums["TColors"]);
            Assert.False(enums["TCities"]);
            Assert.Equal(new[] { "Red", "Blue" }, reread.GetProperty("Colors").EnumValues.Select(v => v.Identifier));
            Assert.Equal(new[] { "Oslo" }, reread.GetProperty("City").EnumValues.Select(v => v.Identifier));
        }
}
}
