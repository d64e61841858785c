/*
 * Web API exception logger that writes one error entry with the exception's message, stack and
 * nested inner exceptions, without the custom message or environment block that
 * LogHelpers.Exception adds.
 */
using System.Text;
using System.Web.Http.ExceptionHandling;
using NLog;

namespace GALNENIA.RemoteDeviceManagement.WebService.Logging
{
    public class UnhandledExceptionLogger : ExceptionLogger
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public override void Log(ExceptionLoggerContext context)
        {
            var buffer = new StringBuilder();
            LogHelpers.FormatException(buffer, context.Exception, 0, null);

            logger.Error(buffer.ToString());
        }
    }
}
