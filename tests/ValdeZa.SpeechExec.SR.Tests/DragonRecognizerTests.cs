using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.SR;
using ValdeZa.SpeechExec.SR.DragonPlugIn;
using ValdeZa.SpeechExec.SR.SMPlugIn;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.SR.Tests
{
    /// <summary>
    /// The Dragon plug-in of the SR library on the Dragon engine stand-in: the host converts the dictation's audio on
    /// the Conversion event, the plug-in hands the converted files to Dragon's correction dialog (which transcribes
    /// them) and reports RecognitionDone with its status. The SpeechMagic plug-in queues the converted files as jobs.
    /// </summary>
    public class DragonRecognizerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own root. Dispose
        /// deletes it recursively.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sr-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The random suffix keeps each test's speaker apart from the others.
        /// </summary>
        private readonly string _userName = "ben" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Holds every RecognitionDone event in the order it arrives. Tests check that a single
        /// Recognize call raises exactly one.
        /// </summary>
        private readonly List<RecognitionDoneEventArg> _done = new List<RecognitionDoneEventArg>();
        /// <summary>
        /// Kept so that Dispose can unregister the handlers of whichever recognizer the test built.
        /// </summary>
        private DragonRecognizer _recognizer;

        public DragonRecognizerTests()
        {
            // The root is set before the managers are reset and the speaker is created, and these
            // run in that order.
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", _root);
            SingletonManager.ResetManagers();
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, _userName, "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
        }

        /// <summary>
        /// For a converted file "_root/converted/letter.wav", this reads
        /// "_root/Transcriptions/letter.wav.txt".
        /// </summary>
        private string Transcription(string wave)
        {
            return File.ReadAllText(Path.Combine(_root, "Transcriptions", Path.GetFileName(wave) + ".txt"));
        }

        private void OpenProfile()
        {
            DragonWrapper wrapper = SingletonManager.DragonWrapper;
            wrapper.UsedDragonProfile = new DragonProfile(_userName, "General", (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE,
                                                          (int)DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, "");
            // Tests that skip OpenProfile exercise the path where no profile is open when
            // Recognize runs.
            wrapper.CheckDragonProfileChanged();
        }

        /// <summary>A recognizer whose host "converts" each source file by writing a WAV of the given length next to it.</summary>
        private DragonRecognizer CreateRecognizer(int milliseconds, bool cancel = false)
        {
            _recognizer = new DragonRecognizer(0);
            _recognizer.Conversion += (ref ConversionEventArg e) =>
            {
                // Guards that the event's RecognizerEngine is the recognizer this test raised it
                // on.
                Assert.Same(_recognizer, e.RecognizerEngine);
                for (int i = 0; i < e.m_oConversionDataList.Length; i++)
                {
                    // For example, "/dictations/morning round.dss" becomes
                    // "_root/converted/morning round.wav".
                    string converted = Path.Combine(_root, "converted", Path.GetFileNameWithoutExtension(e.m_oConversionDataList[i].m_sSourceFileName) + ".wav");
                    WriteWave(converted, milliseconds);
                    e.m_oConversionDataList[i].m_sConvertedFileName = converted;
                }
                // Cancel is set only after every converted name is filled in, so a cancelled run
                // still has file names.
                e.Cancel = cancel;
            };
            _recognizer.RecognitionDone += e => _done.Add(e);
            return _recognizer;
        }

        private static void WriteWave(string path, int milliseconds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // This is 16-bit mono PCM at 11025 Hz, so 2500 ms gives 11025*2*2500/1000 = 55125 data
            // bytes. The RIFF size that follows is 36 + 55125.
            int dataLength = 11025 * 2 * milliseconds / 1000;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + dataLength);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                // The byte rate is 11025*2 and the block align is 2, matching one 16-bit channel.
                writer.Write(11025); writer.Write(11025 * 2); writer.Write((short)2); writer.Write((short)16);
                writer.Write(Encoding.ASCII.GetBytes("data")); writer.Write(dataLength); writer.Write(new byte[dataLength]);
            }
        }

        [Fact]
        public void TheStandInEngineIsRecentEnough()
        {
            Assert.True(DragonRecognizer.IsAvailable());
            Assert.Equal("", DragonRecognizer.AvailabilityErrorMessage);
        }

        [Fact]
        public void RatesBetween11And99KHzAreKeptOthersBecome22050()
        {
            var recognizer = CreateRecognizer(100);
            var conversion = new SConversionStruct();
            WAVEFORMATEX target;

            // 16000 Hz lies inside the kept range, so both the rate and the 16 bits per sample
            // come back unchanged.
            recognizer.GetAcceptedFormat(new WAVEFORMATEX { nSamplesPerSec = 16000, nChannels = 1, wBitsPerSample = 16 }, out target, ref conversion);
            Assert.Equal(16000, (int)target.nSamplesPerSec);
            Assert.Equal(16, (int)target.wBitsPerSample);

            recognizer.GetAcceptedFormat(new WAVEFORMATEX { nSamplesPerSec = 8000 }, out target, ref conversion);
            Assert.Equal(22050, (int)target.nSamplesPerSec);

            // 99000 Hz is treated like 8000 Hz: both are replaced by 22050.
            recognizer.GetAcceptedFormat(new WAVEFORMATEX { nSamplesPerSec = 99000 }, out target, ref conversion);
            Assert.Equal(22050, (int)target.nSamplesPerSec);
        }

        [Fact]
        public void WithAnOpenProfileTheConvertedFilesAreTranscribed()
        {
            OpenProfile();
            // Both sources are converted to 2.5 s WAVs and handled in one batch, which raises a
            // single RecognitionDone.
            CreateRecognizer(2500).Recognize(_userName, new[] { "/dictations/morning round.dss", "/dictations/letter.dss" });

            RecognitionDoneEventArg done = Assert.Single(_done);
            Assert.Equal(RcgStatus.NoError, done.m_eStatus);
            Assert.Equal("/dictations/letter.dss", done.m_oConversionDataList[1].m_sSourceFileName);
            Assert.Equal("morning round 2.5 seconds", Transcription(done.m_oConversionDataList[0].m_sConvertedFileName));
            Assert.Equal("letter 2.5 seconds", Transcription(done.m_oConversionDataList[1].m_sConvertedFileName));
        }

        [Fact]
        public void ACancelledConversionEndsTheRecognition()
        {
            OpenProfile();
            CreateRecognizer(1000, cancel: true).Recognize(_userName, new[] { "/dictations/a.dss" });

            Assert.Equal(RcgStatus.Cancelled, Assert.Single(_done).m_eStatus);
            Assert.False(Directory.Exists(Path.Combine(_root, "Transcriptions")));
        }

        [Fact]
        public void NothingConvertedMeansNoFileInput()
        {
            OpenProfile();
            // No Conversion handler is attached, so no converted file name is ever set.
            _recognizer = new DragonRecognizer(0);
            _recognizer.RecognitionDone += e => _done.Add(e);
            _recognizer.Recognize(_userName, new[] { "/dictations/a.dss" });

            Assert.Equal(RcgStatus.NoFileInput, Assert.Single(_done).m_eStatus);
        }

        [Fact]
        public void WithoutAProfileTheUserIsAskedAndTheChosenProfileRecognizes()
        {
            DragonStandInState.Current.SetSetting("selectuser", _userName);
            CreateRecognizer(1200).Recognize(_userName, new[] { "/dictations/report.dss" });

            Assert.True(SingletonManager.DragonWrapper.IsProfileOpen);
            Assert.Equal(RcgStatus.NoError, Assert.Single(_done).m_eStatus);
            Assert.Equal("report 1.2 seconds", Transcription(_done[0].m_oConversionDataList[0].m_sConvertedFileName));
        }

        [Fact]
        public void WithoutAProfileACancelledUserSelectionEndsTheRecognition()
        {
            // No "selectuser" setting is made here. Only the single event and the missing
            // transcription are checked, not its status.
            CreateRecognizer(1200).Recognize(_userName, new[] { "/dictations/report.dss" });

            Assert.False(SingletonManager.DragonWrapper.IsProfileOpen);
            Assert.Single(_done);
            Assert.False(Directory.Exists(Path.Combine(_root, "Transcriptions")));
        }

        [Fact]
        public void WithoutAProfileAUserDialogThatFailsEndsTheRecognitionWithAnError()
        {
            // Names a speaker that was never created, so the dialog fails instead of being
            // cancelled.
            DragonStandInState.Current.SetSetting("selectuser", "removed" + _userName);
            CreateRecognizer(1200).Recognize(_userName, new[] { "/dictations/report.dss" });

            Assert.Equal(RcgStatus.OtherError, Assert.Single(_done).m_eStatus);
        }

        [Fact]
        public void TheSpeechMagicPlugInRecognizesADictationWhoseJobIsQueuedAlready()
        {
            // Placed under _root so Dispose deletes it. It is cleared again once the recognizer is
            // disposed.
            Environment.SetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT", Path.Combine(_root, "speechmagic"));
            global::SpeechMagic.StandInStore.AddUser("127.0.0.1", "ben", 1, new[] { "General" }, new string[0]);
            // the user presses OK in the user and ConText selection
            var timer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks on this thread's message loop. It clicks OK whenever a
            // FrmSMAdmin form is open.
            timer.Tick += (s, e) =>
            {
                FrmSMAdmin dialog = Application.OpenForms.OfType<FrmSMAdmin>().FirstOrDefault();
                if (dialog != null)
                    ((Button)dialog.Controls.Find("buttonOK", true)[0]).PerformClick();
            };
            timer.Start();
            using (var recognizer = new SMRecognizer(0))
            {
                recognizer.Conversion += (ref ConversionEventArg e) =>
                {
                    e.m_oConversionDataList[0].m_sConvertedFileName = Path.Combine(_root, "letter.wav");
                    WriteWave(e.m_oConversionDataList[0].m_sConvertedFileName, 1000);
                };
                recognizer.RecognitionDone += e => _done.Add(e);
                recognizer.Recognize("ben", new[] { "/dictations/letter.dss" });
                // The same dictation a second time: the test name says its job is already queued
                // by then. Both calls must still end with NoError.
                recognizer.Recognize("ben", new[] { "/dictations/letter.dss" });
            }
            timer.Stop();
            Environment.SetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT", null);

            Assert.Equal(new[] { RcgStatus.NoError, RcgStatus.NoError }, _done.Select(d => d.m_eStatus).ToArray());
        }

        public void Dispose()
        {
            if (_recognizer != null)
            {
                // Detaches the handlers from this instance's recognizer before the managers are
                // reset.
                _recognizer.UnregisterEventHandlers();
            }
            try
            {
                // Any exception from closing the user is ignored, so the reset and the folder
                // deletion still run.
                SingletonManager.DragonWrapper.CloseUser(false);
            }
            catch
            {
            }
            SingletonManager.ResetManagers();
            Directory.Delete(_root, true);
        }
    }
}
