// Stand-in for the engine's WAVEFORMATEX structure (ValdeZa.SpeechMagic.SmXAudioLib).
namespace ValdeZa.SpeechMagic.SmXAudioLib
{
    public struct SmXAudioWAVEFORMATEX
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        /// <summary>Count of extra format bytes.</summary>
        public short cbSize;
        /// <summary>The extra format bytes.</summary>
        public byte[] cbExtra;
    }
}
