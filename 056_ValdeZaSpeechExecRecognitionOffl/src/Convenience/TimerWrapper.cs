using System.Timers;

namespace Convenience
{
    /// <summary>
    /// A System.Timers.Timer behind virtual members, so that the classes polling with it can be tested with a timer
    /// that is driven by hand.
    /// </summary>
    public class TimerWrapper : System.IDisposable
    {
        private readonly Timer _timer = new Timer { AutoReset = false };

        public TimerWrapper()
        {
            _timer.Elapsed += (s, e) => OnElapsed(e);
        }

        public event ElapsedEventHandler Elapsed;

        /// <summary>Milliseconds; must be above 0.</summary>
        public virtual double Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        public virtual bool Enabled
        {
            get { return _timer.Enabled; }
        }

        /// <summary>True (the default false): the timer fires again after each interval; false: once per Start.</summary>
        public virtual bool AutoReset
        {
            get { return _timer.AutoReset; }
            set { _timer.AutoReset = value; }
        }

        public virtual void Start()
        {
            _timer.Start();
        }

        public virtual void Stop()
        {
            _timer.Stop();
        }

        protected virtual void OnElapsed(ElapsedEventArgs e)
        {
            ElapsedEventHandler handler = Elapsed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
