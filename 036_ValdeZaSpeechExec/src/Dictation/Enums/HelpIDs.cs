namespace ValdeZa.SpeechExec.Dictation.Enums
{
    /// <summary>
    /// This enum lists available help ID (topics) which the user can see in help for instance if clicks a question mark icon in an application.
    /// </summary>
    public enum HelpIDs
    {
        /// <summary>
        /// Starts at 1, so zero is not a valid help topic.
        /// </summary>
        IDH_SPEECHEXEC_WELCOME = 1,
        IDH_SPEECHEXEC_AUDIO_SETTINGS = 2,
        IDH_SPEECHEXEC_DICTATE_WINDOW = 3,
        IDH_SPEECHEXEC_TRANSCRIBE_WINDOW = 4,
    }
}
