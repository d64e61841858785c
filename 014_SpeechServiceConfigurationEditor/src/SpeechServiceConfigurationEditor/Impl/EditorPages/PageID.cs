namespace SpeechServiceConfigurationEditor.Impl.EditorPages
{
    /// <summary>
    /// Identifies configuration editor pages
    /// </summary>
    public enum PageID
    {
        /// <summary>
        /// Order gives the underlying values 0 to 3; keep it if the values are stored or compared.
        /// </summary>
        DATABASE_CONNECTION_PAGE,
        ACCOUNTS_PAGE,
        SERVICE_SETTINGS_PAGE,
        EMAIL_NOTIFICATIONS_PAGE
    }
}
