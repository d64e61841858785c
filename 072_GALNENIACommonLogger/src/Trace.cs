/*
 * A static log4net front end with one logger in this assembly's repository, first named GALNENIA
 * and, after Init, named after the application. Init configures that repository from XML, then
 * lets an optional level name override the root level. The Log methods check the level before
 * formatting, so disabled levels cost no string work. Close shuts log4net down, and
 * AttachToTraceSource routes .NET trace output into the same log as warnings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using log4net;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace GALNENIA.Common.Logger
{
    /// <summary>
    /// The logger of the device and remote management programs, over log4net. Init configures it from a
    /// log4net XML configuration (a file or an element); until then nothing is written.
    /// </summary>
    public static class Trace
    {
        /// <summary>
        /// Every Log method uses this logger, and Start replaces it. Messages written before Init
        /// go to the GALNENIA logger of a repository that is not configured yet.
        /// </summary>
        private static ILog s_log = LogManager.GetLogger(typeof(Trace).Assembly, "GALNENIA");

        public static string ApplicationName { get; private set; }

        public static void Init(string applicationName, string configFile, string logLevel = null)
        {
            XmlConfigurator.Configure(LogManager.GetRepository(typeof(Trace).Assembly), new FileInfo(configFile));
            Start(applicationName, logLevel);
        }

        public static void Init(string applicationName, XmlElement config, string logLevel = null)
        {
            XmlConfigurator.Configure(LogManager.GetRepository(typeof(Trace).Assembly), config);
            Start(applicationName, logLevel);
        }

        private static void Start(string applicationName, string logLevel)
        {
            ApplicationName = applicationName;
            s_log = LogManager.GetLogger(typeof(Trace).Assembly, applicationName);
            // The level is applied after the XML, so it wins over the configuration's root level.
            // An unknown name such as "verbose" leaves the configured level unchanged.
            if (!string.IsNullOrEmpty(logLevel))
            {
                var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(Trace).Assembly);
                Level level = hierarchy.LevelMap[logLevel.ToUpperInvariant()];
                if (level != null)
                {
                    hierarchy.Root.Level = level;
                    hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>Writes the messages of a .NET trace source (for example WPF data binding) as warnings.</summary>
        public static void AttachToTraceSource(TraceSource source)
        {
            source.Listeners.Add(new ForwardingListener());
            // Only Warning, Error and Critical events pass the switch, so events at lower levels
            // are dropped before they reach the listener.
            source.Switch.Level = SourceLevels.Warning;
        }

        public static void Close()
        {
            LogManager.Shutdown();
        }

        public static void LogEnter(string className = null, string methodName = null, string format = null, params object[] args)
        {
            if (!s_log.IsDebugEnabled)
                return;
            // LogEnter("Device", "Open", "port {0}", 3) writes "Enter Device.Open port 3". Without
            // a format, the arguments go in brackets, as in "Enter Device.Open (3)".
            string text = "Enter " + className + "." + methodName;
            if (format != null)
                text += " " + Format(format, args);
            else if (args != null && args.Length > 0)
                text += " (" + string.Join(", ", args) + ")";
            s_log.Debug(text);
        }

        public static void LogEnter(MethodBase method)
        {
            LogEnter(method?.DeclaringType?.Name, method?.Name);
        }

        public static void LogEnter(params object[] args)
        {
            if (s_log.IsDebugEnabled)
                s_log.Debug("Enter " + new StackFrame(1).GetMethod()?.Name + " (" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public static void LogDebug(string format, params object[] args)
        {
            if (s_log.IsDebugEnabled)
                s_log.Debug(Format(format, args));
        }

        public static void LogInfo(string format, params object[] args)
        {
            if (s_log.IsInfoEnabled)
                s_log.Info(Format(format, args));
        }

        public static void LogWarn(string format, params object[] args)
        {
            if (s_log.IsWarnEnabled)
                s_log.Warn(Format(format, args));
        }

        public static void LogError(string format, params object[] args)
        {
            if (s_log.IsErrorEnabled)
                s_log.Error(Format(format, args));
        }

        public static void LogException(Exception exception, string format = null, params object[] args)
        {
            // Written without a level check. With no format, the exception's message becomes the
            // text, and the exception itself is passed on for its stack trace.
            s_log.Error(format == null ? exception?.Message : Format(format, args), exception);
        }

        private static string Format(string format, object[] args)
        {
            // Without arguments the text is returned unchanged, so braces in it need no escaping.
            if (args == null || args.Length == 0)
                return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                // A format that does not match its arguments is kept rather than lost:
                // Format("{1}", 5) gives "{1} 5".
                return format + " " + string.Join(", ", args);
            }
        }

        private sealed class ForwardingListener : TraceListener
        {
            /// <summary>
            /// The message goes in as an argument, not as the format, so braces in trace text are
            /// written literally.
            /// </summary>
            public override void Write(string message) => LogWarn("{0}", message);
            public override void WriteLine(string message) => LogWarn("{0}", message);
        }
    }
}
