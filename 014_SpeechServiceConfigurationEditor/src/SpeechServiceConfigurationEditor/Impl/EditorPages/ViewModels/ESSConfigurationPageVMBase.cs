namespace SpeechServiceConfigurationEditor.Impl.EditorPages.ViewModels
{
    #region using
    using System.ComponentModel;
    using SpeechServiceConfigurationEditor.Impl.EditorPages;
    using SpeechServiceConfigurationEditor.Impl.Interfaces;
    using SpeechServiceConfigurationEditor.Impl.Settings;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    #endregion

    /// <summary>
    /// Base page ViewModel
    /// </summary>
    public abstract class ESSConfigurationPageVMBase : ObservableObject, IESSConfigurationPage
    {
        /// <summary>
        /// Private and never read in this class; the base only raises the change event under the
        /// global visibility property name.
        /// </summary>
        bool isEnabled = false;
        public abstract string Title { get; }
        public abstract PageID ID { get; }
        public abstract string ImageSource { get; }
        public abstract int HelpID { get; }

        /// <summary>
        /// True when page should be shown
        /// </summary>
        public abstract bool IsVisible { get; }

        /// <summary>
        /// Application settings
        /// </summary>
        public ESSConfigurationSettingsVM ESSSettings { get; set; }

        /// <summary>
        /// Some pages have multiple functions and we need to manage them differently. The one which is
        /// currently visible will have this option true. Currently selected page is most global thing,
        /// but not all functions will be reloaded when page is changed, so this worten-out flag is good for now
        /// </summary>
        public bool IsSelectedPage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ESSConfigurationPageVMBase(ESSConfigurationSettingsVM settings)
        {
            // Stored without a null check, so derived IsVisible getters that read ESSSettings
            // throw if the page was built with null.
            this.ESSSettings = settings;
        }

        /// <summary>
        /// Raises IsEnabled property changed event. This make WF controls binded to this 
        /// object be refreshed
        /// </summary>
        public void RaiseIsEnabledChangedEvent()
        {
            // Raises the change under the settings' global visibility property name, not
            // "IsEnabled", so bindings on that name refresh.
            this.RaisePropertyChanged(new PropertyChangedEventArgs(Settings.ESSConfigurationSettingsVM.ESS_PAGE_GLOBAL_IS_VISIBLE_PROPERTY_NAME));
        }
    }
}
