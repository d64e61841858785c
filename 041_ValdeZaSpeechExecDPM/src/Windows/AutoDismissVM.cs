/*
 * Holds the state of an auto-dismissing dialog for data binding: a dismiss time, a flag for
 * whether auto-dismiss applies, and a countdown. Assigning the time drives the other two, and each
 * setter raises a change notification only when the stored value actually changes.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.Windows
{
	public class AutoDismissVM : ObservableObject
    {
        private int  _autoDismissTime;
        private bool _sAutoDismissEnabled;
        private int  _remainingTime;

        public int AutoDismissTime
        {
            get { return _autoDismissTime; }
            set
            {
                if (_autoDismissTime != value)
                {
                    _autoDismissTime = value;
                    base.RaisePropertyChanged(_AutoDismissTimeChangedArgs);

                    // Any positive time enables auto-dismiss and restarts the countdown, e.g. 5
                    // gives enabled true and remaining 5, while 0 or a negative value disables it.
                    // Reassigning the current time skips this block, so a running countdown is not
                    // reset.
                    IsAutoDismissEnabled = value > 0;
                    RemainingTime = value;
                }
            }
        }
        public bool IsAutoDismissEnabled
        {
            get { return _sAutoDismissEnabled; }
            set
            {
                if (_sAutoDismissEnabled != value)
                {
                    _sAutoDismissEnabled = value;
                    base.RaisePropertyChanged(_IsAutoDismissEnabledChangedArgs);
                }
            }
        }
        public int RemainingTime
        {
            get { return _remainingTime; }
            set
            {
                if (_remainingTime != value)
                {
                    _remainingTime = value;
                    base.RaisePropertyChanged(_RemainingTimeChangedArgs);
                }
            }
        }

        /// <summary>
        /// Built once per property and shared by every instance, so each setter reuses the same
        /// arguments object.
        /// </summary>
        private static readonly PropertyChangedEventArgs _AutoDismissTimeChangedArgs = CreateArgs<AutoDismissVM>(o => o.AutoDismissTime);
        private static readonly PropertyChangedEventArgs _IsAutoDismissEnabledChangedArgs = CreateArgs<AutoDismissVM>(o => o.IsAutoDismissEnabled);
        private static readonly PropertyChangedEventArgs _RemainingTimeChangedArgs = CreateArgs<AutoDismissVM>(o => o.RemainingTime);
    }
}
