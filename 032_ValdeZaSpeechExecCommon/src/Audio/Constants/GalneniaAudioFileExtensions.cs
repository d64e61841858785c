/*
 * Upper-case extension strings without a leading dot for well-known audio file formats; the
 * private constructor stops instances from being created.
 */
namespace ValdeZa.SpeechExec.Common.Audio.Constants
{
    /// <summary>
    /// Extension for well known formats
    /// </summary>
    public sealed class GalneniaAudioFileExtensions
    {
        private GalneniaAudioFileExtensions()
        { }

        public const string WAV = "WAV";
        public const string DSS = "DSS";
        public const string MP3 = "MP3";
        public const string WMA = "WMA";
        public const string DS2 = "DS2";
        public const string DRA = "DRA";
    }
}
