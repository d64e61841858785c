namespace SpeechServiceConfigurationEditor.Impl.Settings
{
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    /// <summary>
    /// The editor's view of the Speech Service settings that its pages share; a page's IsVisible reads its flag here.
    /// </summary>
    public class ESSConfigurationSettingsVM : ObservableObject
    {
        /// <summary>The property name under which the pages announce that their visibility may have changed.</summary>
        public const string ESS_PAGE_GLOBAL_IS_VISIBLE_PROPERTY_NAME = "IsVisible";

        public bool IsServiceSettingsPageEnabled { get; set; }
    }
}
