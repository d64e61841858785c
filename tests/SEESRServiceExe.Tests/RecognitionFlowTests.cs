/*
 * Builds the SR server's queue with SRSServerMain.CreateQueueManager and a FolderWatcherManager
 * over a temporary input folder. Tests drop dictations in and wait for the outcome the queue
 * writes into their properties. Two DictationPropertyControl instances share one default
 * configuration: _control serves the server, while _recorder writes and reads properties for the
 * test. Each test grants or refuses the licence through RequestingLicense, and it calls
 * _watcher.Initialize before _queue.Start. Dispose stops the watcher, stops the server within a
 * 30-second bound, resets the singletons and deletes the temporary root.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DNSTools;
using SEEDNSSrServerImpl;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Settings;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using SEEDNSSrServerImpl.FolderWatcher;
using SEEDNSSrServerImpl.Threading;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
using ValdeZa.SpeechExec.Recognition;
using ValdeZa.SpeechExec.Recognition.WordProcessing;
using ValdeZa.SpeechExec.Worklist.Helpers;
using SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// Behind the start-up license check: a dictation dropped into the SR input folder is found by the folder watcher,
    /// queued, licensed per job, converted when Dragon can't take its audio, recognised by the Dragon engine stand-in
    /// with its author's profile, and the result document is attached to it; the outcome is written to its
    /// SRServerRecognitionResultCode and SRServerRecognitionResultText. The queue is built by the SR server's own
    /// CreateQueueManager. These tests begin behind the check: the test itself answers the license request.
    /// </summary>
    [Collection("SR server")]
    public class RecognitionFlowTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "flow-" + Guid.NewGuid().ToString("N"));
        private readonly DictationPropertyControl _control = new DictationPropertyControl();
        private readonly DictationPropertyControl _recorder = new DictationPropertyControl();
        private readonly SRSServerMain _server = new SRSServerMain(1000);
        private readonly string _inbox;
        private readonly SRQueueManager _queue;
        private readonly FolderWatcherManager _watcher;

        public RecognitionFlowTests()
        {
            // TEMP is filled in only when it is unset; an existing value is left alone.
            if (Environment.GetEnvironmentVariable("TEMP") == null)
            {
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            }
            // The engine's data for this instance lives under _root, so Dispose removes it along
            // with everything else.
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", Path.Combine(_root, "dragon"));
            // As the SR server's start-up checks set them.
            CommonRegistrySettings.initialize(false, WorklistAppType.SRSERVER, enWorklistUserRoleEnum.Author, true, ManagerAppType.NONE);
            SingletonManager.ResetManagers();
            OfflineSingletonManager.Reset();
            // This speaker is the author that every dropped dictation is given, so recognition
            // finds its profile.
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, "SMITH", "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
            string config = Path.Combine(_root, "config", "DictationPropConfiguration.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            // Writes a default English configuration into a fresh file, and both controls then
            // read that same file.
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", config);
            _control.Initialize(config);
            _recorder.Initialize(config);
            // The service account's profile, as the SR server's start-up checks open it; its folder polls every 3 s.
            var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(_root, "sysdef.xml")));
            // A polling interval of 3 seconds, which the waits in the tests below are sized
            // against.
            userSettings.setItem(SettingIDs.List_PollingInterval, "3", (int)enWorklistUserRoleEnum.Author);
            UserSettingsController.Initialize(userSettings);
            _inbox = Path.Combine(_root, "srinput");
            Directory.CreateDirectory(_inbox);
            _queue = _server.CreateQueueManager(_control);
            _watcher = new FolderWatcherManager(_inbox, false, _control, _queue, _queue);
        }

        public void Dispose()
        {
            _watcher.Deinitialize();
            // Stop runs on a task with a 30-second bound, so a stop that hangs ends the wait
            // instead of blocking cleanup; the result of Wait is not checked.
            Task.Run(() => _server.Stop()).Wait(30000);
            OfflineSingletonManager.Reset();
            SingletonManager.ResetManagers();
            // An IOException during deletion is swallowed, so Dispose doesn't throw.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Records a dictation of SMITH elsewhere and moves it into the input folder, as a download would: a 16-bit mono
        /// WAV (of the given format tag and rate) or, for a .dss name, a DSS file whose header gives its length.
        /// </summary>
        private string Drop(string name, int seconds = 3, int samplesPerSec = 16000, short formatTag = 1)
        {
            // Files are written in a staging folder and moved into the input folder only once they
            // are complete and their properties are saved, so the watcher never sees a
            // half-written dictation.
            string staging = Path.Combine(_root, "staging");
            Directory.CreateDirectory(staging);
            string file = Path.Combine(staging, name);
            if (name.EndsWith(".dss"))
            {
                // The DSS buffer is 5024 bytes: byte 0 is set to 2 and bytes 1 to 3 to the ASCII
                // letters dss, with the rest zero, before SMSPCWriteDPM2Header writes its header
                // into the file.
                var dss = new byte[1024 + 4000];
                dss[0] = 2;
                Encoding.ASCII.GetBytes("dss").CopyTo(dss, 1);
                File.WriteAllBytes(file, dss);
                var header = SPCAPIWrapper.getEmptyDPM2DssHeader();
                header.wHeader2VersionID = 2;
                header.bDictation = 1;
                // The length is seconds times 1000; the default of 3 seconds gives 3000, which the
                // recognised text later shows as 3.0 seconds.
                header.dwExactLengthOfDictation = (uint)seconds * 1000;
                // A non-zero return from the header write fails the test at once.
                Assert.Equal(0, SPCAPIWrapper.SMSPCWriteDPM2Header(file, ref header));
            }
            else
            {
                // Sixteen-bit mono takes 2 bytes per sample: 22050 Hz for 2 seconds gives 88200
                // data bytes, and the RIFF size is 36 more, 88236.
                int dataLength = samplesPerSec * 2 * seconds;
                using (var w = new BinaryWriter(File.Create(file)))
                {
                    w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength);
                    // The format chunk is 16 bytes: the format tag (1 for PCM, 2 for ADPCM), one
                    // channel, the rate, a byte rate of twice the rate, a block align of 2, and 16
                    // bits per sample.
                    w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write(formatTag); w.Write((short)1);
                    w.Write(samplesPerSec); w.Write(samplesPerSec * 2); w.Write((short)2); w.Write((short)16);
                    w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength); w.Write(new byte[dataLength]);
                }
            }
            // The properties are written through _recorder, with state TRANSCRIPTION_PENDING and
            // the speaker as author, before the files are moved.
            IDictationProperty prop = _recorder.GetDictationProperty(file);
            prop.State = enDictationState.TRANSCRIPTION_PENDING;
            prop.Author = "SMITH";
            prop.SaveDictationProperties();
            foreach (string part in new[] { file, prop.XMLFileName })
            {
                // The properties file is moved along with the audio, and it is skipped if no such
                // file exists.
                if (File.Exists(part))
                {
                    File.Move(part, Path.Combine(_inbox, Path.GetFileName(part)));
                }
            }
            // Returns the audio's path in the input folder, which later serves as the key for
            // reading its properties.
            return Path.Combine(_inbox, name);
        }

        /// <summary>Waits until the queue has written how it ended with the dictation into its properties.</summary>
        private IDictationProperty WaitForResult(string dictation)
        {
            // Polls every 100 ms for at most 300 rounds, about 30 seconds, while the result code
            // is still 0. On timeout it returns the properties as they are, and the caller's
            // assertions then report the failure.
            for (int i = 0; i < 300 && _recorder.GetDictationProperty(dictation).SRServerRecognitionResultCode == 0; i++)
            {
                Thread.Sleep(100);
            }
            return _recorder.GetDictationProperty(dictation);
        }

        [Fact]
        public void DroppedDssAndWavDictationsAreRecognisedIntoTheirDocuments()
        {
            // Setting LicenseError to null grants the licence for every job.
            _queue.RequestingLicense += (sender, e) => e.LicenseError = null;
            _watcher.Initialize();
            _queue.Start();

            string dss = Drop("letter to jones.dss");
            string wav = Drop("memo to brown.wav", 2, 22050);

            foreach (var expected in new[] { Tuple.Create(dss, "letter to jones 3.0 seconds"), Tuple.Create(wav, "memo to brown 2.0 seconds") })
            {
                IDictationProperty prop = WaitForResult(expected.Item1);
                Assert.Equal((int)RejectionCode.NotRejected, prop.SRServerRecognitionResultCode);
                // A job that was not rejected localises to an empty string.
                Assert.Equal("", SpeechKitResultCodeHelper.ConvertSpeechKitResultCodeToLocalizedString(prop.SRServerRecognitionResultCode));
                TernManager.I.LoadFile(Path.Combine(_inbox, prop.MainDocumentFileName));
                // The document's plain text is the dictation's file name followed by its length,
                // such as 2.0 seconds for the two-second WAV.
                Assert.Equal(expected.Item2, TernManager.I.GetPlainText().Trim());
            }
        }

        [Fact]
        public void ADictationDroppedWhileTheServiceRunsIsRecognisedOnce()
        {
            int licenseRequests = 0;
            // The handler runs on the queue's thread, so the count is incremented atomically.
            _queue.RequestingLicense += (sender, e) => { Interlocked.Increment(ref licenseRequests); e.LicenseError = null; };
            _watcher.Initialize();
            _queue.Start();
            // Past the folder's first scan, which follows its connection check after 3 s.
            Thread.Sleep(8000);

            string dss = Drop("late memo for the clinic.dss");

            IDictationProperty prop = WaitForResult(dss);
            // A second queueing of it would have asked for its license by the next poll.
            Thread.Sleep(3000);
            // Exactly one licence request shows that the dictation was queued only once.
            Assert.Equal(1, licenseRequests);
            Assert.Equal((int)RejectionCode.NotRejected, prop.SRServerRecognitionResultCode);
            // Exactly one RTF file is in the input folder, and it is the one the properties name.
            Assert.Equal(prop.MainDocumentFileName, Path.GetFileName(Assert.Single(Directory.GetFiles(_inbox, "*.rtf"))));
            TernManager.I.LoadFile(Path.Combine(_inbox, prop.MainDocumentFileName));
            Assert.Equal("late memo for the clinic 3.0 seconds", TernManager.I.GetPlainText().Trim());
        }

        [Fact]
        public void TheMainDocumentThatWasThereIsBackedUpBeforeTheResultReplacesIt()
        {
            // A random suffix keeps the name, and with it the backup file pattern, unique to this
            // run.
            string name = "report " + Guid.NewGuid().ToString("N").Substring(0, 8) + ".wav";
            string dictation = Drop(name, 2, 22050);
            // The earlier draft is written and named in the properties before the watcher and
            // queue start, so the existing document is already in place when the job runs.
            File.WriteAllText(dictation + ".rtf", @"{\rtf1 earlier draft}");
            IDictationProperty prop = _recorder.GetDictationProperty(dictation);
            prop.MainDocumentFileName = name + ".rtf";
            prop.SaveDictationProperties();
            _queue.RequestingLicense += (sender, e) => e.LicenseError = null;
            _watcher.Initialize();
            _queue.Start();

            prop = WaitForResult(dictation);

            Assert.Equal((int)RejectionCode.NotRejected, prop.SRServerRecognitionResultCode);
            TernManager.I.LoadFile(Path.Combine(_inbox, prop.MainDocumentFileName));
            Assert.Equal(Path.GetFileNameWithoutExtension(name) + " 2.0 seconds", TernManager.I.GetPlainText().Trim());
            // The backup is looked up in the SR temp backup directory under the document name plus
            // .backup., any text, and .rtf. It is deleted here because Dispose removes only _root.
            string backup = Assert.Single(Directory.GetFiles(DirectoryHelper.SRTempBackupDirectoryPath, name + ".rtf.backup.*.rtf"));
            Assert.Contains("earlier draft", File.ReadAllText(backup));
            File.Delete(backup);
        }

        [Fact]
        public void ADictationWhoseConversionFailsIsRejectedWithItsReason()
        {
            var done = new ManualResetEvent(false);
            Exception rejected = null;
            _queue.RequestingLicense += (sender, e) => e.LicenseError = null;
            // The rejection reason is kept and the waiting test is released.
            _queue.DictationRejected += (path, reason) => { rejected = reason; done.Set(); };
            _watcher.Initialize();
            _queue.Start();

            // ADPCM: Dragon needs it converted, and the converter can't decode it.
            string dictation = Drop("adpcm letter.wav", 3, 16000, 2);

            Assert.True(done.WaitOne(30000));
            // The reason must be a RecognitionRejectException that carries the conversion-failed
            // code.
            Assert.Equal(RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED, Assert.IsType<RecognitionRejectException>(rejected).RejectionCode);
            IDictationProperty prop = WaitForResult(dictation);
            string reason = RejectionHelper.GetReasonString(RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED);
            Assert.False(string.IsNullOrEmpty(reason));
            Assert.Equal(reason, prop.SRServerRecognitionResultText);
            // The localized form is the reason text followed by a bracketed suffix, and no main
            // document is attached.
            Assert.Equal(reason + " (23)", SpeechKitResultCodeHelper.ConvertSpeechKitResultCodeToLocalizedString(prop.SRServerRecognitionResultCode));
            Assert.True(string.IsNullOrEmpty(prop.MainDocumentFileName));
        }

        [Fact]
        public void WithoutALicenseTheJobIsRejected()
        {
            var done = new ManualResetEvent(false);
            Exception rejected = null;
            // Any non-null LicenseError refuses the job, and that exception is what
            // DictationRejected reports.
            _queue.RequestingLicense += (sender, e) => e.LicenseError = new InvalidOperationException("no SRServiceForDragon license");
            _queue.DictationRejected += (path, reason) => { rejected = reason; done.Set(); };
            _watcher.Initialize();
            _queue.Start();

            string dictation = Drop("letter to brown.wav");

            Assert.True(done.WaitOne(30000));
            Assert.Equal("no SRServiceForDragon license", rejected.Message);
            // A refused job gets no main document.
            Assert.True(string.IsNullOrEmpty(_recorder.GetDictationProperty(dictation).MainDocumentFileName));
        }

        [Fact]
        public void ARejectedJobMailsTheAdministrator()
        {
            // The mailbox listens on its own port, 24262, so its mail doesn't mix with other
            // tests' mailboxes.
            using (var mailbox = new AdminMailbox(24262))
            {
                var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(_root, "sysdef.xml")));
                // The current settings are replaced with ones that carry only the mailbox profile,
                // and these are made current before the mail manager starts.
                mailbox.SetProfile(userSettings);
                UserSettingsController.Initialize(userSettings);
                var mailManager = new MailManager();
                mailManager.Initialize();
                _queue.MailManager = mailManager;
                var done = new ManualResetEvent(false);
                _queue.RequestingLicense += (sender, e) => e.LicenseError = null;
                _queue.DictationRejected += (path, reason) => done.Set();
                _watcher.Initialize();
                _queue.Start();

                // A zero-second WAV has an empty data chunk and a RIFF size of 36, and the queue
                // is expected to reject it.
                Drop("empty letter.wav", 0);

                Assert.True(done.WaitOne(30000));
                // The queue and the mail manager are stopped before the mailbox is read.
                _queue.Stop();
                mailManager.Deinitialize();
                string message = Assert.Single(mailbox.Messages);
                Assert.Contains("Subject: Speech recognition job rejected", message);
                Assert.Contains("empty letter.wav", message);
                // The mail names the profile in lower case, even though the speaker was created in
                // upper case.
                Assert.Contains("Dragon profile: smith (General)", message);
            }
        }

        [Fact]
        public void StopReturnsWhileADictationWaitsForItsConversion()
        {
            var licensing = new ManualResetEvent(false);
            var proceed = new ManualResetEvent(false);
            // The handler signals that licensing has begun and then blocks until the test releases
            // it, which holds the job in work.
            _queue.RequestingLicense += (sender, e) => { licensing.Set(); proceed.WaitOne(); e.LicenseError = null; };
            _watcher.Initialize();
            _queue.Start();
            string dss = Drop("letter to green.dss");
            Assert.True(licensing.WaitOne(30000));

            // The service stops its converter first, then waits for the job in work, which goes on to its conversion.
            Task stop = Task.Run(() => _server.Stop());
            // While the job is held, Stop must not return within 500 ms.
            Assert.False(stop.Wait(500));
            proceed.Set();

            // Once the job is released, Stop must finish within 10 seconds, and the dictation
            // keeps result code 0, meaning no outcome was written.
            Assert.True(stop.Wait(10000));
            Assert.Equal(0, _recorder.GetDictationProperty(dss).SRServerRecognitionResultCode);
        }
    }
}
