namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The WLAN security configuration settings
    /// </summary>
    public enum SecurityMode
    {
        /// <summary>No security is used</summary>
        None,
        /// <summary>Latest security is used</summary>
        WEP,
        /// <summary>Preinstalled certificates are used</summary>
        WPA,
    }
}
