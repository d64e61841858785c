using System;
using System.Threading;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// A System.Threading.Timer behind a class that ObjectFactory can hand out (and tests replace):
    /// Initialize creates the timer, Change and Dispose pass on to it.
    /// </summary>
    public class ThreadingTimerWrapper : IDisposable
    {
        private Timer _timer;

        /// <summary>
        /// Creates the timer stopped; Change starts it.
        /// </summary>
        public virtual void Initialize(TimerCallback callback)
        {
            Initialize(callback, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }

        public virtual void Initialize(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            Dispose();
            _timer = new Timer(callback, state, dueTime, period);
        }

        public virtual bool Change(int dueTime, int period)
        {
            return _timer != null && _timer.Change(dueTime, period);
        }

        public virtual void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
