/*
 * Opens each supported kind of dictation through DictationPropertyControl and checks what it
 * reports. For WAV it checks length and PCM format, for DSS and DS2 the DPM2 header fields, and
 * for a classic dictation the properties in its .sfd file. It also checks MP3 and WMA lengths from
 * their headers, and a DRA file whose audio is reported invalid. The last tests list a folder with
 * GetDictationPropertiesOfAllFiles or GetDictationPaths and check which files count as dictations.
 * All files come from DictationFiles, so each test has its own folder and a default configuration.
 */
using System;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class OpenDictationTests
    {
        [Fact]
        public void Wav_dictation_gives_its_length_and_audio_format()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                // 2000 ms at the default 8000 Hz is 32000 data bytes, which the controller reports
                // back as 2000 ms.
                string wav = files.Wav("letter.wav", 2000);

                IDictationProperty prop = control.GetDictationProperty(wav);
                IDictationFileAudioInformation audio = null;
                // The audio information comes back through the ref argument.
                control.GetDictationFileAudioInformation(wav, ref audio);

                Assert.Equal(wav, prop.DictationFileName);
                Assert.Equal(2000, prop.DictationLength);
                Assert.True(audio.Valid);
                // Format tag 1, matching the PCM format written by DictationFiles.Wav.
                Assert.Equal(1, audio.FormatTag);
                Assert.Equal(8000, audio.SamplesPerSec);
                Assert.Equal(16, audio.BitsPerSample);
            }
        }

        [Fact]
        public void Dpm2_dss_dictation_takes_author_worktype_and_state_from_its_header()
        {
            using (var files = new DictationFiles())
            {
                // A time in whole seconds, so the value read back from the header can be compared
                // for equality.
                var download = new DateTime(2024, 3, 5, 10, 20, 30);
                string dss = files.Dss("rec0001.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, download, 65000));

                IDictationProperty prop = files.NewControl().GetDictationProperty(dss);

                Assert.Equal("SMITH", prop.Author);
                Assert.Equal("Letter", prop.Worktype);
                // With end-of-letter set in the header, the state is TRANSCRIPTION_PENDING.
                Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, prop.State);
                Assert.Equal(download, prop.DownloadDate);
                // The length is the header's exact length, 65000 ms, not anything worked out from
                // the 4000 audio bytes.
                Assert.Equal(65000, prop.DictationLength);
            }
        }

        [Fact]
        public void Dpm2_dictation_without_end_of_letter_is_suspended()
        {
            using (var files = new DictationFiles())
            {
                // The .ds2 name makes Dss write the ds2 marker, and end-of-letter is false here.
                string ds2 = files.Dss("rec0002.ds2", DictationFiles.Dpm2Header("JONES", "Memo", false, DateTime.Now, 1000));

                Assert.Equal(enDictationState.DICTATION_SUSPENDED, files.NewControl().GetDictationProperty(ds2).State);
            }
        }

        [Fact]
        public void Dpm2_special_instruction_is_no_dictation()
        {
            using (var files = new DictationFiles())
            {
                var header = DictationFiles.Dpm2Header("SMITH", "", true, DateTime.Now, 1000);
                // Only bDictation changes, from 1 to 0; the rest is a normal header.
                header.bDictation = 0;
                string ins = files.Dss("rec0003i.dss", header);

                // Such a file yields null rather than a property object.
                Assert.Null(files.NewControl().GetDictationProperty(ins));
            }
        }

        [Fact]
        public void Classic_dictation_takes_its_properties_from_the_sfd_file()
        {
            using (var files = new DictationFiles())
            {
                string wav = files.Wav("Speech01.wav", 1000);
                // The .sfd file shares the WAV's base name and holds the properties in a [General]
                // section.
                File.WriteAllText(files.Path_("Speech01.sfd"),
                    "[General]\r\nAuthorName=Dr. Miller\r\nWorktype=Report\r\nLength=61000\r\nCreated_time_t=1700000000\r\nRevised_time_t=1700000600\r\n");

                IDictationProperty prop = files.NewControl().GetDictationProperty(wav);

                Assert.Equal("Dr. Miller", prop.Author);
                Assert.Equal("Report", prop.Worktype);
                // 61000 comes from the .sfd Length entry, not from the 1000 ms WAV beside it.
                Assert.Equal(61000, prop.DictationLength);
                Assert.Equal(enDictationState.TRANSCRIPTION_PENDING, prop.State);
            }
        }

        [Fact]
        public void Mp3_dictation_length_comes_from_its_frames()
        {
            using (var files = new DictationFiles())
            {
                // 383 frames of 1152 samples at 44.1 kHz last 10004 ms.
                string mp3 = files.Mp3("talk.mp3", 383);

                var control = files.NewControl();
                IDictationFileAudioInformation audio = null;
                control.GetDictationFileAudioInformation(mp3, ref audio);

                Assert.Equal(10004, control.GetDictationProperty(mp3).DictationLength);
                Assert.Equal(0x55, audio.FormatTag);
                Assert.Equal(44100, audio.SamplesPerSec);
            }
        }

        [Fact]
        public void Wma_dictation_length_comes_from_the_windows_media_header()
        {
            using (var files = new DictationFiles())
            {
                // The header stores 15345 ms including the 3000 ms preroll, so 12345 is what
                // remains once the preroll is taken off.
                string wma = files.Wma("talk.wma", 12345);

                Assert.Equal(12345, files.NewControl().GetDictationProperty(wma).DictationLength);
            }
        }

        [Fact]
        public void Dra_dictation_opens_but_its_audio_format_is_reported_unsupported()
        {
            using (var files = new DictationFiles())
            {
                string dra = files.Path_("old.dra");
                // Zero bytes only, in a file with the .dra extension.
                File.WriteAllBytes(dra, new byte[58095]);

                var control = files.NewControl();
                IDictationFileAudioInformation audio = null;
                control.GetDictationFileAudioInformation(dra, ref audio);

                // The file still yields a property object, while its audio information is not
                // valid.
                Assert.NotNull(control.GetDictationProperty(dra));
                Assert.False(audio.Valid);
            }
        }

        [Fact]
        public void Folder_listing_has_the_dictations_and_leaves_out_other_files()
        {
            using (var files = new DictationFiles())
            {
                files.Wav("a.wav", 500);
                files.Dss("b.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, DateTime.Now, 1000));
                // A header with bDictation 0, written as bi.dss, must stay out of the listing.
                var ins = DictationFiles.Dpm2Header("SMITH", "", true, DateTime.Now, 1000);
                ins.bDictation = 0;
                files.Dss("bi.dss", ins);
                // A text file that is no dictation must also stay out.
                File.WriteAllText(files.Path_("notes.txt"), "no dictation");

                IDictationProperty[] props = null;
                files.NewControl().GetDictationPropertiesOfAllFiles(files.Folder, ref props);

                // Names are sorted because the listing order is not asserted.
                Assert.Equal(new[] { "a.wav", "b.dss" }, props.Select(p => Path.GetFileName(p.DictationFileName)).OrderBy(n => n));
            }
        }

        [Fact]
        public void Saved_dictation_is_listed_once_with_its_property_file()
        {
            using (var files = new DictationFiles())
            {
                string wav = files.Wav("one.wav", 1000);
                string dss = files.Dss("two.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, DateTime.Now, 1000));
                var control = files.NewControl();
                // Saving properties puts a property XML next to each file, which must not show up
                // as an extra entry.
                foreach (string file in new[] { wav, dss })
                {
                    IDictationProperty prop = control.GetDictationProperty(file);
                    prop.Author = "X";
                    prop.SaveDictationProperties();
                }

                IDictationProperty[] props = null;
                files.NewControl().GetDictationPropertiesOfAllFiles(files.Folder, ref props);

                Assert.Equal(new[] { "one.wav", "two.dss" }, props.Select(p => Path.GetFileName(p.DictationFileName)).OrderBy(n => n));
                // GetDictationPaths with false as its second argument also lists each dictation
                // once, without its property XML.
                Assert.Equal(new[] { "one.wav", "two.dss" }, files.NewControl().GetDictationPaths(files.Folder, false, true).Select(Path.GetFileName).OrderBy(n => n));
            }
        }

        [Fact]
        public void Recursive_listing_reaches_dictations_below_the_first_subfolder()
        {
            using (var files = new DictationFiles())
            {
                // The folders are created first, since Wav writes the file but makes no folders.
                Directory.CreateDirectory(files.Path_(Path.Combine("tree", "sub", "deeper")));
                files.Wav(Path.Combine("tree", "top.wav"), 500);
                files.Wav(Path.Combine("tree", "sub", "deeper", "deep.wav"), 500);

                // With true as the second argument, deep.wav two levels under tree is found as
                // well as top.wav.
                Assert.Equal(new[] { "deep.wav", "top.wav" }, files.NewControl().GetDictationPaths(files.Path_("tree"), true, true).Select(Path.GetFileName).OrderBy(n => n));
            }
        }
}
}
