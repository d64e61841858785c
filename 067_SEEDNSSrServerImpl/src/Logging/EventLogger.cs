using System;
using System.Diagnostics;

namespace SEEDNSSrServerImpl.Logging
{
    public class EventLogger
    {
        private const string SRServerSourceName = "SEESRService";

        /// <summary>
        /// Writes under the source SEESRService. Any failure, such as the source not being
        /// registered, is swallowed so logging never throws.
        /// </summary>
        public void LogError(string message)
        {
            try
            {
                EventLog.WriteEntry(SRServerSourceName, message, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                //Never surface errors during logging operation to the user in case this component works without a GUI (or logically under SYSTEM account for SRServer windows service).
            }
        }
    }
}
