using System;
using System.Threading;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// IAsyncResult of an operation that a worker completes with SetAsCompleted; EndInvoke waits for
    /// it and gives its result.
    /// </summary>
    public class AsyncResult<TResult> : IAsyncResult
    {
        private readonly AsyncCallback _asyncCallback;
        private readonly ManualResetEvent _completedEvent = new ManualResetEvent(false);
        private TResult _result;
        private volatile bool _isCompleted;
        private bool _completedSynchronously;

        public AsyncResult(AsyncCallback asyncCallback, object state)
        {
            _asyncCallback = asyncCallback;
            AsyncState = state;
        }

        /// <summary>
        /// Stores the result, releases EndInvoke and calls the callback.
        /// </summary>
        public void SetAsCompleted(TResult result, bool completedSynchronously)
        {
            _result = result;
            _completedSynchronously = completedSynchronously;
            _isCompleted = true;
            _completedEvent.Set();
            if (_asyncCallback != null)
                _asyncCallback(this);
        }

        /// <summary>
        /// Waits until the operation has completed and returns its result.
        /// </summary>
        public TResult EndInvoke()
        {
            _completedEvent.WaitOne();
            return _result;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return _completedEvent; }
        }

        public bool CompletedSynchronously
        {
            get { return _completedSynchronously; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
        }
    }
}
