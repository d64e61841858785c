namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The screenlock passcode and type
    /// </summary>
    public enum ScreenLockMode
    {
        /// <summary>No Screenlock</summary>
        None,
        /// <summary>Slide method Screenlock</summary>
        Slide,
        /// <summary>PIN method Screenlock</summary>
        PIN,
        /// <summary>Password method Screenlock</summary>
        Password,
    }
}
