using System.IO;
using System.Linq;
using System.Threading;
using SubSystems.TE;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// The recognized words' audio positions are put into the result document as bookmarks.
    /// </summary>
    public class BookmarkTests : DragonStandIn
    {
        [Fact]
        public void BookmarksFillAResultDocument()
        {
            DragonWrapper wrapper = OpenProfile();
            var stopped = new ManualResetEvent(false);
            wrapper.TranscriptionStopped += () => stopped.Set();
            wrapper.PrepareOfflineRecognition();
            wrapper.TranscribeFile(WriteWave(Path.Combine(Root, "knee pain.wav"), 4000));
            Assert.True(stopped.WaitOne(10000));
            string document = Path.Combine(Root, "result.rtf"), index = Path.Combine(Root, "result.idx");
            wrapper.ExtractDictation(Path.Combine(Root, "result.wav"), index, document, false);

            new BookmarkHelper().FillActualDocumentWithBookmarks(index, document);

            var tern = new Tern();
            tern.ReadTerFile(document);
            // The 4000 ms file yields four words of 1000 ms each. Their columns are 0, 5, 10 and
            // 14, one past each preceding word and its space.
            Assert.Equal("knee pain 4.0 seconds", tern.GetTerText());
            // One bookmark per word at the word's column, named by its audio start and length in ms.
            Assert.Equal(new[] { "position_0_1000@0", "position_1000_1000@5", "position_2000_1000@10", "position_3000_1000@14" },
                         tern.Bookmarks.Select(x => x.Key + "@" + x.Value));
        }

        [Fact]
        public void ATranscriptionWithoutWordsKeepsTheBookmarksAfterIt()
        {
            string index = Path.Combine(Root, "empty.idx");
            Directory.CreateDirectory(Root);
            // Two words span 0–1 s and 1–2 s. An empty TRN and an SPC sit between the
            // transcriptions that refer to them.
            File.WriteAllText(index, "<IDX><RECO><FRAGMENT><WRD Start=\"0.000\" End=\"1.000\"/><WRD Start=\"1.000\" End=\"2.000\"/></FRAGMENT>" +
                                     "<TRN><INP><W WRD_Id=\"1\"/></INP><OUT>knee</OUT></TRN><TRN/><SPC/><TRN><INP><W WRD_Id=\"2\"/></INP><OUT>pain</OUT></TRN></RECO></IDX>");
            var tern = new Tern();
            tern.SetTerBuffer("knee pain", "");

            // This constructor works on the in-memory Tern, so no document path is passed.
            new BookmarkHelper(tern).FillActualDocumentWithBookmarks(index);

            // The empty TRN adds no bookmark, so "pain" still gets the second word's timing at
            // column 5.
            Assert.Equal(new[] { "position_0_1000@0", "position_1000_1000@5" }, tern.Bookmarks.Select(x => x.Key + "@" + x.Value));
        }

        [Fact]
        public void AnUnreadableIndexIsReportedAsBookmarkInsertionError()
        {
            string index = Path.Combine(Root, "broken.idx");
            Directory.CreateDirectory(Root);
            // The FRAGMENT is empty, so WRD_Id 7 refers to no word.
            File.WriteAllText(index, "<IDX><RECO><FRAGMENT/><TRN><INP><W WRD_Id=\"7\"/></INP><OUT>x</OUT></TRN></RECO></IDX>");

            Assert.Throws<BookmarkInsertionException>(() => new BookmarkHelper().FillActualDocumentWithBookmarks(index));
        }
    }
}
