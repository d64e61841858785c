namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The Power saving program selection
    /// </summary>
    public enum PowerSaving
    {
        /// <summary>Power saving is off</summary>
        Off,
        /// <summary>Power saving is set to 3 hours</summary>
        _3_hours = 180,
        /// <summary>Power saving is set to 6 hours</summary>
        _6_hours = 360,
    }
}
