namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   The network share settings.
    /// </summary>
    public interface INetworkShare
    {
        /// <summary>
        ///   Gets or sets the path.
        /// </summary>
        string Path { get; set; }

        /// <summary>
        ///   Gets or sets the username.
        /// </summary>
        string Username { get; set; }

        /// <summary>
        ///   Gets or sets the password.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        ///   Gets or sets the subfolder for uploading.
        /// </summary>
        NetworkShareSubfolderType SubfolderType { get; set; }
    }
}
