namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The allowed audio formats.
    /// </summary>
    public enum AudioFormat
    {
        /// <summary>WAV format</summary>
        WAV,
        /// <summary>DS2 format</summary>
        DS2,
    }
}
