namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;

    using ValdeZa.SpeechExec.Common.Property;
    using ValdeZa.SpeechExec.Core.Interfaces;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.UICommon.Enums;

    /// <summary>
    /// The finish option of a transcription (ask or finish), for the combo box of the finish page;
    /// every choice raises SettingChanged.
    /// </summary>
    public sealed class TranscriptionFinishViewModel : ViewModelBase, ISettingModifier
    {
        private readonly EnumValueCollection _tranFinishOptionsCollection;
        private EnumValue _selectedTranFinishOption;

        public event EventHandler SettingChanged;

        public TranscriptionFinishViewModel()
        {
            Trace.LogEnter(nameof(TranscriptionFinishViewModel), nameof(TranscriptionFinishViewModel));
            _tranFinishOptionsCollection = new LocalizedEnumValues<TranFinishOption>("TRAN_FINISH_OPTION_ITEM_").AllValues;
        }

        public EnumValueCollection TranFinishOptionsCollection
        {
            get { return _tranFinishOptionsCollection; }
        }

        public EnumValue SelectedTranFinishOption
        {
            // The entry of this collection with the same Id, so the bound combo box gets an item it holds.
            get { return _selectedTranFinishOption != null ? _tranFinishOptionsCollection[_selectedTranFinishOption.Value.Id] : null; }
            set
            {
                _selectedTranFinishOption = value;
                OnPropertyChanged("SelectedTranFinishOption");
                SettingChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
