/*
 * Forwards trace calls from the public Core.Tracing namespace to the SpeechExec Trace class. That
 * class is aliased as SpeechExecTrace because inside this namespace "Trace" would name this class
 * itself. No method adds logic.
 */
using System;
using SpeechExecTrace = ValdeZa.SpeechExec.Trace;

namespace ValdeZa.SpeechExec.Core.Tracing
{
    /// <summary>
    /// Public trace entry for assemblies that log through Core; hands on to Core's module logger.
    /// </summary>
    public static class Trace
    {
        public static void LogEnter(string className, string functionName)
        {
            SpeechExecTrace.LogEnter(className, functionName);
        }

        public static void LogEnter(string className, string functionName, string argumentFormat, params object[] args)
        {
            // Passing args as-is hands the same array to the target's params parameter instead of
            // wrapping it in another one.
            SpeechExecTrace.LogEnter(className, functionName, argumentFormat, args);
        }

        public static void LogError(Exception ex)
        {
            SpeechExecTrace.LogError(ex);
        }

        public static void LogError(string message, Exception exception = null)
        {
            SpeechExecTrace.LogError(message, exception);
        }
    }
}
