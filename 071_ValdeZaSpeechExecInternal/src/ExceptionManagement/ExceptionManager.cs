using System;
using System.Text;
using ValdeZa.SpeechExec.Internal.Logging;

namespace ValdeZa.SpeechExec.Internal.ExceptionManagement
{
    /// <summary>
    /// Turns exceptions into log text and publishes them to the process log.
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>Type, message and stack of the exception and of each inner exception.</summary>
        public static string ExceptionString(Exception exception)
        {
            if (exception == null)
                return string.Empty;
            var text = new StringBuilder();
            int depth = 0;
            for (Exception e = exception; e != null; e = e.InnerException, depth++)
            {
                if (depth > 0)
                    text.AppendLine("---- inner exception " + depth + " ----");
                text.AppendLine(e.GetType().FullName + ": " + e.Message);
                if (e.StackTrace != null)
                    text.AppendLine(e.StackTrace);
            }
            return text.ToString();
        }

        public static void Publish(Exception exception)
        {
            Logger.GetLogger("ExceptionManager").Error(ExceptionString(exception));
        }
    }
}
