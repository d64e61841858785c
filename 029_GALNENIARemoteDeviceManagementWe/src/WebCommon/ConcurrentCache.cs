/*
 * Holds one value that is loaded on demand and reloaded after it expires, shared safely across
 * threads. Get checks the timestamp under an upgradeable read lock and, when the value is missing
 * or too old, upgrades to a write lock and calls the loader; Clear drops the value so the next Get
 * reloads it. Only one thread can hold the upgradeable lock at a time, so concurrent Get calls run
 * one after another and the loader never runs twice at once.
 */
using GALNENIA.RemoteDeviceManagement.WebService.Logging;
using System;
using System.Threading;

namespace GALNENIA.RemoteDeviceManagement.WebService.WebCommon
{
    public class ConcurrentCache<TYPE>
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private ReaderWriterLockSlim _Lock;

        private TimeSpan _ExpirationTime;
        private Func<TYPE> _GetValueFunc;
        private TYPE _Value;
        /// <summary>
        /// Null means no value is loaded yet or it was cleared, which forces the next Get to load.
        /// </summary>
        private DateTime? _ValueTimeStamp;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentCache{TYPE}"/> class.
        /// </summary>
        /// <param name="expirationTime">The expiration time. This is the maximum time,
        /// an implicitly refreshed value accessed by <see cref="Get"/> property would be served from the cache.</param>
        /// <param name="getValueFunc">The get value function. This function is invoked by the <see cref="Get"/> property
        /// whenever a new value is required (value is null or older than the <paramref name="expirationTime"/>).</param>
        public ConcurrentCache(TimeSpan expirationTime, Func<TYPE> getValueFunc)
        {
            logger.Enter(nameof(ConcurrentCache<TYPE>));
            // With NoRecursion, a loader that calls Get or Clear on the same instance makes the
            // lock throw instead of deadlocking.
            _Lock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
            _ExpirationTime = expirationTime;
            _GetValueFunc = getValueFunc;
        }

        /// <summary>
        /// Gets the value implicitly updated according to its <see cref="_ExpirationTime"/>.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public TYPE Get
        {
            get
            {
                logger.Enter(nameof(Get));
                _Lock.EnterUpgradeableReadLock();
                try
                {
                    // The comparison is strict and uses local time: with a 5-minute expiration and
                    // a value stamped at 10:00, a Get at 10:05 still returns it and one at 10:06
                    // reloads.
                    if (_ValueTimeStamp == null || ((DateTime.Now - _ValueTimeStamp) > _ExpirationTime))
                    {
                        _Lock.EnterWriteLock();
                        try
                        {
                            // If the loader throws, the write lock is still released and the old
                            // value and timestamp stay, so the next Get tries again.
                            _Value = _GetValueFunc();
                            _ValueTimeStamp = DateTime.Now;

                            logger.Debug($"Value changed to {_Value} at {_ValueTimeStamp}");
                        }
                        finally
                        {
                            _Lock.ExitWriteLock();
                        }
                    }

                    return _Value;
                }
                finally
                {
                    _Lock.ExitUpgradeableReadLock();
                }
            }
        }

        public void Clear()
        {
            logger.Enter(nameof(Clear));

            _Lock.EnterWriteLock();
            try
            {
                // Resetting the timestamp, not just the value, is what makes the next Get reload.
                _Value = default(TYPE);
                _ValueTimeStamp = null;

                logger.Debug("Value cleared");
            }
            finally
            {
                _Lock.ExitWriteLock();
            }
        }
    }
}
