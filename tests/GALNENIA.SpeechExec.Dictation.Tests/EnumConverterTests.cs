/*
 * Checks the conversions from the recorder's audio states and control devices to the dictation
 * API's enums. A value with a counterpart keeps it, while one without becomes Undefined or
 * NoControlDevice.
 */
using SpExec.Recorder.Types.Audio;
using ValdeZa.SpeechExec;
using Xunit;

namespace GALNENIA.SpeechExec.Dictation.Tests
{
    /// <summary>The recorder's states and devices as the dictation API reports them.</summary>
    public class EnumConverterTests
    {
        [Fact]
        public void StatesAndDevicesWithoutCounterpartAreReportedAsNone()
        {
            Assert.Equal(enAudioState.Undefined, AudioState.PlaybackSpecialInstruction.ToenAudioStateRestricted());
            Assert.Equal(enAudioState.Record, AudioState.Record.ToenAudioStateRestricted());
            Assert.Equal(enAudioControlDevice.NoControlDevice, AudioControlDeviceType.SoundCard.ToenAudioControlDevice());
            Assert.Equal(enAudioControlDevice.FootControl, AudioControlDeviceType.FootControl.ToenAudioControlDevice());
        }
    }
}
