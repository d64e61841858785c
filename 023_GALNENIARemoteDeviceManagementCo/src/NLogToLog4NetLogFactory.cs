/*
 * An NLog LogFactory that sends each event at Debug level or above to the static LogCallback
 * through a MethodCallTarget, so NLog output reaches the shared Trace logger. Lines carry an
 * 'NLOG' prefix, thread name or id and logger name, and LogCallback picks the Trace method from
 * the level name.
 */
using System;
using NLog;
using NLog.Config;
using NLog.Targets;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    // see: http://nlog-project.org/2012/09/19/redirecting-nlogging-to-log4net.html
    public class NLogToLog4NetLogFactory : LogFactory
    {
        public NLogToLog4NetLogFactory(Action<LoggingConfiguration> configureMore = null)
        {
            var config = new LoggingConfiguration();

            var fakeTarget = new MethodCallTarget()
            {
                Name = "NLogToLog4NetCallbackLogger",
                ClassName = typeof(NLogToLog4NetLogFactory).AssemblyQualifiedName,
                MethodName = "LogCallback",
            };

            fakeTarget.Parameters.Add(new MethodCallParameter("loglevel", "${level}"));
            fakeTarget.Parameters.Add(new MethodCallParameter("logline", "NLOG [${threadname:whenEmpty=${threadid}}] ${logger}:${message}"));
            config.AddTarget("NLogToLog4NetCallbackLogger", fakeTarget);
            // Events below Debug never reach the target under this rule, so the TRACE case in
            // LogCallback fires only if configureMore adds a rule for it.
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, fakeTarget));

            // Runs before Configuration is assigned, so targets and rules the caller adds become
            // part of the same configuration.
            configureMore?.Invoke(config);
            Configuration = config;
        }

        public static void LogCallback(string loglevel, string logline)
        {
            // Unknown level names are still logged, as errors tagged with the raw level.
            switch (loglevel.ToUpper())
            {
                case "TRACE":
                case "DEBUG":
                    Trace.LogDebug(logline);
                    break;
                case "INFO":
                    Trace.LogInfo(logline);
                    break;
                case "WARN":
                    Trace.LogWarn(logline);
                    break;
                case "ERROR":
                case "FATAL":
                    Trace.LogError(logline);
                    break;
                default:
                    Trace.LogError("UNKNOWN LOG LEVEL " + loglevel + ": " + logline);
                    break;
            }
        }
    }
}
