/*
 * Bundles an audio object, a recorder flag, audio settings, audio features and a special
 * instruction into one parameter object whose properties all have public setters, and nothing here
 * checks or fills them.
 */
using ValdeZa.SpeechExec.AudioManager.Internal;

using SpExec.Recorder.Types.Audio;

using IBaseAudioFeatures = ValdeZa.SpeechMagic.SmXAudioLib.IAudioFeatures;
using ISmAudio = ValdeZa.SpeechMagic.SmXAudioLib.SmAudio;

namespace ValdeZa.SpeechExec.AudioManager
{
    public class AudioManagerParameter
    {
        public ISmAudio SmAudio { get; set; }

        public bool IsRecorder { get; set; }

        public IAudioSettingsFeatures AudioSettings { get; set; }

        public IAudioFeatures AudioFeatures { get; set; }

        public ISpecialInstructionExtended SpecialInstruction { get; set; }
    }
}
