/*
 * View model for the service settings page. It takes its title from resources, names its icon, and
 * gives its page ID and help ID. It shows or hides itself by reading the shared settings object it
 * was given at construction.
 */
namespace SpeechServiceConfigurationEditor.Impl.EditorPages.ViewModels
{
    #region using

    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    using SpeechServiceConfigurationEditor.Impl;
    using SpeechServiceConfigurationEditor.Impl.Settings;
    using SpeechServiceConfigurationEditor.Impl.Properties;

    using SpeechServiceConfigurationEditor.Impl.Windows.Models;

    #endregion
    public class ServiceSettingsPageVM: ESSConfigurationPageVMBase
    {
        public override string Title
        {
            get
            {
                return Resources.lbServiceSettings;
            }
        }

        public override int HelpID
        {
            // Literal 1, the same value as HelpIDs.SERVICE_SETTINGS_PAGE_HELP_ID.
            get { return 1; }
        }

        public override bool IsVisible
        {
            get
            {
                // Read from the shared settings on every get, so a null settings object throws
                // here.
                return this.ESSSettings.IsServiceSettingsPageEnabled;
            }
        }

        public override string ImageSource
        {
            get
            {
                return "ico_service_settings";
            }
        }

        public override EditorPages.PageID ID
        {
            get
            {
                return PageID.SERVICE_SETTINGS_PAGE;
            }
        }

        public ServiceSettingsPageVM(ESSConfigurationSettingsVM settings)
            : base(settings)
        {
        }
    }
}
