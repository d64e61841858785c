namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The microphone configuration settings
    /// </summary>
    public enum MicrophoneDirectivity
    {
        /// <summary>Microphone directivity is pointed in one direction.</summary>
        Directional,
        /// <summary>Microphone directivity is pointed 360° covering wider area for recording.</summary>
        Meeting,
    }
}
