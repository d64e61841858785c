using System;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// Checks, every few seconds while a background recognition or adaptation runs, that the Dragon engine still
    /// answers (DragonPingCrashed otherwise), and hands on the result of a background profile opening
    /// (DragonProfileOpenCompleted) on its timer: a Windows Forms timer on the UI thread, or a threading timer.
    /// </summary>
    public class DragonPinger
    {
        public const int PingIntervalMilliseconds = 3000;
        private const int ResultPollMilliseconds = 200;

        private readonly object _lock = new object();
        private System.Windows.Forms.Timer _formsTimer;
        private System.Threading.Timer _threadingTimer;
        private DragonProfileOpenResult _lastDragonProfileOpenResult;
        private int _sinceLastPing;
        private bool _running;

        public event Action<DragonPingCrashReason> DragonPingCrashed;

        public event Action<DragonProfileOpenResult> DragonProfileOpenCompleted;

        public DragonPinger()
            : this(false)
        {
        }

        public DragonPinger(bool useThreadingTimer)
        {
            IsThreadingTimerUsed = useThreadingTimer;
        }

        public bool IsThreadingTimerUsed { get; private set; }

        /// <summary>Set by the profile opening when it ends; handed on at the next tick.</summary>
        public DragonProfileOpenResult LastDragonProfileOpenResult
        {
            get { lock (_lock) return _lastDragonProfileOpenResult; }
            set { lock (_lock) _lastDragonProfileOpenResult = value; }
        }

        public virtual bool Start()
        {
            Trace.LogEnter("DragonPinger", "Start");
            Stop();
            _running = true;
            _sinceLastPing = 0;
            if (IsThreadingTimerUsed)
            {
                _threadingTimer = new System.Threading.Timer(x => Tick(), null, ResultPollMilliseconds, ResultPollMilliseconds);
            }
            else
            {
                _formsTimer = new System.Windows.Forms.Timer { Interval = ResultPollMilliseconds };
                _formsTimer.Tick += (s, e) => Tick();
                _formsTimer.Start();
            }
            return true;
        }

        public virtual void Stop()
        {
            _running = false;
            if (_threadingTimer != null)
            {
                _threadingTimer.Dispose();
                _threadingTimer = null;
            }
            if (_formsTimer != null)
            {
                _formsTimer.Stop();
                _formsTimer.Dispose();
                _formsTimer = null;
            }
        }

        private void Tick()
        {
            if (!_running)
            {
                return;
            }

            DragonProfileOpenResult result;
            lock (_lock)
            {
                result = _lastDragonProfileOpenResult;
                _lastDragonProfileOpenResult = null;
            }
            if (result != null)
            {
                DragonProfileOpenCompleted?.Invoke(result);
            }

            _sinceLastPing += ResultPollMilliseconds;
            if (_sinceLastPing >= PingIntervalMilliseconds)
            {
                _sinceLastPing = 0;
                Ping();
            }
        }

        /// <summary>Asks the engine whether it runs; a failure stops the pinger and reports the crash.</summary>
        public virtual void Ping()
        {
            try
            {
                SingletonManager.DragonWrapper.CheckEngine();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                Stop();
                DragonInitializeMarker.DragonSubSytemCrashed = true;
                DragonPingCrashed?.Invoke(DragonPingCrashReason.DragonCrashed);
            }
        }
    }
}
