using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Dragon.Wrapper;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechMagic.SmXAudioLib;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// Offline transcription of a WAV file by the Dragon wrapper: results and their audio positions arrive as events,
    /// then the end of the transcription; the text and its word index are extracted.
    /// </summary>
    public class TranscriptionTests : DragonStandIn
    {
        [Fact]
        public void TranscribeFileGivesTextAndItsEvents()
        {
            DragonWrapper wrapper = OpenProfile();
            var positions = new List<int>();
            var stopped = new ManualResetEvent(false);
            wrapper.MakeChangesOffline += args => positions.Add(args.CurrentAudioPositionMillisec);
            wrapper.TranscriptionStopped += () => stopped.Set();
            wrapper.PrepareOfflineRecognition();
            string wave = WriteWave(Path.Combine(Root, "Letter to Smith.wav"), 6000);

            wrapper.TranscribeFile(wave);

            Assert.True(stopped.WaitOne(10000));
            // Five words, 1.2 s each, in results of three: the second result starts 3.6 s into the audio.
            Assert.Equal(new[] { 0, 3600 }, positions);
            string document = Path.Combine(Root, "result.txt"), index = Path.Combine(Root, "result.idx"), audio = Path.Combine(Root, "result.wav");
            wrapper.ExtractDictation(audio, index, document, false);
            Assert.Equal("letter to smith 6.0 seconds", File.ReadAllText(document));
            Assert.True(File.Exists(audio));
            Assert.Contains("<OUT>smith</OUT>", File.ReadAllText(index));
            wrapper.UnprepareOfflineRecognition();
        }

        [Fact]
        public void StoppingDuringAnUtteranceSwitchesTheMicOffOnlyAfterTheUtterance()
        {
            DragonWrapper wrapper = OpenProfile();
            wrapper.SmAudio = new SmAudioClass();
            var engine = new DgnEngineWrapper();
            var stopper = new DragonStopper();
            stopper.Initialize(engine, wrapper);
            bool stopped = false;
            stopper.DragonRecordingStopped += () => stopped = true;
            var mic = new DgnMicBtnClass { MicState = DgnMicStateConstants.dgnmicOn };
            // the user stops while speaking
            engine.UtteranceBegin += () => stopper.Stop();

            engine.RecognitionMimic("dear doctor smith");

            // the utterance has ended: the mic stays on, muted, until the buffer check a second later
            Assert.False(stopped);
            Assert.Equal(DgnMicStateConstants.dgnmicOn, mic.MicState);
            Assert.True(wrapper.IsMuted);
            for (int i = 0; i < 250 && !stopped; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(stopped);
            Assert.Equal(DgnMicStateConstants.dgnmicOff, mic.MicState);
            Assert.False(wrapper.IsMuted);
            stopper.Deinitialize();
        }

        [Fact]
        public void AFileThatIsNoWaveCannotBeTranscribed()
        {
            DragonWrapper wrapper = OpenProfile();
            wrapper.PrepareOfflineRecognition();
            string notWave = Path.Combine(Root, "notes.wav");
            File.WriteAllText(notWave, "not audio");

            Assert.Throws<DragonCallException>(() => wrapper.TranscribeFile(notWave));
        }

        [Fact]
        public void TranscribingNeedsThePreparedDictationObject()
        {
            DragonWrapper wrapper = OpenProfile();

            Assert.Throws<DragonCallException>(() => wrapper.TranscribeFile(WriteWave(Path.Combine(Root, "a.wav"), 1000)));
        }
    }
}
