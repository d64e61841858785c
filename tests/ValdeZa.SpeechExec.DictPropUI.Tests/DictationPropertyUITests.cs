/*
 * Exercises the dictation properties dialog on real files. A default property configuration and a
 * short WAV dictation are written to a temporary folder, and the dialog is opened on them. Values
 * are edited in its grid and saved, then a separate DictationPropertyControl reads them back.
 * Further tests save with one file read-only and build property view models through
 * DictationPropertySyndicate.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.DictPropUI;
using Xunit;

namespace ValdeZa.SpeechExec.DictPropUI.Tests
{
    /// <summary>The dictation properties dialog as the worklist opens it for a dictation file.</summary>
    public class DictationPropertyUITests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "dictpropui_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
        }

        /// <summary>The default property configuration and a dictation of one second of 8 kHz PCM.</summary>
        private string NewDictation(out string wav)
        {
            Directory.CreateDirectory(m_folder);
            string config = Path.Combine(m_folder, "DictationPropConfiguration.xml");
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", config);
            wav = Path.Combine(m_folder, "letter.wav");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                // A canonical WAV header: the RIFF size 36 + 16000 covers the rest of the header
                // plus the data. Format 1 is PCM, with one channel at 8000 samples per second and
                // 2 bytes each, which makes 16000 bytes per second, so 16000 data bytes are one
                // second of silence.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
                w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(16000); w.Write(new byte[16000]);
            }
            return config;
        }

        [Fact]
        public void AValueChangedInTheDialogIsInTheDictationFileAfterwards()
        {
            string config = NewDictation(out string wav);
            var ui = new DictationPropertyUI();
            ui.Initialize(config, WorklistAppType.PRO);
            ui.PrepareDialogBox(new[] { wav });

            string[] shown = null;
            DialogDriver.Run(() => { ui.ShowDialogBox(); return 0; }, window =>
            {
                // Column 2 holds the property name and column 3 its value; setting Value is how
                // the edit reaches the dialog before OK is clicked.
                var grid = (UltraGrid)window.Controls.Find("gri", true).First();
                shown = grid.Rows.Select(r => r.Cells[2].Text).ToArray();
                grid.Rows.First(r => r.Cells[2].Text == "Author").Cells[3].Value = "MILLER";
                grid.Rows.First(r => r.Cells[2].Text == "Priority").Cells[3].Value = "5";
                ((Button)window.Controls.Find("btnOK", true).Single()).PerformClick();
            });
            // Saving is a separate step that runs after the dialog has closed.
            ui.SaveDictationProperties();

            // A fresh control reads the saved values back from the file, not from the dialog's
            // memory.
            var control = new DictationPropertyControl();
            control.Initialize(config);
            Assert.Contains("Worktype", shown);
            IDictationProperty saved = control.GetDictationProperty(wav);
            Assert.Equal("MILLER", saved.Author);
            Assert.Equal(5, saved.Priority);
        }

        [Fact]
        public void AReadOnlyDictationDoesNotStopTheSaveOfTheOthers()
        {
            string config = NewDictation(out string wav);
            string second = Path.Combine(m_folder, "second.wav");
            File.Copy(wav, second);
            // The read-only first file must not stop the second one from getting its .xml file.
            File.SetAttributes(wav, FileAttributes.ReadOnly);
            var ui = new DictationPropertyUI();
            ui.Initialize(config, WorklistAppType.PRO);
            ui.PrepareDialogBox(new[] { wav, second });

            ui.SaveDictationProperties();

            Assert.True(File.Exists(second + ".xml"));
        }

        [Fact]
        public void SyndicateGivesEachPropertyTheViewModelOfItsType()
        {
            string config = NewDictation(out string wav);
            var control = new DictationPropertyControl();
            control.Initialize(config);
            IDictationProperty dictation = control.GetDictationProperty(wav);
            dictation.Priority = 3;

            var properties = ValdeZa.SpeechExec.dictpropui.DictationPropertySyndicate.GetProperties(control,
                new[] { "Author", "Priority", "Status", "Unknown", "CreationDateTime" }, dictation, null, null);

            // "Unknown" is dropped, and the remaining ids keep their order.
            Assert.Equal(new[] { "Author", "Priority", "Status", "CreationDateTime" }, properties.Select(p => p.PropertyId));
            Assert.IsType<SpExec.Property.DataTypes.StringPropertyDataType>(properties[0].PropertyDataType);
            Assert.IsType<SpExec.Property.DataTypes.IntPropertyDataType>(properties[1].PropertyDataType);
            // The value comes from the dictation object, set above without saving.
            Assert.Equal(3, properties[1].Value);
            Assert.IsType<SpExec.Property.UI.ViewModels.EnumDictationProperty>(properties[2]);
            // Status is shown as an enum property, but it is not editable.
            Assert.False(properties[2].IsEnabled);
            Assert.IsType<SpExec.Property.DataTypes.DateTimePropertyDataType>(properties[3].PropertyDataType);
        }
}
}
