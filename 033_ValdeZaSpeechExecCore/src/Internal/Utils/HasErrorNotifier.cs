using System.ComponentModel;
using ValdeZa.SpeechExec.Core.UI.ViewModel;

namespace ValdeZa.SpeechExec.Internal.Utils
{
    /// <summary>
    /// Tells whether an error code of a view model is set (HasError[code]), for bindings; raises
    /// "Item" whenever the view model's errors change.
    /// </summary>
    public class HasErrorNotifier : INotifyPropertyChanged
    {
        private readonly IErrorMessageProvider _errorMessageProvider;

        public HasErrorNotifier(IErrorMessageProvider errorMessageProvider)
        {
            _errorMessageProvider = errorMessageProvider;
            _errorMessageProvider.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Item" && PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Item"));
            };
        }

        public bool this[int errorCode]
        {
            get { return _errorMessageProvider.HasError(errorCode); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
