/*
 * Checks TaskHelper's two ways of running work. One runs it once against a time limit read from an
 * ITaskHelperTaskTimeoutProvider. The other repeats it until it succeeds, until a predicate marks
 * the exception as not retryable, or until a retry time limit given to the constructor runs out.
 */
using System;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Core.Threading;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class TaskHelperTests
    {
        private class TimeoutProvider : ITaskHelperTaskTimeoutProvider
        {
            /// <summary>
            /// A public field lets one provider serve several calls with different limits; the test
            /// relies on the helper asking for the limit on each call.
            /// </summary>
            public int Timeout;
            public int GetTaskTimeoutInMiliseconds() { return Timeout; }
        }

        [Fact]
        public void RunsWorkWithinTimeoutAndReportsTimeout()
        {
            var helper = new TaskHelper();
            var provider = new TimeoutProvider { Timeout = 2000 };

            Assert.Equal(42, helper.DoActionWithTimeout(() => 42, provider));

            provider.Timeout = 50;
            // The work sleeps 1000 ms against a 50 ms limit, so the helper gives up and throws
            // TimeoutException.
            Assert.Throws<TimeoutException>(() => helper.DoActionWithTimeout(() => { Thread.Sleep(1000); return 0; }, provider));
        }

        [Fact]
        public void ExceptionOfTheWorkReachesTheCaller()
        {
            // The work's own exception type reaches the caller, not a wrapper around it.
            Assert.Throws<IOException>(() => new TaskHelper().DoActionWithTimeout<int>(() => { throw new IOException(); }, new TimeoutProvider { Timeout = 2000 }));
        }

        [Fact]
        public void RetriesUntilTheWorkSucceeds()
        {
            int calls = 0;
            // The second argument is how long the helper may keep retrying; 5 s leaves room for
            // two failing calls before the third returns 3.
            int result = new TaskHelper(null, TimeSpan.FromSeconds(5)).DoActionWithRetry(() =>
            {
                if (++calls < 3) throw new IOException("locked");
                return calls;
            }, "open");

            Assert.Equal(3, result);
        }

        [Fact]
        public void NonRetryableExceptionIsThrownAtOnce()
        {
            int calls = 0;
            // The last argument decides which exceptions are retried; UnauthorizedAccessException
            // is not an IOException, so the first failure is thrown and the work runs once.
            Assert.Throws<UnauthorizedAccessException>(() => new TaskHelper().DoActionWithRetry<int>(() =>
            {
                calls++;
                throw new UnauthorizedAccessException();
            }, "open", false, LogWhen.None, ex => ex is IOException));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void RetryTimeoutGivesTimeoutOrTheLastException()
        {
            var helper = new TaskHelper(null, TimeSpan.FromMilliseconds(300));
            Func<int> alwaysLocked = () => { throw new IOException("locked"); };

            var timeout = Assert.Throws<TimeoutException>(() => helper.DoActionWithRetry(alwaysLocked, "open"));
            Assert.IsType<IOException>(timeout.InnerException);
            // With true as the third argument, the last IOException itself is thrown instead of a
            // TimeoutException wrapping it.
            Assert.Throws<IOException>(() => helper.DoActionWithRetry(alwaysLocked, "open", true, LogWhen.OnlyLastError));
        }
    }
}
