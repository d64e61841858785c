namespace SpeechServiceConfigurationEditor.Impl.Interfaces
{
    using SpeechServiceConfigurationEditor.Impl.EditorPages;
    using SpeechServiceConfigurationEditor.Impl.Settings;

    /// <summary>
    /// Common interface for all pages
    /// </summary>
    public interface IESSConfigurationPage
    {
        /// <summary>
        /// Settable so a page can be given the shared settings after it is created.
        /// </summary>
        ESSConfigurationSettingsVM ESSSettings { get; set; }

        /// <summary>
        /// Page ID 
        /// </summary>
        PageID ID { get; }

        string Title { get; }

        /// <summary>
        /// Must equal the page's HelpIDs constant for F1 help to find its topic.
        /// </summary>
        int HelpID { get; }

    }
}
