/*
 * Checks the UserSynchronizator singleton against server data registered in StandInStore. It
 * checks copying into the local cache, skipping a copy when the cached version already matches, a
 * failure that only logs, and how the next run is scheduled. A RecordingTimer registered through
 * ObjectFactory captures the timer settings instead of letting anything fire. The constructor and
 * Dispose set up and tear down the process-wide state each test depends on.
 */
using System;
using System.IO;
using System.Threading;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.LocalCache;
using SpeechExec.Recognition.SpeechMagic.Remote;
using SpeechMagic;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using Xunit;

namespace SpeechExec.Recognition.SpeechMagic.Tests
{
    /// <summary>
    /// A user profile is synchronized from a SpeechMagic server (the stand-in's server folder) into the local cache,
    /// and the next synchronization is scheduled.
    /// </summary>
    public class UserSynchronizatorTests : IDisposable
    {
        /// <summary>
        /// The test registers users on this address only. The failure test uses port 22102, where
        /// nothing has been registered.
        /// </summary>
        private const string Server = "127.0.0.1:22101";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sm-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The same instance is registered with ObjectFactory and later read for the values the
        /// synchronizator passed to it.
        /// </summary>
        private readonly RecordingTimer _timer = new RecordingTimer();
        private readonly UserProfile _user = new UserProfile("drsmith", "Radiology", new InputChannel("US_Microphone_Broad_High"));

        public UserSynchronizatorTests()
        {
            // The environment variable and the cache folder both point into _root, so Dispose
            // removes everything the test wrote. Both are process-wide and are set again by each
            // test's constructor.
            Environment.SetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT", _root);
            LocalCacheManager.LocalCacheDir = Path.Combine(_root, "Cache");
            // Version 3 is the server-side profile version. A later test raises it to 4 to force a
            // new copy.
            StandInStore.AddUser(Server, "drsmith", 3, new[] { "Radiology" }, new[] { "US_Microphone_Broad_High" });
            StandInStore.AddContext(Server, "Radiology", "US", new[] { "fracture" });
            ObjectFactory.RegisterInstance<ThreadingTimerWrapper>(_timer);
        }

        public void Dispose()
        {
            // The synchronizator is one shared instance, so it is reset before the next test
            // initializes it again.
            UserSynchronizator.I.Deinitialize();
            ObjectFactory.UnregisterInstance<ThreadingTimerWrapper>(_timer);
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// The cached user.ini that each test checks to see whether a copy happened.
        /// </summary>
        private string CachedUser { get { return Path.Combine(LocalCacheManager.LocalCacheDir, "Users", "drsmith", "user.ini"); } }

        [Fact]
        public void SynchronizeUserCopiesTheProfileAndSchedulesTheNextRun()
        {
            // Two numbers follow the servers: the interval in hours and the largest random offset
            // in minutes.
            UserSynchronizator.I.Initialize(new[] { Server }, 24, 5);
            UserSynchronizator.I.ScheduleSynchronization(_user);

            // The true argument forces the copy whatever version is cached.
            UserSynchronizator.I.SynchronizeUser(_user, true, null);

            Assert.True(File.Exists(CachedUser));
            Assert.Contains("Radiology", new LocalCacheManager().GetAvailableContexts()[0].Name);
            // 24 hours plus a random offset of at least 1 and at most 10 minutes (5 is raised to the minimum of 10).
            Assert.Equal(Timeout.InfiniteTimeSpan, _timer.Period);
            Assert.InRange(_timer.DueTime, TimeSpan.FromHours(24) + TimeSpan.FromMinutes(1), TimeSpan.FromHours(24) + TimeSpan.FromMinutes(10));
            // Period is infinite, so each run is a one-shot timer, and the timer state is the
            // profile to synchronize.
            Assert.Equal(_user, _timer.State);
        }

        [Fact]
        public void AProfileAtTheServersVersionIsNotCopiedAgainUnlessForced()
        {
            UserSynchronizator.I.Initialize(new[] { Server }, 24, 30);
            UserSynchronizator.I.SynchronizeUser(_user, true, null);
            // A marker line added locally. Whether it survives shows whether the next call copied
            // the profile again.
            File.AppendAllText(CachedUser, "local=1" + Environment.NewLine);

            UserSynchronizator.I.SynchronizeUser(_user, false, null);
            // The cached version equals the server's version 3, so an unforced call leaves the
            // file alone.
            Assert.Contains("local=1", File.ReadAllText(CachedUser));

            StandInStore.AddUser(Server, "drsmith", 4, new[] { "Radiology" }, new[] { "US_Microphone_Broad_High" });
            UserSynchronizator.I.SynchronizeUser(_user, false, null);
            // With the server at version 4, the unforced call copies again and the marker is
            // overwritten.
            Assert.DoesNotContain("local=1", File.ReadAllText(CachedUser));
        }

        [Fact]
        public void AFailedSynchronizationIsOnlyLogged()
        {
            UserSynchronizator.I.Initialize(new[] { "127.0.0.1:22102" }, 24, 30);

            UserSynchronizator.I.SynchronizeUser(_user, true, null);

            // No exception reaches the test, and nothing is written to the cache.
            Assert.False(File.Exists(CachedUser));
        }

        [Fact]
        public void SchedulingTheSameUserAgainKeepsThePendingTimer()
        {
            UserSynchronizator.I.Initialize(new[] { Server }, 24, 30);
            UserSynchronizator.I.ScheduleSynchronization(_user);
            int initialized = _timer.InitializeCount;

            // A separate but equal profile counts as the same user already scheduled, so the
            // pending timer is not set up again.
            UserSynchronizator.I.ScheduleSynchronization(new UserProfile("drsmith", "Radiology", new InputChannel("US_Microphone_Broad_High")));

            Assert.Equal(initialized, _timer.InitializeCount);
        }

        private class RecordingTimer : ThreadingTimerWrapper
        {
            public TimeSpan DueTime { get; private set; }
            public TimeSpan Period { get; private set; }
            public object State { get; private set; }
            public int InitializeCount { get; private set; }

            /// <summary>
            /// Only records its arguments and counts calls, so the callback is never started.
            /// </summary>
            public override void Initialize(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
            {
                InitializeCount++;
                State = state;
                DueTime = dueTime;
                Period = period;
            }

            /// <summary>
            /// Reports success without changing anything.
            /// </summary>
            public override bool Change(int dueTime, int period) { return true; }

            public override void Dispose() { }
        }
    }
}
