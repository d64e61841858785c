namespace ValdeZa.SpeechExec.Common.Audio
{
    /// <summary>
    /// Wave format tags (WAVEFORMATEX.wFormatTag) that have a meaning of their own for the screens.
    /// </summary>
    public enum eWave_FormatTagType : ushort
    {
        /// <summary>No format chosen (tag 0).</summary>
        WAVE_FORMAT_UNKNOWN = 0
    }
}
