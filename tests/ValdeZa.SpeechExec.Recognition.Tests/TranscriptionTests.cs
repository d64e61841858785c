using System.Collections.Generic;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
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
