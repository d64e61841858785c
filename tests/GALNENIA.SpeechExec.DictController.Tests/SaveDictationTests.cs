/*
 * Checks that dictation properties survive a save. Each test gets its files from a DictationFiles
 * scope and reads a dictation's properties through a new controller. It changes the values, calls
 * SaveDictationProperties, and then opens the dictation again through another new controller, so
 * the values must come from disk rather than from the first object. A WAV dictation keeps its
 * values in an XML property file. A DSS dictation with a DPM2 header also gets its author written
 * into that header. The last test checks that the priority setter rejects a value outside its
 * configured range.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class SaveDictationTests
    {
        [Fact]
        public void Properties_saved_into_the_xml_file_are_read_back()
        {
            using (var files = new DictationFiles())
            {
                string wav = files.Wav("letter.wav", 1000);
                IDictationProperty prop = files.NewControl().GetDictationProperty(wav);
                prop.Author = "SMITH";
                prop.Comment = "please hurry";
                prop.Priority = 7;
                prop.State = enDictationState.TRANSCRIPTION_PENDING;
                prop.DownloadDate = new DateTime(2024, 3, 5, 10, 20, 30);
                prop.NotificationReplyToAddresses = new[] { "a@example.org", "b@example.org" };
                prop.SaveDictationProperties();

                IDictationProperty reread = files.NewControl().GetDictationProperty(wav);

                Assert.True(File.Exists(prop.XMLFileName));
                Assert.Equal("SMITH", reread.Author);
                Assert.Equal("please hurry", reread.Comment);
                Assert.Equal(7, reread.Priority);
                Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, reread.State);
                Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), reread.DownloadDate);
                Assert.Equal(new[] { "a@example.org", "b@example.org" }, reread.NotificationReplyToAddresses);
            }
        }

        [Fact]
        public void Author_saved_on_a_dpm2_dictation_goes_into_its_header()
        {
            using (var files = new DictationFiles())
            {
                string dss = files.Dss("rec0001.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, DateTime.Now, 1000));
                IDictationProperty prop = files.NewControl().GetDictationProperty(dss);
                prop.Author = "MILLER";
                prop.SaveDictationProperties();

                var header = SPCAPIWrapper.ReadDpm2Header(dss);

                // The author is read from the header's first keyword field, taken as 30 bytes and
                // turned back into a string.
                Assert.Equal("MILLER", SPCAPIWrapper.byteArrayToString(header.szKeyword1String, 30));
                Assert.Equal("MILLER", files.NewControl().GetDictationProperty(dss).Author);
            }
        }

        [Fact]
        public void Priority_outside_the_configured_range_is_refused()
        {
            using (var files = new DictationFiles())
            {
                IDictationProperty prop = files.NewControl().GetDictationProperty(files.Wav("letter.wav", 1000));

                // ThrowsAny also accepts any exception type derived from ExecBaseException, not
                // only ExecBaseException itself.
                Assert.ThrowsAny<ExecBaseException>(() => prop.Priority = 99);
            }
        }
    }
}
