namespace SpeechServiceConfigurationEditor.Impl.EditorPages
{
    /// <summary>
    /// Defines HelpID. They are used for Help system. It needs to return string that 
    /// links into HelpIndex.xml file. Main HTML for help is created in Help folder in DocX document. 
    /// The folder with help is then put to SpeechExecMedicalFA project, which then puts
    /// published help to installation package. Help is available by placing mouse to the window
    /// (not to any control) and pressing F1
    /// </summary>
    public static class HelpIDs
    {
        /// <summary>
        /// Spaced by five, leaving room for more topics per page; values must match entries in the
        /// help index.
        /// </summary>
        public const int SERVICE_SETTINGS_PAGE_HELP_ID = 1;

        public const int ACCOUNTS_PAGE_HELP_ID = 5;

        public const int EMAIL_NOTIFICATIONS_PAGE_HELP_ID = 10;

        public const int DATABASE_CONNECTION_PAGE_HELP_ID = 15;
    }
}
