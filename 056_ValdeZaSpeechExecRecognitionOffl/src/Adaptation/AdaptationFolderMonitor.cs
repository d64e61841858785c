/*
 * Polls the adaptation folder on a timer and publishes what it finds. Each tick stops the timer,
 * collects dictations through AdaptationManager, and raises AdaptationFolderContentChanged. It
 * then restarts the timer with the polling interval, or the minimum one, unless Stop was called. A
 * Restart that arrives while a tick is collecting sets IsRestarting. That tick then publishes an
 * empty list and reschedules at the minimum interval, so a fresh result follows soon.
 */
using System;
using System.ComponentModel;
using System.Timers;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.UI.Adaptation;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using Convenience;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    public class AdaptationFolderMonitor
    {
        public const int MIN_TIME_INTERVAL = 1; // seconds
        public const int MAX_TIME_INTERVAL = 300; // seconds

        public virtual bool IsRestarting
        {
            // Locked because the timer thread and the calling thread both read and write this
            // flag. Monitor locks are reentrant, so nesting with _restartingLockObject is fine.
            get { lock (_restartingLockObject) { return _restarting; } }
            set { lock (_restartingLockObject) { _restarting = value; } }
        }

        public virtual bool IsRunning { get; set; }

        object _restartingLockObject = new object();
        AdaptationManager _adaptationManager;        
        TimerWrapper _timer;
        /// <summary>
        /// Stored in milliseconds. PollingInterval reads and writes it in seconds.
        /// </summary>
        int _pollingInterval = 30000; // 30 Sekunden
        bool _restarting;
        ISynchronizeInvoke _invokeForm;
        bool _isStopRequested;
        object _lockStopRequested = new object();

        public event AdaptationFolderContentChangedEventHandler AdaptationFolderContentChanged;
        public event Action<string> AdaptationFolderNotAvailable;

        #region Constructors

        public AdaptationFolderMonitor(ISynchronizeInvoke invokeForm)
        {
            Trace.LogEnter();
            _timer = ObjectFactory.GetInstance<TimerWrapper>(false);
            Initialize(invokeForm);
        }

        /// <summary>
        /// Virtual and called from the constructor. It wires the tick handler and takes the shared
        /// AdaptationManager instance.
        /// </summary>
        protected virtual void Initialize(ISynchronizeInvoke invokeForm)
        {
            _timer.Interval = _pollingInterval;  // 30 Sekunden
            _timer.Elapsed += _timer_Elapsed;
            _adaptationManager = AdaptationManager.I;
            _invokeForm = invokeForm;
        }
        #endregion

        #region Methods

        public virtual void Start()
        {
            Trace.LogEnter();
            lock (_lockStopRequested)
            {
                _isStopRequested = false;
            }

            IsRunning = true;

            // MIN_TIME_INTERVAL (1) is written to the timer as is, while _pollingInterval is in
            // milliseconds. So the first poll fires almost at once.
            if (!_timer.Enabled)
            {
                _timer.Interval = MIN_TIME_INTERVAL;
                StartTimer(); 
            }
        }

        /// <summary>
        /// Returns true only if the timer was enabled and has now been stopped. The stop flag is
        /// set in either case, so a tick in progress will not restart the timer.
        /// </summary>
        public virtual bool Stop()
        {
            Trace.LogEnter();

            lock (_lockStopRequested)
            {
                _isStopRequested = true;
            }

            IsRunning = false;

            if (_timer.Enabled)
            {
                StopAdaptationFolderTimer();
                return true;
            }
            return false;
        }

        private void StopAdaptationFolderTimer()
        {
            Trace.LogEnter();
            _timer.Stop();         
        }

        public void Restart()
        {
            Trace.LogEnter();

            // Enabled timer: listeners are cleared and a poll is scheduled at once. Disabled but
            // running means a tick is collecting right now, so only the flag is set. Otherwise the
            // monitor is started.
            if (_timer.Enabled)
            {
                StopAdaptationFolderTimer();
                IsRestarting = false;

                OnAdaptationFolderContentChanged(new AdaptationInformation[0]);

                _timer.Interval = MIN_TIME_INTERVAL;
                StartTimer();
            }
            else if (IsRunning)
            {
                IsRestarting = true;
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// With threadParam, the progress form moves to 33, 66 and then 100 between steps.
        /// checkRestarting is true only when called from the timer tick.
        /// </summary>
        public void CollectDictations(RefreshAdaptationDictationsThreadParam threadParam = null, bool checkRestarting = false)
        {
            try
            {
                if (threadParam != null)
                {
                    threadParam.ProgressForm.SetProgressLabel(Strings.ADAPTATION_PROGRESS_STEP_COLLECTING_DICTATIONS);
                }

                var dictPropArray = _adaptationManager.GetDictationPropertyObjectsForAdaptationFolder();

                if (threadParam != null)
                {
                    threadParam.ProgressForm.StepTo(33);
                    threadParam.ProgressForm.SetProgressLabel(Strings.ADAPTATION_PROGRESS_STEP_COLLECTING_DRAGON_INFORMATION);
                }

                AdaptationInformation[] adaptInfos = _adaptationManager.GetDictationsForAdaptation(AdaptationMode.VocabularyExtension | AdaptationMode.AcousticsAdaptation, false, _invokeForm, dictPropArray);

                if (threadParam != null)
                {
                    threadParam.ProgressForm.StepTo(66);
                    threadParam.ProgressForm.SetProgressLabel(Strings.ADAPTATION_PROGRESS_STEP_REFRESHING);
                }

                // A restart requested during this collection makes its results stale, so an empty
                // list is published instead.
                if (checkRestarting && IsRestarting)
                {
                    OnAdaptationFolderContentChanged(new AdaptationInformation[0]); // discard informations - will be re-collected due to yet pending restart request
                }
                else
                {
                    OnAdaptationFolderContentChanged(adaptInfos);
                }

                if (threadParam != null)
                {
                    threadParam.ProgressForm.StepTo(100);
                }
            }
            catch (AdaptationFolderPathAccessibleException)
            {
                // An inaccessible folder is reported with its path through
                // AdaptationFolderNotAvailable. Any other exception propagates to the caller.
                if (AdaptationFolderNotAvailable != null)
                {
                    AdaptationFolderNotAvailable.Invoke(_adaptationManager.AdaptationFolderPath);
                }
            }
        }

        private void OnAdaptationFolderContentChanged(AdaptationInformation[] adaptInfos)
        {
            Trace.LogEnter();

            if (AdaptationFolderContentChanged != null)
            {
                // A null array is sent as an empty array, so subscribers never receive null.
                AdaptationFolderContentChanged.Invoke(adaptInfos ?? new AdaptationInformation[0]);
            }
        }

        #endregion

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Trace.LogEnter();

            try
            {
                Trace.Log("AdaptationFolderMonitor: START timer_Elapsed");

                // The timer is stopped first so a slow collection cannot overlap the next tick.
                StopAdaptationFolderTimer();

                CollectDictations(checkRestarting: true);
            }
            finally
            {
                // Checked under the stop lock, so a Stop that runs during collection stops the
                // timer from being restarted.
                lock(_lockStopRequested)
                {
                    if (!_isStopRequested)
                    {
                        lock (_restartingLockObject)
                        {
                            // For example, a pending restart gives an interval of 1 for an
                            // immediate re-poll. Otherwise, at 30 seconds, it is 30000.
                            _timer.Interval = IsRestarting ? MIN_TIME_INTERVAL : _pollingInterval;
                            IsRestarting = false;
                        }

                        StartTimer();
                    }
                }

                Trace.Log("AdaptationFolderMonitor: END timer_Elapsed");
            }
        }

        public delegate void AdaptationFolderContentChangedEventHandler(AdaptationInformation[] adaptInfos);

        public int PollingInterval
        {
            get { return _pollingInterval / 1000; }
            set
            {
                // Clamped to 1..300 seconds. For example, 0 becomes 1 and is stored as 1000 ms,
                // and 600 becomes 300 and is stored as 300000 ms.
                int val = Math.Max(MIN_TIME_INTERVAL, Math.Min(MAX_TIME_INTERVAL, value));

                _pollingInterval = val * 1000; // convert seconds to milliseconds
                _timer.Interval = _pollingInterval;
            }
        }

        private void StartTimer()
        {
            Trace.LogEnter();
            _timer.Start();
        }
    }
}
