namespace SpeechServiceConfigurationEditor.Impl.Windows
{
    /// <summary>
    /// Defines is this window add new or existing summary mode
    /// </summary>
    public enum SpeechLiveAccountWindowMode
    {
        /// <summary>
        /// Window starts empty to create an account.
        /// </summary>
        AddNew,
        /// <summary>
        /// Window shows an existing account for changes.
        /// </summary>
        EditExisting
    }
}
