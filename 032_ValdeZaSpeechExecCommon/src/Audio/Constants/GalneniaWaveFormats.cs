using System;

namespace ValdeZa.SpeechExec.Common.Audio.Constants
{
    /// <summary>
    /// WaveFormatsID supported by SpeechExec
    /// </summary>
    public sealed class GalneniaWaveFormats
    {
        private GalneniaWaveFormats()
        { }

        /// <summary>
        /// These tags must stay equal to the FormatTag values in the default formats; isQualityPlay
        /// compares against WAVE_FORMAT_GALNENIA_GRUNDIG.
        /// </summary>
        public const Int16 WAVE_FORMAT_PCM = 1;
        public const Int16 WAVE_FORMAT_GALNENIA_LPC_BB = 152;
        public const Int16 WAVE_FORMAT_GALNENIA_CELP = 288;
        public const Int16 WAVE_FORMAT_GALNENIA_GRUNDIG = 289;

        public const Int16 WAVE_FORMAT_GSM_610 = 49;
        public const Int16 WAVE_FORMAT_IMA_ADPCM = 17;
        public const Int16 WAVE_FORMAT_CCITT_ALAW = 6;
        public const Int16 WAVE_FORMAT_CCITT_MULAW = 7;


        /// <summary>
        /// 29272 fits in Int16 (maximum 32767), so it can be assigned straight to wFormatTag.
        /// </summary>
        public const Int16 WAVE_FORMAT_ZENTEVIK_SPEEX = 29272;
    }
}
