using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.Threading;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using System;
using System.Threading;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    /// <summary>
    /// Looks after synchronization of speech recognition services between SpeechMagic and SpeechMagic Server.
    /// Synchronization is started on demand at specified (local) time.
    /// </summary>
    public class UserSynchronizator
    {
        #region Fields

        /// <summary>
        /// List of SM servers that can perform the synchronization.
        /// </summary>
        private string[] _dataSyncServers;

        /// <summary>
        /// Performs immediate synchronization in time defined (each day) by CalculateNextDueTime().
        /// </summary>
        private ThreadingTimerWrapper _timer;

        /// <summary>
        /// A "fixed" period before which synchronization should be repeated.
        /// </summary>
        private int _basePeriodHours;

        /// <summary>
        /// Maximum offset (in minutes) added to the base period when calculating the next "due date" (will be from interval <base.period + 1, base.period + offset>).
        /// The reason why not all machines would try SM server synchronization the same second is that offset is applied and updates are distributed in different times.
        /// </summary>
        private int _maxRandomOffsetMinutes;

        /// <summary>
        /// The default should be that synchronization is allowed to start again after data changes.
        /// However, for explicit user data synchronization that is expected to perform the synchronization anyway, the synchronization should not be restarted.
        /// </summary>
        private bool _canRestartSynchronization;

        /// <summary>
        /// Defines if there is a currently planned synchronization.
        /// If so, user data synchronization should be handled via the performer.
        /// </summary>
        private UserSynchronizatorPerformer _scheduledPerformer;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Implements the Singleton Pattern - provides access to the active object of this class.
        /// </summary>
        public static UserSynchronizator I { get { return _instance.Value; } }

        /// <summary>
        /// Access the user we will try to synchronize.
        /// </summary>
        public UserProfile CurrentUser { get; private set; }

        /// <summary>
        /// Controls if the scheduled synchronization is allowed/possible or not.
        /// </summary>
        public bool IsScheduledSynchronizationEnabled { get; private set; }

        #endregion Properties

        #region Construction

        /// <summary>
        /// A lock object used to protect access to scheduling methods/properties.
        /// </summary>
        private Object _scheduleChangingLock = new Object();

        /// <summary>
        /// Internal c'tor to support mock implementations for unit tests.
        /// </summary>
        internal UserSynchronizator()
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(UserSynchronizator));

            // Only ScheduledSynchronize sets this to true, and ClearSchedule sets it back to
            // false.
            _canRestartSynchronization = false;
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        /// <param name="dataSyncServers"></param>
        /// <param name="basePeriodHours"></param>
        /// <param name="maxRandomOffsetMinutes"></param>
        public virtual void Initialize(string[] dataSyncServers, int basePeriodHours, int maxRandomOffsetMinutes)
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(Initialize), "dataSyncServers = {0}, basePeriodHours = {1}, basePeriodHours = {2}", string.Join(";", dataSyncServers), basePeriodHours, maxRandomOffsetMinutes);

            _dataSyncServers = dataSyncServers;
            // A period of 0 is kept, so the next due time is then only the random minutes.
            _basePeriodHours = (basePeriodHours < MinimumPeriodHour) ? MinimumPeriodHour : basePeriodHours;
            // The offset is raised to at least 10 minutes. For example, Initialize(servers, 24, 5)
            // gives a due time of 24 hours plus GenerateRandomNumber(1, 10) minutes.
            _maxRandomOffsetMinutes = (maxRandomOffsetMinutes < MinimumMaxRandomOffsetMinutes) ? MinimumMaxRandomOffsetMinutes : maxRandomOffsetMinutes;
            // Scheduling is possible only after this call, and RescheduleSynchronization returns
            // early before it.
            IsScheduledSynchronizationEnabled = true;
        }

        private const int MinimumMaxRandomOffsetMinutes = 10;
        private const int MinimumPeriodHour = 0;

        /// <summary>
        /// Deinitializes the instance. Disables all synchronization.
        /// </summary>
        public virtual void Deinitialize()
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(Deinitialize));

            // Cleared before the lock so that a timer callback firing meanwhile returns early at
            // its own check.
            IsScheduledSynchronizationEnabled = false;
            lock (_scheduleChangingLock)
            {
                // ClearSchedule also resets _canRestartSynchronization, so a scheduled
                // synchronization still running will not reschedule.
                ClearSchedule();
            }
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Single instance of SpeechMagic programs used per the current user session.
        /// </summary>
        private static Lazy<UserSynchronizator> _instance = new Lazy<UserSynchronizator>(() => { return new UserSynchronizator(); });

        /// <summary>
        /// Schedules synchronization of the user account. The user account can be changed, in such a case synchronization is rescheduled.
        /// </summary>
        /// <param name="user">The user that is planned to be synchronized.</param>
        public virtual void ScheduleSynchronization(UserProfile user)
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(ScheduleSynchronization), "{0}", user);

            // For the same user the pending timer is kept, because rescheduling would push the due
            // time out again.
            if (CurrentUser == user)
            {
                // Nothing to do.
                return;
            }

            CurrentUser = user;
            lock (_scheduleChangingLock)
            {
                RescheduleSynchronization();
            }
        }

        /// <summary>
        /// Synchronizes defined user now.
        /// This routine should normaly not be called directly, as user-related objects would singnificantly slow down recognition. 
        /// Reason to call this routine is when some user-related actions we know for sure the synchronization should be started.
        /// Like current user changed or data version on the server changed
        /// </summary>
        public virtual void SynchronizeUser(UserProfile user, bool synchronizeLocallyAvailableProfile, IProgressCallback progressCallback)
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(SynchronizeUser), "{0}, synchronizeLocallyAvailableProfile = {1}", user, synchronizeLocallyAvailableProfile);

            // Forcing an up-to-date profile is special where we need to cancel the scheduled sync and synchronize now.
            if (synchronizeLocallyAvailableProfile)
            {
                // Stops the timer and resets _canRestartSynchronization so that a running
                // scheduled synchronization does not reschedule. The schedule is rebuilt below
                // after the forced synchronization.
                lock (_scheduleChangingLock)
                {
                    ClearSchedule();
                }
            }

            // Copied to a local because ScheduledSynchronize sets the field to null on the timer
            // thread. This keeps the check and its use on the same object.
            UserSynchronizatorPerformer scheduledPerformer = _scheduledPerformer;
            if (scheduledPerformer != null && scheduledPerformer.User == user)
            {
                // Without forcing, a profile that is already ready does not wait for the scheduled
                // run.
                if (synchronizeLocallyAvailableProfile || !scheduledPerformer.IsUserReadyForRecognition())
                { 
                    // Joins the running scheduled synchronization for this user instead of
                    // starting a second one.
                    scheduledPerformer.AttachProgressCallback(progressCallback);
                    // Since it is already planned to be synchronized as CurrentUser, wait until the synchronization is finished.
                    scheduledPerformer.WaitForSynchronizationToFinish();
                }
            }
            else
            {
                // No scheduled run covers this user, so a one-off performer is created and
                // disposed when it finishes.
                using (UserSynchronizatorPerformer performer = ObjectFactory.GetInstance<UserSynchronizatorPerformer>(_dataSyncServers, user))
                {
                    performer.AttachProgressCallback(progressCallback);
                    performer.Synchronize(synchronizeLocallyAvailableProfile);
                }
            }

            if (synchronizeLocallyAvailableProfile)
            {
                lock (_scheduleChangingLock)
                {
                    // After a forced synchronization the full period is counted again from now.
                    RescheduleSynchronization();
                }
            }
        }

        /// <summary>
        /// Calculate next date (local time) synchronization should be performed.
        /// </summary>
        internal virtual void RescheduleSynchronization()
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(RescheduleSynchronization));

            if (!IsScheduledSynchronizationEnabled || _dataSyncServers.IsNullOrEmpty() || CurrentUser == null)
            {
                return;
            }

            // The previous timer is stopped and disposed first so that only one timer is ever
            // pending.
            ClearSchedule();

            _timer = ObjectFactory.GetInstance<ThreadingTimerWrapper>();
            // An infinite period makes the timer fire once, and ScheduledSynchronize schedules the
            // next run itself. CurrentUser is passed as state, so the callback synchronizes the
            // user captured now.
            _timer.Initialize(ScheduledSynchronize, CurrentUser, CalculateNextDueTime(), Timeout.InfiniteTimeSpan);
        }

        private void ClearSchedule()
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(ClearSchedule));

            _canRestartSynchronization = false;
            if (_timer != null)
            {
                // Stops further firings before the timer is disposed.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Calculates relative timespan that should elapse from now until the next synchronization should be performed.
        /// </summary>
        internal virtual TimeSpan CalculateNextDueTime()
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(CalculateNextDueTime));

            // Base hours plus random minutes. For example, 24 hours with a random 7 gives
            // 24:07:00.
            TimeSpan result = new TimeSpan(_basePeriodHours, ObjectFactory.GetInstance<IdentifierGenerator>().GenerateRandomNumber(1, _maxRandomOffsetMinutes), 0);

            Trace.Log(string.Format("Next SpeechMagic user synchronization scheduled at: {0}", DateTime.Now.Add(result)));

            return result;
        }

        /// <summary>
        /// Performs an immediate synchronization and schedules the next one.
        /// </summary>
        /// <param name="state">The user profile to be synchronized. It is passed through Timer definition so it can be checked - it should be always the same.</param>
        private void ScheduledSynchronize(object state)
        {
            Trace.LogEnter(nameof(UserSynchronizator), nameof(ScheduledSynchronize));

            // The timer callback can still fire after Deinitialize.
            if(!IsScheduledSynchronizationEnabled)
            {
                return;
            }

            // Nothing should be performed so long as this call doesn't complete.
            // Once this call completes, the synchronization has completed and further synchronization may be scheduled (if there was no change of user or data).
            _canRestartSynchronization = true;
            // Published in the field so that SynchronizeUser for the same user can wait on this
            // run rather than start its own.
            using (_scheduledPerformer = ObjectFactory.GetInstance<UserSynchronizatorPerformer>(_dataSyncServers, (UserProfile) state))
            {
                Trace.Log(string.Format("SpeechMagic user synchronization started: {0}", _scheduledPerformer.User));
                _scheduledPerformer.Synchronize(true);
            }
            // Cleared once disposed so that later SynchronizeUser calls create their own
            // performer.
            _scheduledPerformer = null;

            lock (_scheduleChangingLock)
            {
                // This is false if ClearSchedule ran during the synchronization, through a user
                // change, a forced synchronization or Deinitialize. That path has already
                // rescheduled or disabled scheduling, so rescheduling here would add a second
                // timer.
                if (_canRestartSynchronization)
                {
                    RescheduleSynchronization();
                }
            }
        }
        #endregion Methods
    }
}
