using System;
using System.Collections.Generic;
using System.Threading;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// A work item of a LimitedThreadPool: its state, and a wait for its end.
    /// </summary>
    public class WaitingCallback
    {
        private readonly WaitCallback _callback;
        private readonly ManualResetEvent _finished = new ManualResetEvent(false);

        internal WaitingCallback(WaitCallback callback, object state, int priority, long sequence)
        {
            _callback = callback;
            State = state;
            Priority = priority;
            Sequence = sequence;
        }

        /// <summary>
        /// The state handed to the callback.
        /// </summary>
        public object State { get; private set; }

        internal int Priority { get; set; }

        internal long Sequence { get; private set; }

        /// <summary>
        /// Waits until the callback has run.
        /// </summary>
        /// <returns>false when the timeout passed first</returns>
        public bool WaitForThreadOperationFinish(int timeout)
        {
            return _finished.WaitOne(timeout);
        }

        internal void Run()
        {
            try
            {
                _callback(State);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                _finished.Set();
            }
        }
    }

    /// <summary>
    /// Runs queued work items on at most a given number of background threads; items of higher
    /// priority go first, items of equal priority in the order they came.
    /// </summary>
    public class LimitedThreadPool
    {
        private readonly int _maxThreads;
        private readonly List<WaitingCallback> _queue = new List<WaitingCallback>();
        private int _runningThreads;
        private long _sequence;

        public LimitedThreadPool(int maxThreads)
        {
            _maxThreads = maxThreads;
        }

        /// <summary>
        /// Queues the callback with its state; it runs as soon as a thread is free.
        /// </summary>
        public WaitingCallback QueueUserWorkItem(WaitCallback callback, object state, int priority = 0)
        {
            lock (_queue)
            {
                WaitingCallback item = new WaitingCallback(callback, state, priority, _sequence++);
                _queue.Add(item);
                if (_runningThreads < _maxThreads)
                {
                    _runningThreads++;
                    new Thread(Work) { IsBackground = true, Name = "LimitedThreadPool" }.Start();
                }
                return item;
            }
        }

        /// <summary>
        /// Moves the queued items whose state equals the given one in front of all others.
        /// </summary>
        public void SetUserWorkItemToTop(object state)
        {
            lock (_queue)
            {
                int top = int.MinValue;
                foreach (WaitingCallback item in _queue)
                    top = Math.Max(top, item.Priority);
                foreach (WaitingCallback item in _queue)
                {
                    if (IsSameState(item.State, state))
                        item.Priority = top + 1;
                }
            }
        }

        private static bool IsSameState(object queued, object state)
        {
            return Equals(queued, state) ||
                   (queued is IComparable && state != null && queued.GetType() == state.GetType() &&
                    ((IComparable)queued).CompareTo(state) == 0);
        }

        private void Work()
        {
            while (true)
            {
                WaitingCallback next = null;
                lock (_queue)
                {
                    foreach (WaitingCallback item in _queue)
                    {
                        if (next == null || item.Priority > next.Priority)
                            next = item;
                    }
                    if (next == null)
                    {
                        _runningThreads--;
                        return;
                    }
                    _queue.Remove(next);
                }
                next.Run();
            }
        }
    }
}
