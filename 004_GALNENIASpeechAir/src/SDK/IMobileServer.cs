namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    ///   The mobile server settings.
    /// </summary>
    public interface IMobileServer
    {
        /// <summary>
        ///   Gets or sets the URL of the mobile server.
        /// </summary>
        string URL { get; set; }

        /// <summary>
        ///   Gets or sets the username of the mobile server.
        /// </summary>
        string Username { get; set; }

        /// <summary>
        ///   Gets or sets the password of the mobile server.
        /// </summary>
        string Password { get; set; }
    }
}
