/*
 * Resolves display names for user names on one background thread started by the constructor.
 * GetOrAddUserForUpdate returns a cached entry from _foundUserInfos, or queues the name at the
 * front of _UsersForUpdate and returns null. The worker takes the first queued entry that is
 * neither in progress nor out of trials and uses an existing display name or an ADUserAccessor
 * lookup. Found entries move from the queue into the cache and are reported through
 * UserDisplayNameUpdated. The queue is guarded by _UsersForUpdateLock and each entry by its own
 * lock, always taken in that order. Close stops the worker and waits for its acknowledgement.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement
{
    /// <summary>
    /// Helper class for AD operations.
    /// </summary>
    internal class ADController
    {
        #region Private members

        /// <summary>
        /// Milliseconds the worker sleeps, via Thread.Sleep, when nothing is eligible or the
        /// accessor thread limit is reached.
        /// </summary>
        private const int USER_UPDATE_THREAD_SLEEP_INTERVAL = 100;
        internal const int USER_UPDATE_TIMEOUT = 2000;
        /// <summary>
        /// After this many failed lookups an entry stays queued but the worker no longer picks it,
        /// and requesting it again does not move it to the front.
        /// </summary>
        private const int MAX_TRIALS_COUNT = 3;
        private const int CLOSING_TIMEOUT = 5000;

        /// <summary>
        /// Also sets the cache's concurrency level at field initialization; the worker waits while
        /// ADUserAccessor.ActualNumberOfThreads equals this value.
        /// </summary>
        public static int MAX_AD_USER_SEARCH_THREADS_NUMBER = 5;

        /// <summary>
        /// Invoked on the worker thread with the user name and the display name.
        /// </summary>
        internal Action<string, string> UserDisplayNameUpdated;

        /// <summary>
        /// Passed to each new accessor and incremented per lookup, only on the worker thread.
        /// </summary>
        private int _threadCount;

        /// <summary>
        /// Pending lookups; index 0 holds the most recently requested name, and the worker scans
        /// from there.
        /// </summary>
        private List<ADUserQueryInfo> _UsersForUpdate = new List<ADUserQueryInfo>();

        private object _UsersForUpdateLock = new object();

        private ManualResetEvent _StoppedEvent = new ManualResetEvent(false);

        private ManualResetEvent _ClosingFinishedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Cache keyed by user name, with an initial capacity of 50.
        /// </summary>
        private ConcurrentDictionary<string, ADUserQueryInfo> _foundUserInfos
            = new ConcurrentDictionary<string, ADUserQueryInfo>(MAX_AD_USER_SEARCH_THREADS_NUMBER, 50);


        /// <summary>
        /// Constructor.
        /// </summary>
        internal ADController()
        {
            // As a background thread it does not keep the process alive if Close is never called.
            Thread newThread = new Thread(UpdateThreadFunction)
            {
                Name = nameof(ADController) + "UpdateThread",
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal
            };
            newThread.Start();
        }

        #endregion Private members

        #region Internal members

        /// <summary>
        /// Get or add a user for update.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <returns>Already retrieved user info or null.</returns>
        internal ADUserQueryInfo GetOrAddUserForUpdate(string userName)
        {
            try
            {
                ADUserQueryInfo found;
                // Cached names are answered without taking the queue lock.
                if (_foundUserInfos.TryGetValue(userName, out found))
                {
                    return found;
                }
                lock (_UsersForUpdateLock)
                {
                    // Matches with == on strings, so the comparison is ordinal and case-sensitive.
                    var foundUser = _UsersForUpdate.Where(x => (x.UserName == userName)).FirstOrDefault();
                    if (foundUser == null)
                    {
                        _UsersForUpdate.Insert(0, new ADUserQueryInfo()
                        {
                            UserName = userName
                        });
                        return null;
                    }
                    // Entry lock nested inside the queue lock, the same order the worker uses.
                    lock (foundUser)
                    {
                        if (foundUser.IsUpdating || (foundUser.TrialsCount >= MAX_TRIALS_COUNT))
                        {
                            return null;
                        }
                    }
                    // Re-requesting moves the entry to the front, e.g. [a, b, c] and a request for
                    // c gives [c, a, b]; the method still returns null.
                    _UsersForUpdate.Remove(foundUser);
                    _UsersForUpdate.Insert(0, foundUser);
                }
            }
            catch (Exception err)
            {
                Trace.LogError(err);
            }

            return null;
        }

        /// <summary>
        /// Get all users.
        /// </summary>
        /// <returns>List of users.</returns>
        internal ADUserQueryInfo[] GetAllUsers()
        {
            Trace.LogEnterC(String.Empty, String.Empty, nameof(GetAllUsers));
            try
            {
                // Excludes entries with IsUpdating set and entries where display, first and last
                // name are all null or empty.
                return _foundUserInfos.Values.Where(ui => (!ui.IsUpdating && (!String.IsNullOrEmpty(ui.DisplayName) || !String.IsNullOrEmpty(ui.FirstName) || !String.IsNullOrEmpty(ui.LastName)))).ToArray();
            }
            catch (Exception err)
            {
                Trace.LogError(err);
            }
            return new ADUserQueryInfo[0];
        }

        /// <summary>
        /// Stop AD user display names updates and cleaning up.
        /// </summary>
        internal void Close()
        {
            // Order matters: signal the stop, wait up to five seconds for the worker to
            // acknowledge, then clear accessor threads.
            _StoppedEvent.Set();
            _ClosingFinishedEvent.WaitOne(CLOSING_TIMEOUT);
            ADUserAccessor.ClearThreads();
        }

        /// <summary>
        /// Worker thread function for updating user names.
        /// </summary>
        private void UpdateThreadFunction()
        {
            try
            {
                while (true)
                {
                    ADUserQueryInfo user = null;

                    // Zero timeout polls the stop flag once per iteration without blocking.
                    if (_StoppedEvent.WaitOne(0))
                    {
                        _ClosingFinishedEvent.Set();
                        return;
                    }

                    // find user for update
                    lock (_UsersForUpdateLock)
                    {
                        for (int i = 0; i < _UsersForUpdate.Count; i++)
                        {
                            user = _UsersForUpdate[i];
                            // Setting IsUpdating under the entry lock claims it, so
                            // GetOrAddUserForUpdate will not reorder it.
                            lock (user)
                            {
                                if (!user.IsUpdating && (user.TrialsCount < MAX_TRIALS_COUNT))
                                {
                                    user.IsUpdating = true;
                                    break;
                                }
                            }
                            // Cleared so that user is null after the loop when no entry qualifies.
                            user = null;
                        }
                    }

                    // sleep if no users
                    if (user == null)
                    {
                        Thread.Sleep(USER_UPDATE_THREAD_SLEEP_INTERVAL);
                        continue;
                    }

                    // display name already known
                    bool extendedSearchDone = false;
                    lock (_UsersForUpdateLock)
                    {
                        lock (user)
                        {
                            // A display name already present is cached without a directory lookup.
                            if (!String.IsNullOrEmpty(user.DisplayName))
                            {
                                StoreFoundUser(user);
                                _UsersForUpdate.Remove(user);
                                extendedSearchDone = true;
                            }
                        }
                    }
                    if (extendedSearchDone)
                    {
                        // The event is raised outside the locks.
                        FireUserDisplayNameUpdated(user);
                        continue;
                    }

                    // extended search
                    if (ADUserAccessor.ActualNumberOfThreads == MAX_AD_USER_SEARCH_THREADS_NUMBER)
                    {
                        Thread.Sleep(USER_UPDATE_THREAD_SLEEP_INTERVAL);
                        continue;
                    }
                    // A new accessor is created for each attempt.
                    ADUserAccessor accessor = new ADUserAccessor(USER_UPDATE_TIMEOUT, _threadCount++);

                    // retrieve user name
                    if (accessor.GetUserDisplayName(user))
                    {
                        lock (_UsersForUpdateLock)
                        {
                            StoreFoundUser(user);
                            _UsersForUpdate.Remove(user);
                        }
                        FireUserDisplayNameUpdated(user);
                    }
                    else
                    {
                        lock (user)
                        {
                            // A failed lookup counts as one trial.
                            user.TrialsCount++;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception ends the worker without setting _ClosingFinishedEvent, so Close
                // then waits the full timeout.
                Trace.LogError(err);
            }
        }

        /// <summary>
        /// Store found user info.
        /// </summary>
        /// <param name="userInfo">User info.</param>
        private void StoreFoundUser(ADUserQueryInfo userInfo)
        {
            try
            {
                // TryAdd keeps the first entry stored for a user name and ignores later ones.
                _foundUserInfos.TryAdd(userInfo.UserName, userInfo);
            }
            catch (Exception err)
            {
                Trace.LogError(err);
            }
        }

        /// <summary>
        /// Fire display name update event.
        /// </summary>
        private void FireUserDisplayNameUpdated(ADUserQueryInfo userInfo)
        {
            if (UserDisplayNameUpdated != null)
            {
                UserDisplayNameUpdated(userInfo.UserName, userInfo.DisplayName);
            }
        }

        #endregion Internal members
    }
}
