using System;
using System.Diagnostics;

namespace SEESRServerCommon.Logging
{
    /// <summary>
    /// Writes errors to the Windows event log under the source SEESRService and to the trace.
    /// </summary>
    public class EventLogger : ILogger
    {
        private const string SRServerSourceName = "SEESRService";

        public void LogError(string message)
        {
            ValdeZa.SpeechExec.Trace.LogError(message);
            try
            {
                EventLog.WriteEntry(SRServerSourceName, message, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                // Logging never throws: the service runs without a GUI, under the SYSTEM account.
            }
        }
    }
}
