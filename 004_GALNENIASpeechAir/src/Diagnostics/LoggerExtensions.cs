using System.Diagnostics;
using NLog;

namespace GALNENIA.SpeechAir.Diagnostics
{
    /// <summary>
    /// Entry tracing for callers that name no method: the calling method's name is taken from the stack.
    /// </summary>
    internal static class LoggerExtensions
    {
        public static void Enter(this ILogger logger, params object[] parameters)
        {
            if (!logger.IsDebugEnabled)
                return;
            var method = new StackFrame(1).GetMethod();
            logger.Debug("ENTER:" + (method?.Name ?? "?") + "(" + string.Join(",", parameters) + ")");
        }
    }
}
