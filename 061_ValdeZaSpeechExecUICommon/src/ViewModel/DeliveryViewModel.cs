/*
 * Holds two delivery settings for binding: the e-mail document option and the quick-send flag. The
 * constructor builds the list of selectable options once. Each setter stores the value, raises
 * property change and then fires SettingChanged, even when the new value equals the old one.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;

    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.Common.Property;
    using ValdeZa.SpeechExec.UICommon.Enums;
    using ValdeZa.SpeechExec.Recognition.Enums;

    /// <summary>
    /// Represents the logical view model for automatic delivery related settings.
    /// </summary>
    public sealed class DeliveryViewModel : ViewModelBase, ISettingModifier
    {
        #region Fields
        private EnumValue _emailOption;
        private bool _isQuickSendUsed;
        private EnumValueCollection _emailOptionsCollection;
        #endregion

        #region Public Events
        public event EventHandler SettingChanged;
        #endregion

        public DeliveryViewModel()
            : base()
        {
            Trace.LogEnter(nameof(DeliveryViewModel), nameof(DeliveryViewModel));

            // The option list is built from LocalizedEnumValues over EmailDocumentOption with the
            // DEL_EMAILOPTION_ITEM_ prefix and is kept for the object's lifetime.
            _emailOptionsCollection = new LocalizedEnumValues<EmailDocumentOption>("DEL_EMAILOPTION_ITEM_").AllValues;
        }

        #region Properties
        public EnumValueCollection EmailOptionsCollection
        {
            get
            {
                return _emailOptionsCollection;
            }
        }
        public EnumValue EmailDocumentOption
        {
            get
            {
                // Returns the entry the option list holds for the stored value's Id, not the
                // stored object itself, so a binding gets an item from EmailOptionsCollection. A
                // null stored value stays null.
                return _emailOption != null ? _emailOptionsCollection[_emailOption.Value.Id] : _emailOption;
            }
            set
            {
                _emailOption = value;
                OnPropertyChanged("EmailDocumentOption");
                OnUISettingChanged();
            }
        }
        public bool IsQuickSendUsed
        {
            get
            {
                return _isQuickSendUsed;
            }
            set
            {
                // There is no equality check here, so every assignment notifies.
                _isQuickSendUsed = value;
                OnPropertyChanged("IsQuickSendUsed");
                OnUISettingChanged();
            }
        }
        #endregion

        #region Private Methods
        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(DeliveryViewModel), nameof(OnUISettingChanged));
            if (SettingChanged != null)
            {
                SettingChanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
