using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using global::SpeechExec.Recognition.Common.Enums;
using global::SpeechExec.Recognition.Common.Events;
using ValdeZa.SpeechExec.Recognition.Offline.Backup;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using ValdeZa.SpeechExec.Recognition.WordProcessing;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// Background recognition of one dictation by the offline recognizer on the Dragon stand-in: the audio length is
    /// checked, the profile opened if needed, the file transcribed with progress, and the result document put into
    /// the template and saved; its files are offered for backup.
    /// </summary>
    public class OfflineRecognizerModelTests : DragonStandIn
    {
        /// <summary>
        /// Set by either the finish or the abort handler, so a single wait of up to 20 seconds
        /// covers both outcomes.
        /// </summary>
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);
        private readonly List<int> _progress = new List<int>();
        private readonly List<RecognitionPostProcessingStage> _backups = new List<RecognitionPostProcessingStage>();
        private RecognitionFinishedEventArgs _result;
        /// <summary>
        /// Written on the recognition thread and read on the test thread after the wait.
        /// </summary>
        private volatile bool _aborted;

        private OfflineRecognizerModel CreateModel()
        {
            var model = new OfflineRecognizerModel();
            model.TranscribeFinish += e => { _result = e; _finished.Set(); };
            model.RecognitionAborted += () => { _aborted = true; _finished.Set(); };
            model.RecognitionProgressChanged += e => _progress.Add(e.ProgressPercentage);
            model.FilesReadyForRecognitionResultBackup += e => _backups.Add(e.RecognitionPostProcessingStage);
            return model;
        }

        [Fact]
        public void ADictationIsRecognizedIntoItsResultDocument()
        {
            OpenProfile();
            string wave = WriteWave(Path.Combine(Root, "dictations", "Letter to Smith.wav"), 6000);

            // RecognizeFile returns before the result exists, so the test has to wait for the
            // finish event.
            CreateModel().RecognizeFile(wave, Profile, new Dictionary<string, string>());

            Assert.True(_finished.WaitOne(20000));
            Assert.Equal(wave, _result.DictationFilePath);
            Assert.False(_result.IsNOSPEECHPresentInIDX);
            TernManager.I.LoadFile(_result.ResultDocumentFilePath);
            Assert.Equal("letter to smith 6.0 seconds", TernManager.I.GetPlainText().Trim());
            // Five words in results of three: the second result starts 3.6 s into the 6 s.
            Assert.Equal(new[] { 0, 60 }, _progress);
            // Backup is offered twice, first after recognition and then after RTF processing.
            Assert.Equal(new[] { RecognitionPostProcessingStage.AfterRecognition, RecognitionPostProcessingStage.AfterRTFProcessing }, _backups.ToArray());
        }

        [Fact]
        public void TheRecognizedTextGoesIntoTheTemplate()
        {
            OpenProfile();
            string template = Path.Combine(Root, "template.rtf");
            // [AUTHOR] is filled from the "author" entry of the dictionary passed below. The
            // recognized text replaces [RECOGNITION_STARTS_HERE], ahead of "End".
            File.WriteAllText(template, @"{\rtf1\ansi Report for [AUTHOR]\par [RECOGNITION_STARTS_HERE]\par End\par }");
            string wave = WriteWave(Path.Combine(Root, "dictations", "knee.wav"), 2000);
            OfflineRecognizerModel model = CreateModel();
            model.TemplatePath = template;

            model.RecognizeFile(wave, Profile, new Dictionary<string, string> { { "author", "Dr. Who" } });

            Assert.True(_finished.WaitOne(20000));
            TernManager.I.LoadFile(_result.ResultDocumentFilePath);
            string text = TernManager.I.GetPlainText();
            Assert.Contains("Report for Dr. Who", text);
            Assert.Contains("knee 2.0 seconds", text);
            Assert.DoesNotContain("[RECOGNITION_STARTS_HERE]", text);
            Assert.True(text.IndexOf("knee", StringComparison.Ordinal) < text.IndexOf("End", StringComparison.Ordinal));
        }

        [Fact]
        public void TheProfileIsOpenedFirstWhenAnotherIsInUse()
        {
            // OpenProfile is not called, and the base constructor reset the singletons, so the
            // model itself has to open Profile before recognizing.
            string wave = WriteWave(Path.Combine(Root, "dictations", "memo.wav"), 1000);

            CreateModel().RecognizeFile(wave, Profile, new Dictionary<string, string>());

            Assert.True(_finished.WaitOne(20000));
            Assert.NotNull(_result);
            Assert.Equal(UserName, Recognition.Helpers.SingletonManager.DragonWrapper.ActualDragonProfile.UserName);
        }

        [Fact]
        public void ADictationWithoutAudioIsRejected()
        {
            OpenProfile();
            // A valid header with zero data gives a length of zero, while a text file gives a
            // length that cannot be read. Both rejections are thrown straight from RecognizeFile.
            string empty = WriteWave(Path.Combine(Root, "dictations", "empty.wav"), 0);
            string noWave = Path.Combine(Root, "dictations", "notes.wav");
            File.WriteAllText(noWave, "no audio");
            OfflineRecognizerModel model = CreateModel();

            Assert.Equal(RejectionCode.AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO,
                         Assert.Throws<RecognitionRejectException>(() => model.RecognizeFile(empty, Profile, null)).RejectionCode);
            Assert.Equal(RejectionCode.AUDIO_LENGTH_CANNOT_BE_READ,
                         Assert.Throws<RecognitionRejectException>(() => model.RecognizeFile(noWave, Profile, null)).RejectionCode);
        }

        [Fact]
        public void CancellingTheProgressAbortsTheRecognition()
        {
            OpenProfile();
            string wave = WriteWave(Path.Combine(Root, "dictations", "long dictation here.wav"), 9000);
            OfflineRecognizerModel model = CreateModel();
            // This handler runs after the one CreateModel added and cancels on the first progress
            // report. Only the abort event fires, so no result is stored.
            model.RecognitionProgressChanged += e => e.Cancel = true;

            model.RecognizeFile(wave, Profile, null);

            Assert.True(_finished.WaitOne(20000));
            Assert.True(_aborted);
            Assert.Null(_result);
        }

        public override void Dispose()
        {
            // The base class closes the user and resets singletons first; the wait handle is
            // disposed after that.
            base.Dispose();
            _finished.Dispose();
        }
    }
}
