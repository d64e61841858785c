namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The proxy settings
    /// </summary>
    public enum ProxyMode
    {
        /// <summary>Proxy use is not used</summary>
        None,
        /// <summary>Proxy use IP and port are defined</summary>
        Manual,
    }
}
