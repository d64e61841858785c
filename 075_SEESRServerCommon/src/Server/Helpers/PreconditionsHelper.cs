using System;
using System.Collections.Generic;
using SEESRServerCommon.Logging;
using ValdeZa.SpeechExec;

namespace SEESRServerCommon.Server.Helpers
{
    /// <summary>
    /// Runs start-up checks in their order and reports every step that ran; each step may rely on what the
    /// steps before it set up, so the run stops at the first failure.
    /// </summary>
    public class PreconditionsHelper : IPreconditionsHelper
    {
        public bool CheckBlockingPreconditions(ILogger logger, IEnumerable<Func<Precondition>> preconditionFunctions)
        {
            Trace.LogEnter(nameof(PreconditionsHelper), "CheckBlockingPreconditions");
            foreach (var function in preconditionFunctions)
            {
                var startTime = DateTime.Now;
                Precondition step;
                try
                {
                    step = function.Invoke();
                }
                catch (Exception ex)
                {
                    step = new Precondition(function.Method.Name, false, ex);
                }

                step.StartTime = startTime;
                step.EndTime = DateTime.Now;
                var message = (step.Succeeded ? "SUCCESS" : "FAILURE") + ": " + step.Name + " [Start:" + step.StartTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + " End:" + step.EndTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + "]";
                if (step.Exception != null)
                {
                    message += "\n\n" + step.Exception;
                }

                Trace.LogUsage(message);
                Console.WriteLine(message);
                if (!step.Succeeded)
                {
                    logger?.LogError(message);
                    return false;
                }
            }

            return true;
        }
    }
}
