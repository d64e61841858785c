/*
 * Forwards log messages raised by the server library into NLog under the "LogReceiver" logger.
 * Init subscribes to LogForwarder.LogCreated before calling LogForwarder.Init, and each received
 * message is logged at the level named in its level string.
 */
using NLog;
using GALNENIA.RemoteDeviceManagement.Server.Logging;

namespace GALNENIA.RemoteDeviceManagement.WebService.Logging
{
    static class ServerLibLogReceiver
    {
        private static ILogger logger = LogManager.GetLogger("LogReceiver");

        public static void Init()
        {
            logger.Enter(nameof(Init));
            LogForwarder.LogCreated += LogReceived;
            LogForwarder.Init();
        }

        private static void LogReceived(string receivedLevel, string message)
        {
            // The level string must be a name NLog recognizes, such as "Info" or "Error".
            LogLevel logLevel = LogLevel.FromString(receivedLevel);
            logger.Log(logLevel, message);
        }
    }
}
