/*
 * Builds dictation files in a temp folder, registers the folder with the shared FolderDSManager
 * and reads the resulting DICTATION table, checking the file name, author, length and status
 * columns. It then turns a one-condition grid filter into a filter string, stores it on the
 * manager and applies that string as a DataView row filter. Tests in the Worklist collection run
 * one at a time, since they share singletons such as FolderDSManager.I and the started worklist.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    [Collection("Worklist")]
    public class FolderListTests : IDisposable
    {
        private readonly WorklistStart _worklist = new WorklistStart();
        private readonly DictationFiles _files = new DictationFiles();

        public void Dispose()
        {
            _worklist.Dispose();
            _files.Dispose();
        }

        /// <summary>A WAV dictation whose author and state the recorder saved into its properties.</summary>
        private void Recorded(string name, int ms, string author, enDictationState state)
        {
            string wav = _files.Wav(name, ms);
            IDictationProperty prop = DictContWrapper.getDictationPropertyObjectWithExceptionThrown(wav);
            prop.Author = author;
            prop.State = state;
            // The properties are written to the file only by SaveDictationProperties, so the
            // folder scan below sees them.
            prop.SaveDictationProperties();
        }

        [Fact]
        public void AWatchedFolderListsItsDictationsAndTheFilterLeavesTheMatchingRows()
        {
            Recorded("smith1.wav", 2000, "SMITH", enDictationState.TRANSCRIPTION_PENDING);
            Recorded("miller.wav", 3000, "MILLER", enDictationState.DICTATION_SUSPENDED);
            // A DSS file whose header alone supplies the author and the 4000 ms length asserted
            // below.
            _files.Dss("smith2.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, DateTime.Now, 4000));

            FolderDSManager.I.addWatchedFolder(new FolderItem("letters", FolderType.GENERIC_FOLDER, _files.Folder, "Letters"));
            var list = (DSFILELIST)FolderDSManager.I.getWatchedFolderDS("letters");

            // Keyed by file name; ToDictionary would throw if a file were listed twice.
            var rows = list.DICTATION.Rows.Cast<DataRow>().ToDictionary(r => (string)r["WL_FILENAME"]);
            Assert.Equal(new[] { "miller.wav", "smith1.wav", "smith2.dss" }, rows.Keys.OrderBy(k => k));
            Assert.Equal("MILLER", rows["miller.wav"]["Author"]);
            Assert.Equal("SMITH", rows["smith2.dss"]["Author"]);
            // Lengths come from the recorded milliseconds: 3000 ms reads back as 3 seconds and
            // 4000 ms as 4.
            Assert.Equal(TimeSpan.FromSeconds(3), rows["miller.wav"]["DictationLength"]);
            Assert.Equal(TimeSpan.FromSeconds(4), rows["smith2.dss"]["DictationLength"]);
            // Different saved states give different Status values.
            Assert.NotEqual(rows["miller.wav"]["Status"], rows["smith1.wav"]["Status"]);

            // The filter panel's filter: Author equals SMITH.
            GridFilter filter = GridFilterManager.createGridFilter(FilterLogicalOperatorEnum.AND,
                new[] { new GridFilterItem("Author", "Author", FilterOperatorEnum.EQUALS, "SMITH") }, "Smith's", Guid.NewGuid().ToString());
            var errors = new StringCollection();
            // The string is built against the columns the file list offers for filtering, and any
            // condition it cannot translate lands in errors.
            FolderDSManager.I.setFileListFilter(filter, GridFilterStringFactory.createGridFilterString(filter, FileListController.Instance.FilterableGridColumns, ref errors));
            Assert.Empty(errors);

            // Applying the stored string as a RowFilter leaves only the two rows whose Author
            // equals the filter value.
            var view = new DataView(list.DICTATION) { RowFilter = FolderDSManager.I.FileListFilterString };
            Assert.Equal(new[] { "smith1.wav", "smith2.dss" }, view.Cast<DataRowView>().Select(r => (string)r["WL_FILENAME"]).OrderBy(n => n));
        }
    }
}
