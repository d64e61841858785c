using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels.AutotextProperties
{
    /// <summary>The property panel of the autotext editor: it tells whether the autotext's properties were changed since saved.</summary>
    public class AutotextPropertiesVM : ObservableObject
    {
        private bool _isDirty;

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    RaisePropertyChanged(nameof(IsDirty));
                }
            }
        }

        /// <summary>The properties are saved with the autotext by its session; after that nothing is unsaved.</summary>
        public void Save()
        {
            IsDirty = false;
        }
    }
}
