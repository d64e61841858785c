/*
 * Holds the state, progress percentage and cancel flag of one training step for a bound view. Each
 * setter, and SetState, raises a change notice only when the value actually differs, so setting
 * the same value twice notifies once.
 */
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Recognition.Training;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    /// <summary>
    /// One step of a Dragon profile training as the wizard shows it: its state and progress.
    /// </summary>
    public class TrainingStepVM : ViewModelBase
    {
        private TrainingStepStatus _state;
        private int _progressPercentage;
        private bool _isCanceling;

        public TrainingStepVM(TrainingStepID stepId)
        {
            Trace.LogEnter("TrainingStepVM", "TrainingStepVM", "{0}", stepId);
            StepId = stepId;
        }

        public TrainingStepID StepId { get; private set; }

        public TrainingStepStatus State
        {
            get { return _state; }
        }

        /// <summary>
        /// State changes only through here. IsInProgress is notified as well because it is computed
        /// from _state: going from InProgress to any other status flips it to false, and a bound
        /// view would otherwise keep showing the step as running.
        /// </summary>
        public void SetState(TrainingStepStatus state)
        {
            if (_state != state)
            {
                _state = state;
                OnPropertyChanged("State");
                OnPropertyChanged("IsInProgress");
            }
        }

        public bool IsInProgress
        {
            get { return _state == TrainingStepStatus.InProgress; }
        }

        /// <summary>
        /// The setter does no range check, so the value is stored exactly as the caller gives it.
        /// </summary>
        public int ProgressPercentage
        {
            get { return _progressPercentage; }
            set
            {
                if (_progressPercentage != value)
                {
                    _progressPercentage = value;
                    OnPropertyChanged("ProgressPercentage");
                }
            }
        }

        /// <summary>True once the user asked to cancel the training; a step then shows that it is stopping.</summary>
        public bool IsCanceling
        {
            get { return _isCanceling; }
            set
            {
                if (_isCanceling != value)
                {
                    _isCanceling = value;
                    OnPropertyChanged("IsCanceling");
                }
            }
        }
    }
}
