using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpeechExec.Recognition.Common.Enums;

namespace SpeechExec.Recognition.UI.Common.ViewModel
{
    /// <summary>
    /// The volume meter of a recognition editor: it follows the recognition state, shows the meter while the engine
    /// listens, and a text naming the state otherwise.
    /// </summary>
    public abstract class RecognitionVolumeMeterVM : ObservableObject
    {
        private RecognitionState _state;

        public RecognitionState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged(nameof(State));
                    RaisePropertyChanged(nameof(IsVolumeMeterVisible));
                    RaisePropertyChanged(nameof(StateText));
                    RaisePropertyChanged(nameof(IsCommandState));
                }
            }
        }

        public bool IsVolumeMeterVisible => IsDisplayingVolumeMeter();

        public string StateText => GetLocalizedStateText();

        public abstract bool IsCommandState { get; }

        protected abstract bool IsDisplayingVolumeMeter();

        protected virtual string GetLocalizedStateText()
        {
            return State.ToString();
        }
    }
}
