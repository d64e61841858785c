/*
 * Deletes queued paths one by one on a long-running background task. Initialize makes a fresh
 * queue, resets both events and starts the loop, AddToQueue feeds the queue, and Deinitialize sets
 * the stop event and waits briefly for the loop to confirm. All state is static, so instances
 * carry nothing and one loop serves the process.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;

    public class BackgroundPurgeHelper
    {
        /// <summary>
        /// Paths passed to AddToQueue before Initialize or after Deinitialize are dropped silently.
        /// </summary>
        private static bool _initialized = false;
        static ManualResetEvent _stoppedEvent = new ManualResetEvent(false);
        static ManualResetEvent _closingFinishedEvent = new ManualResetEvent(false);
        static ConcurrentQueue<string> _queue;

        public BackgroundPurgeHelper()
        {
            Trace.LogEnter(nameof(BackgroundPurgeHelper), nameof(BackgroundPurgeHelper));
        }

        public static void Initialize()
        {
            Trace.LogEnter(nameof(BackgroundPurgeHelper), nameof(Initialize));
            _queue = new ConcurrentQueue<string>();
            _stoppedEvent.Reset();
            _closingFinishedEvent.Reset();
            Task.Factory.StartNew(DoPurgeInTask, TaskCreationOptions.LongRunning);
            _initialized = true;
        }

        public static void Deinitialize()
        {
            Trace.LogEnter(nameof(BackgroundPurgeHelper), nameof(Deinitialize));
            if (_initialized)
            {
                _stoppedEvent.Set();
                // Waits at most 2000 ms. If the loop ended through its outer catch, the finished
                // event is never set and the full timeout passes.
                _closingFinishedEvent.WaitOne(2000);
                _initialized = false;
            }
        }

        public static void AddToQueue(string pathToPurge)
        {
            Trace.LogEnter(nameof(BackgroundPurgeHelper), nameof(AddToQueue), "pathToPurge: {0}", pathToPurge);
            if (_initialized)
            {
                _queue.Enqueue(pathToPurge);
            }
        }

        private static void DoPurgeInTask()
        {
            Trace.LogEnter(nameof(BackgroundPurgeHelper), nameof(DoPurgeInTask));

            try
            {
                string pathToPurge;
                while (true)
                {
                    // Polls without blocking. Paths still queued at stop are abandoned, since the
                    // next Initialize replaces the queue.
                    if (_stoppedEvent.WaitOne(0) == true)
                    {
                        _closingFinishedEvent.Set();
                        return;
                    }

                    pathToPurge = null;

                    if (_queue.TryDequeue(out pathToPurge))
                    {
                        // A failed delete is logged and the loop carries on with the next path.
                        try
                        {
                            DirectoryHelper.deleteDirectorySafe(pathToPurge, true);
                        }
                        catch (Exception ex)
                        {

                            Trace.LogC("DirectoryHelper.deleteDirectorySafe exception: " + pathToPurge, nameof(DoPurgeInTask));
                            Trace.LogC($"Exception: {ex}", nameof(DoPurgeInTask));
                        }
                    }
                    // Sleeps on every pass, even after a purge, so at most one path is deleted per
                    // second and a stop request is seen within about a second.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError("Purge process failed with the following error:");
                Trace.LogError(ex);
            }
        }
    }
}
