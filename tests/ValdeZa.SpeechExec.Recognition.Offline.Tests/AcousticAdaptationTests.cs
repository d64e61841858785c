using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DNSTools;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// The acoustic adaptation run over the adaptation folder: each dictation whose vocabulary was extended, with
    /// enough recognized text in its document, trains its Dragon profile with its audio and that text, and is then
    /// deleted; a dictation with too little text is skipped and keeps its state.
    /// </summary>
    public class AcousticAdaptationTests : DragonStandIn
    {
        /// <summary>
        /// This temporary dictation store is used by every helper and is disposed at the end of
        /// each test.
        /// </summary>
        private readonly DictationFolder _dictations = new DictationFolder();
        /// <summary>
        /// Collects every progress event raised during the run, for the assertions that look for a
        /// completed or failed step.
        /// </summary>
        private readonly List<AdaptationProgressEventArgs> _progress = new List<AdaptationProgressEventArgs>();

        private AdaptationManager CreateManager()
        {
            // Reset must come before reading I, so each test gets a fresh instance with no
            // handlers left from an earlier test.
            AdaptationManager.Reset();
            AdaptationManager manager = AdaptationManager.I;
            manager.DictPropControl = _dictations.Control;
            manager.AdaptationFolderPath = _dictations.SubFolder("adaptation");
            manager.AcousticAdaptationProgress += e => _progress.Add(e);
            return manager;
        }

        /// <summary>A dictation whose vocabulary was extended; 22050 Hz PCM, which Dragon takes as it is.</summary>
        private IDictationProperty AnalysedDictation(string name, int words, int samplesPerSec = 22050)
        {
            // The dictation is created inside the adaptation subfolder in the
            // WAITING_FOR_ADAPTATION state, 3000 ms long at the given sample rate.
            IDictationProperty prop = _dictations.Dictation(Path.Combine("adaptation", name), enDictationState.WAITING_FOR_ADAPTATION,
                                                            milliseconds: 3000, samplesPerSec: samplesPerSec);
            prop.SRInformation = new DragonRecognitionProperties(false, UserName, "General", Profile.DictationSource, "").Serialize();
            prop.WordAnalyzingDone = true;
            // The attached document is named after the dictation file: report.wav.rtf.
            string document = prop.DictationFileName + ".rtf";
            // The document is a minimal RTF holding "word" repeated the given number of times: the
            // tests use 30 for a dictation that trains and 5 for one that is skipped.
            File.WriteAllText(document, @"{\rtf1\ansi " + string.Join(" ", Enumerable.Repeat("word", words)) + @"\par }");
            prop.MainDocumentFileName = Path.GetFileName(document);
            prop.SaveDictationProperties();
            return prop;
        }

        /// <summary>
        /// Returns the single trained= line from the user's speaker.ini, where a bare "trained="
        /// means no training happened. Single throws if the line is missing or repeated, and Trim
        /// drops a trailing carriage return.
        /// </summary>
        private string Trained
        {
            get
            {
                string ini = File.ReadAllText(Path.Combine(DragonStandInState.Current.DefaultSpeakerDirectory, UserName, "speaker.ini"));
                return ini.Split('\n').Single(x => x.StartsWith("trained=")).Trim();
            }
        }

        [Fact]
        public void ADictationWithItsTextTrainsItsProfileAndIsThenDeleted()
        {
            AdaptationManager manager = CreateManager();
            IDictationProperty dictation = AnalysedDictation("report.wav", 30);
            // The variable starts as Failed, so reading Success afterwards proves that the
            // finished event fired.
            AdaptationFinishReason finished = AdaptationFinishReason.Failed;
            manager.AcousticAdaptationFinished += reason => finished = reason;

            // The run must both return Success and raise the finished event with Success.
            Assert.Equal(AdaptationFinishReason.Success, manager.PerformAcousticAdaptation(null));

            Assert.Equal(AdaptationFinishReason.Success, finished);
            Assert.Equal("trained=" + Profile.DictationSource, Trained);
            // Deleting the dictation file is part of handling an item successfully.
            Assert.False(File.Exists(dictation.DictationFileName));
            Assert.Contains(_progress, e => e.Operation == AdaptationOperation.PerformAdaptation && e.OperationState == AdaptationOperationState.Completed);
        }

        [Fact]
        public void AudioDragonDoesNotTakeIsConvertedByTheHostFirst()
        {
            AdaptationManager manager = CreateManager();
            IDictationProperty dictation = AnalysedDictation("phone.wav", 30, 16000);
            var converted = new List<string>();
            // The 16000 Hz dictation makes the manager raise this event. The handler plays the
            // host: it writes a 22050 Hz file at the given path and then signals that conversion
            // has finished.
            manager.AcousticAdaptationConversionStart += (path, format) =>
            {
                // The host converts a copy of the dictation (not the dictation itself) into the format asked for.
                converted.Add(path + " " + format.nSamplesPerSec);
                _dictations.Wav(path, 3000, (int)format.nSamplesPerSec);
                manager.RaiseAdaptationConversionFinished();
            };

            Assert.Equal(AdaptationFinishReason.Success, manager.PerformAcousticAdaptation(null));

            // The path handed to the host must differ from the dictation's own file yet still end
            // in its name, so the original audio is never converted in place.
            Assert.NotEqual(dictation.DictationFileName, converted.Single().Split(' ')[0]);
            Assert.EndsWith("phone.wav 22050", converted.Single());
            Assert.Equal("trained=" + Profile.DictationSource, Trained);
        }

        [Fact]
        public void ADictationWithTooLittleTextIsSkippedAndKeepsItsState()
        {
            AdaptationManager manager = CreateManager();
            IDictationProperty dictation = AnalysedDictation("short.wav", 5);

            // The run as a whole still reports Success even though its only item was skipped.
            Assert.Equal(AdaptationFinishReason.Success, manager.PerformAcousticAdaptation(null));

            Assert.Equal("trained=", Trained);
            Assert.True(File.Exists(dictation.DictationFileName));
            Assert.Equal(enDictationState.WAITING_FOR_ADAPTATION, _dictations.Control.GetDictationProperty(dictation.DictationFileName).State);
            // The skip shows up as a Failed progress event carrying the item's file name.
            Assert.Contains(_progress, e => e.OperationState == AdaptationOperationState.Failed && e.ItemName == "short.wav");
        }

        [Fact]
        public void CancellingAProgressEndsTheRun()
        {
            AdaptationManager manager = CreateManager();
            IDictationProperty dictation = AnalysedDictation("report.wav", 30);
            // This handler is added after the collector and cancels the first progress event it
            // sees, so the run stops with the profile untrained and the dictation state unchanged.
            manager.AcousticAdaptationProgress += e => e.Cancel = true;

            Assert.Equal(AdaptationFinishReason.Canceled, manager.PerformAcousticAdaptation(null));

            Assert.Equal("trained=", Trained);
            Assert.Equal(enDictationState.WAITING_FOR_ADAPTATION, _dictations.Control.GetDictationProperty(dictation.DictationFileName).State);
        }

        public override void Dispose()
        {
            AdaptationManager.Reset();
            _dictations.Dispose();
            base.Dispose();
        }
    }
}
