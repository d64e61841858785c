using System.Threading.Tasks;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal static class TaskExtensions
    {
        /// <summary>A fault of the task is only logged (nothing waits on the task, its exception is observed).</summary>
        internal static Task IgnoreExceptions(this Task task)
        {
            task.ContinueWith(t => Trace.LogError(t.Exception), TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }
    }
}
