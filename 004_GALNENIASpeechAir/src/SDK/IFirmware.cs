namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Contains information about an installed firmware.
    /// </summary>
    public interface IFirmware
    {
        /// <summary>
        ///   Gets the version of the packaged firmware.
        /// </summary>
        string Version { get; }

        /// <summary>
        ///   Sets the path of the new file.
        /// </summary>
        string Path { set; }
    }
}
