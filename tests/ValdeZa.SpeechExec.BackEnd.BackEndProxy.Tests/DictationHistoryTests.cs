/*
 * Tests how BackEndHelper.I and DictationHistoryManager record history entries for dictations
 * downloaded from a DPM, using DSS files built by DictationFiles. A history manager writes its
 * entries as DictHist_*.xml files in the folder given by an IHistoryPathStrategy. The shared
 * helper gets its folder once, in the static constructor, because it keeps its manager for the
 * whole process. The last test checks that a new manager loads a file saved by an earlier one as a
 * package and can delete it.
 */
using System;
using System.IO;
using System.Linq;
using GALNENIA.SpeechExec.DictController.Tests;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy;
using ValdeZa.SpeechExec.BackEnd.BackEndProxy.DictationHistory;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace ValdeZa.SpeechExec.BackEnd.BackEndProxy.Tests
{
    public class DictationHistoryTests
    {
        /// <summary>
        /// Gives a history manager a fixed folder.
        /// </summary>
        private class HistoryFolder : IHistoryPathStrategy
        {
            public HistoryFolder(string path) { HistoryFilesPath = path; }

            public string HistoryFilesPath { get; }
        }

        /// <summary>The history folder of BackEndHelper.I, which keeps its history manager for the process.</summary>
        private static readonly string s_helperHistoryFolder = Path.Combine(Path.GetTempPath(), "dicthist_" + Guid.NewGuid().ToString("N"));

        static DictationHistoryTests()
        {
            // Registered before any test touches BackEndHelper.I, so its history manager writes
            // under s_helperHistoryFolder.
            ObjectFactory.RegisterInstance<IHistoryPathStrategy>(new HistoryFolder(s_helperHistoryFolder));
        }

        [Fact]
        public void Dpm_downloaded_dictation_gets_one_history_entry_that_is_queued_in_the_history_folder()
        {
            using (var files = new DictationFiles())
            {
                var download = new DateTime(2024, 3, 5, 10, 20, 30);
                string dss = files.Dss("rec0001.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, download, 65000));
                IDictationProperty prop = files.NewControl().GetDictationProperty(dss);

                Assert.True(BackEndHelper.I.AddDpmDownloadedDictationInformation(prop, "rec0001"));
                // Adding the same dictation a second time returns false and adds no second entry.
                Assert.False(BackEndHelper.I.AddDpmDownloadedDictationInformation(prop, "rec0001"));

                // A manager over a different folder still finds the entry, so the entry is
                // expected to be read from the dictation itself, not only from the folder.
                var entries = new DictationHistoryManager(new HistoryFolder(files.Path_("other"))).GetDictationInformation(prop);
                Assert.Single(entries);
                Assert.Equal("SMITH", entries[0].AuthorName);
                Assert.Equal("rec0001", entries[0].FileName);
                Assert.Equal(download, entries[0].DpmDownloadDate);
                // The helper's manager has also queued a file in its own folder.
                Assert.NotEmpty(Directory.GetFiles(s_helperHistoryFolder, "DictHist_*.xml"));
            }
        }

        [Fact]
        public void Dictation_that_was_not_downloaded_from_a_dpm_gets_no_entry()
        {
            using (var files = new DictationFiles())
            {
                IDictationProperty prop = files.NewControl().GetDictationProperty(files.Wav("a.wav", 1000));

                // A plain WAV has no DPM download data, so nothing is added and its history text
                // stays empty.
                Assert.False(BackEndHelper.I.AddDpmDownloadedDictationInformation(prop, "a"));
                Assert.Equal("", prop.DictationHistory);
            }
        }

        [Fact]
        public void History_saved_by_an_earlier_session_is_loaded_back_as_a_package()
        {
            using (var files = new DictationFiles())
            {
                string folder = files.Path_("history");
                IDictationProperty prop = files.NewControl().GetDictationProperty(
                    files.Dss("rec0002.dss", DictationFiles.Dpm2Header("JONES", "Memo", true, DateTime.Now, 1000)));
                var earlier = new DictationHistoryManager(new HistoryFolder(folder));
                var entry = new Utility.DictationInformation(Guid.NewGuid(), Guid.NewGuid(), "JONES", "JONES", "", "JONES", DateTime.Now,
                    DateTime.Now, 0, 0, "pc", 2, "rec0002", "", "Memo", 1000, 1, "", "", "", "", "", "", DateTime.Now, 0, null);
                earlier.AddDictationInformation(prop, entry);
                // A file that matches the name pattern but holds no history must be skipped,
                // neither loaded nor deleted.
                File.WriteAllText(Path.Combine(folder, "DictHist_broken.xml"), "this is no history");

                System.Threading.Thread.Sleep(1100); // a session names its file by the second it started
                var later = new DictationHistoryManager(new HistoryFolder(folder));

                Assert.True(later.HasMoreHistoryPackage());
                DictationHistoryPackage package = later.GetCurrentPackage();
                Assert.Equal(entry.UniqueId, package.DictationInformations.Single().UniqueId);
                // Deleting the current package removes its file, while the unreadable file stays
                // in place.
                later.DeleteCurrentPackage();
                Assert.False(later.HasMoreHistoryPackage());
                Assert.False(File.Exists(package.FileName));
                Assert.True(File.Exists(Path.Combine(folder, "DictHist_broken.xml")));
            }
        }
    }
}
