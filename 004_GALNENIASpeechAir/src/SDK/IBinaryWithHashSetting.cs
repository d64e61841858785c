namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// Stores a binary file.
    /// </summary>
    public interface IBinaryWithHashSetting : ISettingBase<byte[]>
    {
        /// <summary>
        /// Gets the value hash.
        /// </summary>
        byte[] ValueHash { get; }

        /// <summary>
        ///   Sets the path of the new file.
        /// </summary>
        string Path { set; }
    }
}
