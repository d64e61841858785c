/*
 * Loads an embedded XML logging configuration, passes it to the shared `Trace` logger, and exposes
 * an event through which a log4net appender republishes each log entry as a level name and a
 * rendered message.
 */
using log4net.Appender;
using log4net.Repository.Hierarchy;
using GALNENIA.Common.Logger;
using System;
using System.Reflection;

namespace GALNENIA.RemoteDeviceManagement.Server.Logging
{
    internal static class LogForwarder
    {
        public static void Init()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            // The resource name has to match the manifest name of the embedded LogConfig.xml,
            // which is built from the default namespace and the folder path.
            using (System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().
                GetManifestResourceStream("GALNENIA.RemoteDeviceManagement.Server.Logging.LogConfig.xml"))
                doc.Load(stream);


            Trace.Init("Server", doc.DocumentElement);
            Trace.LogDebug("LogForwarder initialized");
        }

        /// <summary>
        /// Subscribers get the pair (level name, rendered message); with no subscribers,
        /// `RaiseLogCreated` does nothing because of the null-conditional invoke.
        /// </summary>
        public static event Action<string, string> LogCreated;

        internal static void RaiseLogCreated(string level, string message)
        {
            LogCreated?.Invoke(level, message);
        }
    }


    public class LogForwardingAppender : AppenderSkeleton
    {
        /// <summary>
        /// log4net calls `Append` once per event that passes this appender's filters, and the event
        /// is forwarded synchronously on the thread that logged it.
        /// </summary>
        protected override void Append(log4net.Core.LoggingEvent loggingEvent)
        {
            LogForwarder.RaiseLogCreated(loggingEvent.Level.Name, loggingEvent.RenderedMessage);
        }
    }
}
