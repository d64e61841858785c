/*
 * Checks that SpcApiWrapper reads the format and sound length of a PCM WAV file written by Wave,
 * and that a text file gives ExInvalidAudioFormat and a length result other than SPC_OK.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.AudioManager.Tests
{
    /// <summary>
    /// SpcApiWrapper over the native SpeechExecSpcapi stand-in.
    /// </summary>
    public class SpcApiWrapperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes with everything in it.
        /// </summary>
        private readonly string _folder = Wave.TempFolder();

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ReadsTheFormatAndLengthOfAWavFile()
        {
            string file = Wave.Write(Path.Combine(_folder, "f.wav"), 2000, 11025);

            SpcApiWrapper.CELPFORMAT2 format = new SpcApiWrapper().GetWaveFormatEx(file);
            int length = 0;
            int result = SpcApiWrapper.SMSPCWAVGetSndDataLength(file, ref length);

            Assert.Equal(1, format.wFormatTag);
            Assert.Equal(1, format.nChannels);
            Assert.Equal(11025, format.nSamplesPerSec);
            // Mono 16-bit PCM uses 2 bytes per sample, so 11025 samples per second give 22050
            // bytes per second.
            Assert.Equal(22050, format.nAvgBytesPerSec);
            Assert.Equal(16, format.wBitsPerSample);
            Assert.Equal(SpcApiWrapper.SPC_OK, result);
            // The length matches the 2000 milliseconds passed to Wave.Write.
            Assert.Equal(2000, length);
        }

        [Fact]
        public void AFileThatIsNotAudioHasNoWaveFormat()
        {
            string file = Path.Combine(_folder, "notes.txt");
            File.WriteAllText(file, "no sound in here");

            var ex = Assert.Throws<ExInvalidAudioFormat>(() => new SpcApiWrapper().GetWaveFormatEx(file));
            Assert.Contains(file, ex.Message);
            int length = 0;
            Assert.NotEqual(SpcApiWrapper.SPC_OK, SpcApiWrapper.SMSPCWAVGetSndDataLength(file, ref length));
        }
    }
}
