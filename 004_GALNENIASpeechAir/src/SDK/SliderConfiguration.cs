namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The slider button optical signalization settings
    /// </summary>
    public enum SliderConfiguration
    {
        /// <summary>Indicate by red color for record and orange color for playback made.</summary>
        International,
        /// <summary>Indicate by red color for record and green color for playback made.</summary>
        Zentevik,
        /// <summary>Indicate by red icon for record and green icon for playback made.</summary>
        German,
        /// <summary>The slide switch layout of the Grundig recorders.</summary>
        Grundig,
        /// <summary>The classic slide switch layout.</summary>
        Classic,
    }
}
