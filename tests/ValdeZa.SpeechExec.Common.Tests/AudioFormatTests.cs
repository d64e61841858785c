/*
 * Covers the supported-format list loaded from a file, the mapping between WAVEFORMATEX and
 * enAudioFormat, the file extension chosen for each format, and the password hashes made by
 * SpeechLivePasswordHashHelper.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    public class AudioFormatTests
    {
        [Fact]
        public void TheSupportedFormatsFileDecidesWhichFormatsAreSupported()
        {
            string file = Path.Combine(Path.GetTempPath(), "h4-formats-" + Path.GetRandomFileName() + ".xml");
            try
            {
                // The file lists only QUALITYPLAY and 16 kHz 16-bit mono PCM, so LPC_BB should be
                // unsupported once it is loaded.
                SupportedAudioFormats.writeToFile(file, new[] { SupportedAudioFormats.QUALITYPLAY, SupportedAudioFormats.PCM16Bit16kHzMono });
                SupportedAudioFormats.initialize(file);

                Assert.True(SupportedAudioFormats.isSupportedFormat(SupportedAudioFormats.QUALITYPLAY.WaveFormatEx));
                Assert.True(SupportedAudioFormats.isQualityPlay(SupportedAudioFormats.QUALITYPLAY.WaveFormatEx));
                Assert.False(SupportedAudioFormats.isSupportedFormat(SupportedAudioFormats.LPC_BB.WaveFormatEx));

                // A missing file throws and leaves the built-in list in use.
                Assert.Throws<ExFileNotFound>(() => SupportedAudioFormats.initialize(file + ".missing"));
                Assert.True(SupportedAudioFormats.isSupportedFormat(SupportedAudioFormats.LPC_BB.WaveFormatEx));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FormatsMapToTheirEnumAndBack()
        {
            foreach (enAudioFormat format in new[] { enAudioFormat.CELP, enAudioFormat.LPCBB, enAudioFormat.PCM16Bit22050HzMono,
                enAudioFormat.STANDARDPLAY, enAudioFormat.QUALITYPLAY, enAudioFormat.GSM610_8kHzMono, enAudioFormat.ZentevikSpeexLQ })
            {
                // Each listed format must convert to its WAVEFORMATEX and back to the same value.
                Assert.Equal(format, FormatConverter.WaveFormatExToEnum(FormatConverter.EnumToWaveFormatEx(format)));
            }
            WAVEFORMATEX stereo = SupportedAudioFormats.PCM16Bit16kHzMono.WaveFormatEx;
            // Changing only the byte rate makes the structure match no known format, so it maps to
            // CustomAudioFormat.
            stereo.nAvgBytesPerSec = 64000;
            Assert.Equal(enAudioFormat.CustomAudioFormat, FormatConverter.WaveFormatExToEnum(stereo));
        }

        [Fact]
        public void TheExtensionFollowsTheFormat()
        {
            Assert.Equal("DS2", AudioFormatHelper.getFileExtensionByAudioFormat(SupportedAudioFormats.QUALITYPLAY.WaveFormatEx));
            Assert.Equal("DSS", AudioFormatHelper.getFileExtensionByAudioFormat(SupportedAudioFormats.STANDARDPLAY.WaveFormatEx));
            Assert.Equal("WAV", AudioFormatHelper.getFileExtensionByAudioFormat(SupportedAudioFormats.PCM16Bit8kHzMono.WaveFormatEx));
        }

        [Fact]
        public void APasswordHashAcceptsOnlyItsPassword()
        {
            var helper = new ValdeZa.SpeechExec.Common.Utility.SpeechLivePasswordHashHelper();
            string hash = helper.CreatePassword("s3cret");

            Assert.StartsWith("sha1:1000:", hash);
            Assert.True(helper.ValidatePassword("s3cret", hash));
            // The check is case sensitive: a password that differs only in the case of one letter
            // is refused.
            Assert.False(helper.ValidatePassword("S3cret", hash));
            // A hash whose text after the prefix is malformed gives false rather than an
            // exception.
            Assert.False(helper.ValidatePassword("s3cret", "sha1:1000:broken"));
            // Two hashes of the same password differ, so hashes cannot be compared as text; only
            // ValidatePassword can check one.
            Assert.NotEqual(hash, helper.CreatePassword("s3cret"));
        }
    }
}
