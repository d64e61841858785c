/*
 * Covers CoreIOOperation's folder and path checks and its self-deleting temporary files. Also
 * checks the order in which LimitedThreadPool runs queued work after one item is moved to the
 * front.
 */
using System;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.IO;
using ValdeZa.SpeechExec.Core.Threading;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class CoreIOOperationTests
    {
        [Fact]
        public void DirectoryExistsAnswersForExistingAndMissingFolder()
        {
            var io = new CoreIOOperation();
            string existing = Path.GetTempPath();
            string missing = Path.Combine(existing, Guid.NewGuid().ToString("N"));

            Assert.True(io.DirectoryExists(existing));
            Assert.False(io.DirectoryExists(missing));
        }

        [Fact]
        public void AnEmptyPathIsRefused()
        {
            // A path made only of spaces counts as empty and throws ArgumentException.
            Assert.Throws<ArgumentException>(() => new CoreIOOperation().IsOnLocalDrive("  "));
        }

        [Fact]
        public void NewTempFileIsDeletedWhenDisposed()
        {
            string path;
            // Disposing the temporary file removes it from disk, even after content was written to
            // it.
            using (ITemporaryFile tempFile = new CoreIOOperation().GetNewTempFile())
            {
                path = tempFile.FilePath;
                Assert.StartsWith(CoreIOOperation.TempPrefix, Path.GetFileName(path));
                File.WriteAllText(path, "data");
                Assert.True(File.Exists(path));
            }
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ThreadPoolRunsItemMovedToTopFirst()
        {
            // With a single worker, the first item holds the thread on the event, so the other two
            // wait in the queue. Moving the item with state "b" to the top before the release
            // makes it run first, which gives "ba".
            var pool = new LimitedThreadPool(1);
            var release = new ManualResetEvent(false);
            string order = "";
            pool.QueueUserWorkItem(s => release.WaitOne(), "blocker");
            WaitingCallback a = pool.QueueUserWorkItem(s => order += s, "a");
            WaitingCallback b = pool.QueueUserWorkItem(s => order += s, "b");

            pool.SetUserWorkItemToTop("b");
            release.Set();

            // The 5000 ms limit keeps the test from hanging if an item never runs.
            Assert.True(a.WaitForThreadOperationFinish(5000));
            Assert.True(b.WaitForThreadOperationFinish(5000));
            Assert.Equal("ba", order);
        }
    }
}
