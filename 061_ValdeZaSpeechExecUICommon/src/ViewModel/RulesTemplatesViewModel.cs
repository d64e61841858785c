/*
 * Holds one setting, whether templates are used, for binding. Its setter stores the value, raises
 * property change and fires SettingChanged, in that order.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;

    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;

    /// <summary>
    /// Represents the logical view model for settings related to templates usage.
    /// </summary>
    public sealed class RulesTemplatesViewModel : ViewModelBase, ISettingModifier
    {
        #region Fields
        private bool _isTemplateUsageEnabled;
        #endregion
        
        #region Public Events
        public event EventHandler SettingChanged;
        #endregion

        public RulesTemplatesViewModel()
            : base()
        {
            Trace.LogEnter(nameof(RulesTemplatesViewModel), nameof(RulesTemplatesViewModel));
        }

        #region Properties

        public bool IsTemplateUsageEnabled
        {
            get
            {
                return _isTemplateUsageEnabled;
            }
            set
            {
                // There is no comparison with the old value, so assigning the same value still
                // notifies and fires SettingChanged.
                _isTemplateUsageEnabled = value;
                OnPropertyChanged("IsTemplateUsageEnabled");
                OnUISettingChanged();
            }
        }

        #endregion

        #region Private Methods
        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(RulesTemplatesViewModel), nameof(OnUISettingChanged));
            // Handlers are invoked only when at least one is attached. The sender is this
            // instance, with empty event data.
            if (SettingChanged != null)
            {
                SettingChanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
