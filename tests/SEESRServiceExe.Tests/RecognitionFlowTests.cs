using System;
using System.IO;
using System.Text;
using System.Threading;
using DNSTools;
using SEEDNSSrServerImpl.Mail;
using SEEDNSSrServerImpl.Settings;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using SEEDNSSrServerImpl.FolderWatcher;
using SEEDNSSrServerImpl.Threading;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Offline.Helpers;
using ValdeZa.SpeechExec.Recognition.WordProcessing;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace SEESRServiceExe.Tests
{
    /// <summary>
    /// Behind the start-up license check: a dictation dropped into the SR input folder is found by the folder watcher,
    /// queued, licensed per job, recognised by the Dragon engine stand-in with its author's profile, and the result
    /// document is attached to it. These tests begin behind the check: the test itself answers the license request.
    /// </summary>
    [Collection("SR server")]
    public class RecognitionFlowTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "h12-flow-" + Guid.NewGuid().ToString("N"));
        private readonly DragonPinger _pinger = new DragonPinger(true);
        private readonly DictationPropertyControl _control = new DictationPropertyControl();
        private readonly DictationPropertyControl _recorder = new DictationPropertyControl();
        private readonly string _inbox;
        private readonly SRQueueManager _queue;
        private readonly FolderWatcherManager _watcher;

        public RecognitionFlowTests()
        {
            if (Environment.GetEnvironmentVariable("TEMP") == null)
            {
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            }
            Environment.SetEnvironmentVariable("DRAGON_STANDIN_ROOT", Path.Combine(_root, "dragon"));
            SingletonManager.ResetManagers();
            OfflineSingletonManager.Reset();
            ObjectFactory.RegisterInstance(_pinger);
            DragonStandInState.CreateSpeaker(DragonStandInState.Current.DefaultSpeakerDirectory, "SMITH", "General",
                                             DgnDictationSourceConstants.DGNDICTSRCMICROPHONE, DgnLanguageConstants.dgnlylEnglishUs);
            string config = Path.Combine(_root, "config", "DictationPropConfiguration.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", config);
            _control.Initialize(config);
            _recorder.Initialize(config);
            _inbox = Path.Combine(_root, "srinput");
            Directory.CreateDirectory(_inbox);
            IDictationFileManager fileManager = null;
            _control.GetDictationFileManager(ref fileManager);
            _queue = new SRQueueManager(fileManager);
            _watcher = new FolderWatcherManager(_inbox, false, _control, _queue, _queue);
        }

        public void Dispose()
        {
            _watcher.Deinitialize();
            _queue.Stop();
            OfflineSingletonManager.Reset();
            SingletonManager.ResetManagers();
            _pinger.Stop();
            ObjectFactory.UnregisterInstance(_pinger);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>Records a dictation of SMITH elsewhere and moves it into the input folder, as a download would.</summary>
        private string Drop(string name, int seconds = 3)
        {
            string staging = Path.Combine(_root, "staging");
            Directory.CreateDirectory(staging);
            string wav = Path.Combine(staging, name);
            int dataLength = 16000 * 2 * seconds;
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength); w.Write(new byte[dataLength]);
            }
            IDictationProperty prop = _recorder.GetDictationProperty(wav);
            prop.State = enDictationState.TRANSCRIPTION_PENDING;
            prop.Author = "SMITH";
            prop.SaveDictationProperties();
            foreach (string file in new[] { wav, prop.XMLFileName })
            {
                File.Move(file, Path.Combine(_inbox, Path.GetFileName(file)));
            }
            return Path.Combine(_inbox, name);
        }

        [Fact]
        public void ADroppedDictationIsRecognisedIntoItsDocument()
        {
            var done = new ManualResetEvent(false);
            Exception rejected = null;
            _queue.RequestingLicense += (sender, e) => e.LicenseError = null;
            _queue.DictationRejected += (path, reason) => { rejected = reason; done.Set(); };
            _queue.FilesReadyForRecognitionResultBackup += e => done.Set();
            _watcher.Initialize();
            _queue.Start();

            string dictation = Drop("letter to jones.wav");

            Assert.True(done.WaitOne(30000));
            Assert.Null(rejected);
            for (int i = 0; i < 100 && string.IsNullOrEmpty(_recorder.GetDictationProperty(dictation).MainDocumentFileName); i++)
            {
                Thread.Sleep(100);
            }
            string document = _recorder.GetDictationProperty(dictation).MainDocumentFileName;
            Assert.False(string.IsNullOrEmpty(document));
            TernManager.I.LoadFile(Path.Combine(_inbox, document));
            Assert.Equal("letter to jones 3.0 seconds", TernManager.I.GetPlainText().Trim());
        }

        [Fact]
        public void WithoutALicenseTheJobIsRejected()
        {
            var done = new ManualResetEvent(false);
            Exception rejected = null;
            _queue.RequestingLicense += (sender, e) => e.LicenseError = new InvalidOperationException("no SRServiceForDragon license");
            _queue.DictationRejected += (path, reason) => { rejected = reason; done.Set(); };
            _watcher.Initialize();
            _queue.Start();

            string dictation = Drop("letter to brown.wav");

            Assert.True(done.WaitOne(30000));
            Assert.Equal("no SRServiceForDragon license", rejected.Message);
            Assert.True(string.IsNullOrEmpty(_recorder.GetDictationProperty(dictation).MainDocumentFileName));
        }

        [Fact]
        public void ARejectedJobMailsTheAdministrator()
        {
            using (var mailbox = new AdminMailbox(24262))
            {
                var userSettings = new UserSettings(true, enWorklistUserRoleEnum.Author, false, false, SysSettingsController.CreateNewSystemSettings(Path.Combine(_root, "sysdef.xml")));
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

                Drop("empty letter.wav", 0);

                Assert.True(done.WaitOne(30000));
                _queue.Stop();
                mailManager.Deinitialize();
                string message = Assert.Single(mailbox.Messages);
                Assert.Contains("Subject: Speech recognition job rejected", message);
                Assert.Contains("empty letter.wav", message);
                Assert.Contains("Dragon profile: SMITH", message);
            }
        }
    }
}
