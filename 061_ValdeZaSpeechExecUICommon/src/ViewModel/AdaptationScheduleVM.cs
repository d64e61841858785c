/*
 * Edits a recurring schedule that arrives as base64-encoded XML, together with an enable switch
 * held outside that schedule. Each setter acts only on an actual change: it raises PropertyChanged
 * for itself and for any derived property, then SettingChanged for ISettingModifier listeners.
 * ScheduleAsBase64String serializes the current schedule back on every read. The constructor
 * subscribes to the SrViewModel so that IsEnabledAndNoDaySelected, which depends on both objects,
 * is re-announced when speech recognition availability changes.
 */
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Controls.Scheduling;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.ComponentModel;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    public class AdaptationScheduleVM : ViewModelBase, ISettingModifier
    {
        /// <summary>
        /// Not part of the serialized schedule, so ScheduleAsBase64String does not carry it; it
        /// starts false.
        /// </summary>
        private bool _isAdaptationSchedulingEnabled;
        private Schedule _schedule;
        private SrViewModel _srViewModel;
        public event EventHandler SettingChanged;

        /// <summary>
        /// srViewModel must not be null, because it is subscribed to immediately.
        /// </summary>
        public AdaptationScheduleVM(string scheduleAsBase64, string lastExecutionTime, SrViewModel srViewModel)
        {
            Trace.LogEnter(nameof(AdaptationScheduleVM), nameof(AdaptationScheduleVM));

            _srViewModel = srViewModel;
            _srViewModel.PropertyChanged += OnSrViewModelPropertyChanged;

            _schedule = Base64Helper.FromBase64WithXmlSerializer<Schedule>(scheduleAsBase64);
            //First time setting this Schedule for user
            if (_schedule == null)
            {
                _schedule = new Schedule();
            }
            // Keeps only the time of day and moves it to today, so a stored start at 07:30 on any
            // earlier day becomes today at 07:30.
            _schedule.StartTime = DateTime.Now.Date.Add(_schedule.StartTime.TimeOfDay);
            // Whatever last run the serialized schedule held is discarded. The separate
            // lastExecutionTime string is the only source, and MinValue stands for never run.
            _schedule.LastExecutionTime = DateTime.MinValue;
            try
            {
                if (!string.IsNullOrWhiteSpace(lastExecutionTime))
                {
                    _schedule.LastExecutionTime = DateHelper.innerDateTimeStringToDateTime(lastExecutionTime);
                }
            }
            catch
            {
                // An unparsable string is treated like a missing one, so the not-yet-executed text
                // is shown.
                _schedule.LastExecutionTime = DateTime.MinValue;
            }
        }

        #region Triggers
        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(AdaptationScheduleVM), nameof(OnUISettingChanged));
            // Raised after the PropertyChanged notifications of whichever setter made the change.
            SettingChanged?.Invoke(this, new EventArgs());
        }
        #endregion

        #region Properties
        public bool IsAdaptationSchedulingEnabled
        {
            get { return _isAdaptationSchedulingEnabled; }
            set
            {
                if (_isAdaptationSchedulingEnabled != value)
                {
                    _isAdaptationSchedulingEnabled = value;
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, bool>(this, x => x.IsAdaptationSchedulingEnabled));
                    // IsEnabledAndNoDaySelected reads this flag, so its bindings are refreshed
                    // too.
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, bool>(this, x => x.IsEnabledAndNoDaySelected));
                    OnUISettingChanged();
                }
            }
        }

        public int Recurrence
        {
            get
            {
                return _schedule.Recurrence;
            }
            set
            {
                // There is no range check here; any int is stored in the schedule.
                if (_schedule.Recurrence != value)
                {
                    _schedule.Recurrence = value;
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, int>(this, x => x.Recurrence));
                    OnUISettingChanged();
                }
            }
        }

        public DateTime StartTime
        {
            get
            {
                return _schedule.StartTime;
            }
            set
            {
                // Compares the full DateTime, so a change of date alone also counts as a change.
                if (_schedule.StartTime != value)
                {
                    _schedule.StartTime = value;
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, DateTime>(this, x => x.StartTime));
                    OnUISettingChanged();
                }
            }
        }

        public string LastExecutionTime
        {
            get
            {
                // No setter in this class announces this text. A recorded run is shown as short
                // date, a space and long time placed into TEXT_LAST_EXECUTION; MinValue yields
                // TEXT_NOT_YET_EXECUTED.
                if (_schedule.LastExecutionTime != DateTime.MinValue)
                {
                    return String.Format(UICommonStrings.TEXT_LAST_EXECUTION, (_schedule.LastExecutionTime.ToShortDateString() + " "
                        + _schedule.LastExecutionTime.ToLongTimeString()));
                }
                else
                {
                    return UICommonStrings.TEXT_NOT_YET_EXECUTED;
                }

            }
        }

        public DayOfWeek[] SelectedDays
        {
            get
            {
                return _schedule.SelectedDays;
            }
            set
            {
                // Uses CollectionHelper.AreListsEquivalent rather than reference equality, so
                // assigning an array the helper deems equivalent raises nothing.
                if (!CollectionHelper.AreListsEquivalent(_schedule.SelectedDays, value))
                {
                    _schedule.SelectedDays = value;
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, DayOfWeek[]>(this, x => x.SelectedDays));
                    OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, bool>(this, x => x.IsEnabledAndNoDaySelected));
                    OnUISettingChanged();
                }
            }
        }

        public string ScheduleAsBase64String
        {
            // Serialized anew on each read, including the normalized start time and the last
            // execution time loaded in the constructor.
            get { return Base64Helper.ToBase64WithXmlSerializer(_schedule); }
        }

        public bool IsEnabledAndNoDaySelected 
        {
            get 
            {
                // True only when scheduling is on, speech recognition is enabled and available,
                // and the day list is null or empty.
                return IsAdaptationSchedulingEnabled && _srViewModel.IsSrEnabledAndAvailable && (SelectedDays == null || SelectedDays.Length == 0);
            }
        }
        #endregion

        #region Event Handling
        private void OnSrViewModelPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            // Only changes of IsSrEnabledAndAvailable matter here; the name is taken from an
            // expression rather than a literal string.
            if (e.PropertyName == ObjectExtension.GetPropertyName<SrViewModel, bool>(_srViewModel, x => x.IsSrEnabledAndAvailable))
            {
                OnPropertyChanged(ObjectExtension.GetPropertyName<AdaptationScheduleVM, bool>(this, x => x.IsEnabledAndNoDaySelected));
            }
        }
        #endregion
    }
}
