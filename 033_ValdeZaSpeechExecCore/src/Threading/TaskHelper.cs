using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.Core.Threading
{
    /// <summary>
    /// Runs work on tasks: with a timeout that an ITaskHelperTaskTimeoutProvider gives, or again and
    /// again until it succeeds or the retry timeout has passed.
    /// </summary>
    public class TaskHelper
    {
        /// <summary>
        /// Retry timeout of a TaskHelper made without one.
        /// </summary>
        public static readonly TimeSpan DefaultRetryTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Pause between two tries of DoActionWithRetry.
        /// </summary>
        public const int RetryWaitMilliseconds = 100;

        private readonly ITaskHelperTaskTimeoutProvider _taskTimeoutProvider;
        private readonly TimeSpan _retryTimeout;

        public TaskHelper()
            : this(null, DefaultRetryTimeout)
        {
        }

        /// <param name="taskTimeoutProvider">Gives the timeout of DoActionWithTimeout when the call names none; null: no timeout.</param>
        /// <param name="retryTimeout">How long DoActionWithRetry tries again.</param>
        public TaskHelper(ITaskHelperTaskTimeoutProvider taskTimeoutProvider, TimeSpan retryTimeout)
        {
            _taskTimeoutProvider = taskTimeoutProvider;
            _retryTimeout = retryTimeout;
        }

        /// <summary>
        /// Creates a task for the action; it runs once Start is called.
        /// </summary>
        public Task Create(Action action)
        {
            return new Task(action);
        }

        /// <summary>
        /// Starts a task that Create made.
        /// </summary>
        public void Start(Task task)
        {
            task.Start();
        }

        /// <summary>
        /// Runs the continuation after the task, in the synchronization context of the caller (the UI
        /// thread), or on the current scheduler where the caller has none.
        /// </summary>
        public Task ContinueInCurrentContext(Task task, Action<Task> continuation)
        {
            return task.ContinueWith(continuation, SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current);
        }

        /// <summary>
        /// Runs the function on a task and waits for its result for the provider's timeout in
        /// milliseconds (-1: no timeout).
        /// </summary>
        /// <exception cref="TimeoutException">The function has not returned within the timeout.</exception>
        public T DoActionWithTimeout<T>(Func<T> action, ITaskHelperTaskTimeoutProvider taskTimeoutProvider)
        {
            taskTimeoutProvider = taskTimeoutProvider ?? _taskTimeoutProvider;
            int timeout = taskTimeoutProvider == null ? Timeout.Infinite : taskTimeoutProvider.GetTaskTimeoutInMiliseconds();
            Trace.LogEnter("TaskHelper", "DoActionWithTimeout", "{0}", timeout);

            Task<T> task = Task.Run(action);
            try
            {
                if (!task.Wait(timeout))
                {
                    throw new TimeoutException(string.Format("The task has not finished within {0} ms.", timeout));
                }
            }
            catch (AggregateException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            return task.Result;
        }

        /// <summary>
        /// Calls the function until it returns, as long as what it throws is retryable
        /// (isRetryableException null: every exception is) and the retry timeout has not passed.
        /// </summary>
        /// <param name="actionName">Name of the action in the log and in the TimeoutException.</param>
        /// <param name="throwLastExceptionOnTimeout">On timeout, throw the last exception of the function instead of a TimeoutException.</param>
        /// <param name="logWhen">Which failures are logged.</param>
        /// <exception cref="TimeoutException">The function has not succeeded within the retry timeout; the last exception is inner.</exception>
        public T DoActionWithRetry<T>(Func<T> action, string actionName, bool throwLastExceptionOnTimeout = false,
            LogWhen logWhen = LogWhen.Always, Func<Exception, bool> isRetryableException = null)
        {
            if (logWhen == LogWhen.Always)
                Trace.LogEnter("TaskHelper", "DoActionWithRetry", "{0}", actionName);

            DateTime end = DateTime.UtcNow + _retryTimeout;
            while (true)
            {
                try
                {
                    return action();
                }
                catch (Exception ex)
                {
                    bool retryable = isRetryableException == null || isRetryableException(ex);
                    bool timedOut = DateTime.UtcNow >= end;
                    if (!retryable || timedOut)
                    {
                        if (logWhen != LogWhen.None)
                            Trace.LogError(string.Format("{0} failed{1}", actionName, retryable ? " until the retry timeout" : ""), ex);
                        if (!retryable || throwLastExceptionOnTimeout)
                            throw;
                        throw new TimeoutException(string.Format("{0} has not succeeded within {1}.", actionName, _retryTimeout), ex);
                    }
                    if (logWhen == LogWhen.Always)
                        Trace.LogWarning(string.Format("{0} failed, trying again: {1}", actionName, ex.Message));
                }
                Thread.Sleep(RetryWaitMilliseconds);
            }
        }
    }
}
