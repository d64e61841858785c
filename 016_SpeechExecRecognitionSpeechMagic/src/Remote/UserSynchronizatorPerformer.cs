using System;
using System.Threading;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Core.Interfaces;
using SpeechExec.Recognition.Common.Data.SpeechMagic;

namespace SpeechExec.Recognition.SpeechMagic.Remote
{
    /// <summary>
    /// Looks after synchronization of speech recognition services between SpeechMagic and SpeechMagic Server.
    /// Synchronization is started on demand at specified (local) time.
    /// </summary>
    internal class UserSynchronizatorPerformer : IDisposable
    {
        #region Fields and Properties

        /// <summary>
        /// Required communication with SpeechMagic server.
        /// The inner client is shared between multiple synchronizators - sharing of Dispose() and JobHandling
        /// is not satisfactory if done by client-per-synchronizator, as it breaks singleton.
        /// </summary>
        private DataSynchronizationClientFeatures _client;

        /// <summary>
        /// Tells if the synchronization is in progress or finished.
        /// </summary>
        private ManualResetEvent _synchronizationFinished;

        /// <summary>
        /// Tells for which user this synchronizator is actually synchronizing.
        /// The synchronization may be delayed (because of the overall plan to call it at defined time)
        /// so the user for which it is actually performed should be clear.
        /// </summary>
        internal UserProfile User { get; private set; }

        #endregion Fields and Properties

        #region Construction

        /// <summary>
        /// .ctor()
        /// </summary>
        /// <param name="dataSyncServers">List of SM servers that can perform synchronization.</param>
        /// <param name="user">The user profile to be synchronized.</param>
        public UserSynchronizatorPerformer(string[] dataSyncServers, UserProfile user)
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(UserSynchronizatorPerformer), "{0}", user);

            User = user;
            // Starts unsignalled so WaitForSynchronizationToFinish blocks until Synchronize has
            // run. It is never reset, so one performer stands for a single synchronization, and
            // later waits return at once.
            _synchronizationFinished = new ManualResetEvent(false);
            _client = ObjectFactory.GetInstance<DataSynchronizationClientFeatures>();
            // Initialize is virtual and runs from this constructor. An override therefore runs
            // before any derived constructor body and can rely only on the fields set above.
            Initialize(dataSyncServers);
        }

        /// <summary>
        /// Use constructor parameters for initialization.
        /// </summary>
        /// <param name="dataSyncServers">List of SM servers that can perform synchronization.</param>
        protected virtual void Initialize(string[] dataSyncServers)
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(Initialize));

            _client.Initialize(dataSyncServers, null);
        }

        /// <summary>
        /// Releases reserved resources.
        /// </summary>
        public virtual void Dispose()
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(Dispose));

            _client.Dispose();
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Internal routine to pass through the progressCallback to the core.
        /// </summary>
        /// <param name="progressCallback">The callback</param>
        internal virtual void AttachProgressCallback(IProgressCallback progressCallback)
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(AttachProgressCallback));

            // Must be attached before Synchronize for the callback to receive progress of that
            // run.
            _client.AttachProgressCallback(progressCallback);
        }
        /// <summary>
        /// Method to determine if the profile is already ready to be used in recognition i.e. the version currently attached locally is new enough that no new synchronization is necessary.
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsUserReadyForRecognition()
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(IsUserReadyForRecognition));

            return _client.IsUserReadyForRecognition(User);
        }

        /// <summary>
        /// Routine should only be called directly when synchronization needs to be performed immediately.
        /// In most cases, scheduled synchronization is used to keep recognition performance even though the period between synchronizations is fine.
        /// </summary>
        internal virtual void Synchronize(bool synchronizeLocallyAvailableProfile)
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(Synchronize), "{0}, synchronizeLocallyAvailableProfile = {1}", User, synchronizeLocallyAvailableProfile);
            try
            {
                // Failures are only logged, and the caller gets no signal that the profile was not
                // synchronized.
                _client.SynchronizeUserProfileFromServer(User, synchronizeLocallyAvailableProfile);
            }
            catch (Exception x)
            {
                Trace.LogError("SpeechMagic user synchronization failed.", x);
            }
            finally
            {
                // Set in finally so that waiters are released even when synchronization throws.
                // Otherwise WaitForSynchronizationToFinish would block with no timeout.
                _synchronizationFinished.Set();
            }
        }

        /// <summary>
        /// Waits for synchronization to finish.
        /// </summary>
        internal virtual void WaitForSynchronizationToFinish()
        {
            Trace.LogEnter(nameof(UserSynchronizatorPerformer), nameof(WaitForSynchronizationToFinish));

            // Waits with no timeout and returns at once if Synchronize has already completed.
            _synchronizationFinished.WaitOne();
        }

        #endregion Methods
    }
}
