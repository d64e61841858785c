/*
 * Holds the checked and enabled state of one keyword entry, raising a change for either flag only
 * when its value actually changes.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using System.ComponentModel;
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class SpecialKeywordVM : ObservableObject
    {
        public SpecialKeywordVM()
        {
            Trace.LogEnter("SpecialKeywordVM", "SpecialKeywordVM");
            // The backing field starts false, so this assignment flips it and raises one IsEnabled
            // change. New entries therefore begin enabled and unchecked.
            IsEnabled = true;
        }

        /// <summary>
        /// These event argument instances are created once and shared by all entries.
        /// </summary>
        private static readonly PropertyChangedEventArgs _IsCheckedChangedArgs = CreateArgs((SpecialKeywordVM o) => o.IsChecked);
        private static readonly PropertyChangedEventArgs _IsEnabledChangedArgs = CreateArgs((SpecialKeywordVM o) => o.IsEnabled);

        bool _IsChecked;
        public virtual bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    RaisePropertyChanged(_IsCheckedChangedArgs);
                }
            }
        }

        bool _IsEnabled;
        public virtual bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                if (_IsEnabled != value)
                {
                    _IsEnabled = value;
                    RaisePropertyChanged(_IsEnabledChangedArgs);
                }
            }
        }
    }
}
