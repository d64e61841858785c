/*
 * Builds a dictation on disk in a temporary folder, with a default property configuration file and
 * a one-second WAV file, and reads its properties through DictationPropertyControl. One test feeds
 * those values into FrmPropertyList, edits a cell, writes only the changed properties back, saves,
 * and checks them with a fresh control that reads the file again. The other test sends a barcode
 * scan to the window and checks which property receives it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.PropertyControls;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The dictation properties window on a dictation file of the dictation controller.
    /// </summary>
    public class PropertyListTests : IDisposable
    {
        /// <summary>
        /// The property IDs copied into the window, in the order of the rows the test expects.
        /// </summary>
        private static readonly string[] Shown = { "Author", "Worktype" };
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own folder, and
        /// Dispose deletes it with everything in it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "proplist_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>A dictation of one second of 8 kHz PCM, with the default property configuration.</summary>
        private DictationPropertyControl NewDictation(out string wav)
        {
            Directory.CreateDirectory(_folder);
            string config = Path.Combine(_folder, "DictationPropConfiguration.xml");
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", config);
            wav = Path.Combine(_folder, "letter.wav");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                // WAV header: the RIFF size is 36 header bytes after it plus 16000 data bytes, and
                // the fmt chunk is 16 bytes long.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
                // PCM format 1, one channel, 8000 samples per second, a byte rate of 16000, a
                // block of 2 bytes and 16 bits per sample.
                w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                // 16000 bytes of silence are 8000 two-byte samples, one second at 8 kHz.
                w.Write("data".ToCharArray()); w.Write(16000); w.Write(new byte[16000]);
            }
            var control = new DictationPropertyControl();
            control.Initialize(config);
            return control;
        }

        [Fact]
        public void AnAuthorEditedInTheWindowIsWrittenBackToTheDictationFile()
        {
            IDictationProperty dictation = NewDictation(out string wav).GetDictationProperty(wav);
            dictation.Author = "SMITH";
            dictation.Worktype = "Letter";
            dictation.SaveDictationProperties();

            var properties = new PropertyColl();
            foreach (string id in Shown)
            {
                object value = null;
                dictation.GetCustomProperty(id, ref value);
                // Convert.ToString gives an empty string when the property has no value, so every
                // row gets a string.
                properties.Add(new Property(id, id, enBasicTypes.STRING) { Value = Convert.ToString(value), Editable = true });
            }

            using (var window = new FrmPropertyList())
            {
                window.Properties = properties;
                string[] shownValues = null;
                // The handler runs once the modal dialog is up, inside ShowDialog, so it can read
                // and edit the grid and then end the dialog itself.
                window.Shown += (s, e) =>
                {
                    Application.DoEvents();
                    UltraGrid grid = (UltraGrid)window.Controls.Find("gri", true).Single();
                    // Cells 2 and 3 are read as each row's property name and value.
                    shownValues = grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells[2].Text + "=" + r.Cells[3].Text).ToArray();
                    UltraGridRow author = grid.Rows.Cast<UltraGridRow>().Single(r => r.Cells[2].Text == "Author");
                    author.Cells[3].Value = "MILLER";
                    // Moving focus to OK takes it off the edited cell before the click.
                    window.Controls.Find("btnOK", true).Single().Select();
                    ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
                };

                Assert.Equal(DialogResult.OK, window.ShowDialog());
                Assert.Equal(new[] { "Author=SMITH", "Worktype=Letter" }, shownValues);
                // Only Author changed; Worktype was shown but not edited, so it is not in
                // ChangedPropertyIDs.
                Assert.Equal(new[] { "Author" }, window.ChangedPropertyIDs.Cast<string>());
                foreach (string id in window.ChangedPropertyIDs)
                    dictation.SetCustomProperty(id, window.Properties[id].Value);
            }
            dictation.SaveDictationProperties();

            // A fresh control reads the file again, which proves the new author was saved rather
            // than only kept in memory.
            DictationPropertyControl reopened = new DictationPropertyControl();
            reopened.Initialize(Path.Combine(_folder, "DictationPropConfiguration.xml"));
            Assert.Equal("MILLER", reopened.GetDictationProperty(wav).Author);
            Assert.Equal("Letter", reopened.GetDictationProperty(wav).Worktype);
        }

        [Fact]
        public void AScanWithoutConfirmationFillsTheFirstEditableTargetWhileNoRowIsSelected()
        {
            var properties = new PropertyColl();
            properties.Add(new Property("Author", "Author", enBasicTypes.STRING) { Value = "SMITH", Editable = false });
            properties.Add(new Property("Worktype", "Worktype", enBasicTypes.STRING) { Value = "", Editable = true });
            using (var window = new FrmPropertyList())
            {
                window.Properties = properties;
                window.Show();
                Application.DoEvents();
                // Deselecting leaves no active row, so the scan has to choose its target from
                // ScanToPropertyIDs alone.
                window.Controls.Find("prop", true).OfType<AdvPropertyControl>().Single().DeSelectActiveItem();

                // EventTriggeredScan makes the scan apply without confirmation. Author comes first
                // in the target list but is not editable, so 4711 goes to Worktype and Author
                // keeps its value.
                window.NewBarcodeScanned(new BarcodeScanArgs("4711") { EventTriggeredScan = true, ScanToPropertyIDs = new[] { "Author", "Worktype" } });

                Assert.Equal("SMITH", window.Properties["Author"].Value);
                Assert.Equal("4711", window.Properties["Worktype"].Value);
            }
        }
    }
}
